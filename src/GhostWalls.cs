/*
 * Sets this object's local z from the player's energy, with separate depths for objects flagged
 * exitDoor or exitDoorCollision.
 */
using UnityEngine;

public class GhostWalls : MonoBehaviour 
{
	public GameObject playerObj;
	PlayerController player;
	
	public bool exitDoor;
	public bool exitDoorCollision;
	
	// Use this for initialization
	void Start () 
	{
		playerObj = GameObject.Find("Player");
		player = playerObj.GetComponent<PlayerController>();
		if (!player)
		{
			Debug.Log("ERROR! didn't find player !!!");
		}

		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (player.energy > 0.5f)
		{
			transform.SetLocalZ(0);
			
			if (exitDoor)
			{
				transform.SetLocalZ(-500);
			}
		}
		else
		{
			transform.SetLocalZ(-520);
			
			if (exitDoor)
			{
				transform.SetLocalZ(-200);
			}
		}
		
		// Runs after the energy branch and overrides it: energy 0.96 or more sends the object to z
		// 700, anything lower to -100.
		if (exitDoorCollision)
		{
			if (player.energy >= 0.96f)
			{
				transform.SetLocalZ(700);
			}
			else
			{
				transform.SetLocalZ(-100);
			}
		}

	}
}
