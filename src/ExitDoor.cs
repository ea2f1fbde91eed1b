/*
 * Shows the player's energy as a frame of the door's animated sprite. The frame runs from 0 at
 * energy 0.5 or below to 12 above 0.96. Start finds the object named Player and its
 * PlayerController, then resets the door to frame 0. Update picks a frame each frame by energy
 * band.
 */
using UnityEngine;

public class ExitDoor : MonoBehaviour 
{
	public GameObject playerObj;
	PlayerController player;
	
	public tk2dAnimatedSprite door;

	void Start()
	{
		playerObj = GameObject.Find("Player");
		// The log below runs only when a Player object exists but has no PlayerController.
		player = playerObj.GetComponent<PlayerController>();
		if (!player)
		{
			Debug.Log("ERROR! didn't find player !!!");
		}
		
		door = gameObject.GetComponent<tk2dAnimatedSprite>();
		door.SetFrame(0); 
	}
	
	void Update () 
	{
		if (player.energy <= 0.5f)
		{
			door.SetFrame(0); 
		}
		
		// Bounds are strict on both sides, so exact boundary values such as 0.54 match no band and
		// keep the previous frame.
		if (player.energy > 0.5f && player.energy < 0.54f)
		{
			door.SetFrame(1); 
		}
		// Most bands are 0.04 wide. For example, energy 0.6 falls between 0.58 and 0.62, giving
		// frame 3. Energy above 1.0 matches no band and keeps the previous frame.
		if (player.energy > 0.54f && player.energy < 0.58f)
		{
			door.SetFrame(2); 
		}
		if (player.energy > 0.58f && player.energy < 0.62f)
		{
			door.SetFrame(3); 
		}
		if (player.energy > 0.62f && player.energy < 0.66f)
		{
			door.SetFrame(4); 
		}
		if (player.energy > 0.66f && player.energy < 0.7f)
		{
			door.SetFrame(5); 
		}
		if (player.energy > 0.7f && player.energy < 0.74f)
		{
			door.SetFrame(6); 
		}
		if (player.energy > 0.74f && player.energy < 0.78f)
		{
			door.SetFrame(7); 
		}
		if (player.energy > 0.78f && player.energy < 0.82f)
		{
			door.SetFrame(8); 
		}
		// This band is 0.08 wide and the next but one is 0.02 wide, so frames 9 and 11 cover
		// unequal energy ranges.
		if (player.energy > 0.82f && player.energy < 0.9f)
		{
			door.SetFrame(9); 
		}
		if (player.energy > 0.9f && player.energy < 0.94f)
		{
			door.SetFrame(10); 
		}
		if (player.energy > 0.94f && player.energy < 0.96f)
		{
			door.SetFrame(11); 
		}
		if (player.energy > 0.96f && player.energy <= 1.0f)
		{
			door.SetFrame(12); 
		}
	}
}
