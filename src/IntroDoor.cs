/*
 * A one-shot intro trigger that fires when an object named PlayerPosition or SpeedCollision
 * collides with it. Without catTrigger it tells IntroManager to fade the foreground. With
 * catTrigger it plays the door opening animation and sound and tells IntroManager to call the cat.
 * Either way it then deactivates itself.
 */
using UnityEngine;

public class IntroDoor : MonoBehaviour 
{
	public PlayerController player;
	
	public GameObject playerObj;
	public GameObject introManagerObj;
	public GameObject doorObj;
	
	public bool catTrigger = false;
	
	void Start() 
	{
		GameObject temp = GameObject.Find("Player");
		if (!temp)
		{
			Debug.Log("ERROR! didn't find playerTrail!!!");
		}
		player = temp.gameObject.GetComponent<PlayerController>();
		
		introManagerObj = GameObject.Find("IntroManager");
		
		doorObj = GameObject.Find("IntroDoorAnim");
		
		if (!doorObj)
		{
			Debug.Log("ERROR! didn't find IntroDoorAnim!!!");
		}
	}
	
	void Update () 
	{
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		// catTrigger is unchanged between the two checks, so only one branch runs per collision.
		if (!catTrigger)
		{
			if (collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
			{
				introManagerObj.GetComponent<IntroManager>().fadeForeground = true;
				gameObject.SetActive(false);
			}
		}
		if (catTrigger)
		{
			if (collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
			{
				doorObj.GetComponent<tk2dAnimatedSprite>().Play("IntroDoorOpening");
				AudioController.Play("sliding_door_open");
				introManagerObj.GetComponent<IntroManager>().callCat = true;
				gameObject.SetActive(false);
			}
		}
	}
}
