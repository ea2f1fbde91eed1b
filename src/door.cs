/*
 * Opens a door when the player's collider stays in contact while the player faces up or holds the
 * up arrow. The doors sprite switches to door_open, the opening sound plays once, and after 0.1 s
 * the wait coroutine deactivates this object. Start needs a Player object in the scene and
 * doorsObj assigned.
 */
using UnityEngine;
using System.Collections;

public class door : MonoBehaviour 
{
	public PlayerController player;
	public GameObject playerObj;
	
	public tk2dSprite doors;
	public GameObject doorsObj;
	AudioClip doorsSound;
	
	public bool playeddoorsSound;
	public bool doorOpen;
	
    // Use this for initialization
    
	void Start()
    {
		GameObject temp;
		temp = GameObject.Find("Player");
		if (temp == null) 
  		{
 			Debug.Log("ERROR! didn't find playerTrail!!!");
  		}
		player = temp.gameObject.GetComponent<PlayerController>();
		doorsSound = gameObject.audio.clip;
		
		if (doorsObj == null) 
  		{
 			Debug.Log("ERROR! didn't find doors obj!!!");
  		}
		doors = doorsObj.gameObject.GetComponent<tk2dSprite>();
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
		{
			Debug.Log("You enter doors");
		}
	}
	
	void OnCollisionStay(Collision collision)
	{
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
		{
			if(player.facing == Direction.Up || Input.GetKey(KeyCode.UpArrow)) 
			{
				
				doors.SetSpriteTo("door_open");
				
				// OnCollisionStay fires on every physics step of contact, so this flag keeps the
				// sound from replaying.
				if(!playeddoorsSound)
				{
					AudioController.Play ("barriere_ouvre"); 
				}
				playeddoorsSound = true;
		
				// A new coroutine is started on every stay callback until the object is
				// deactivated, and the first one to finish turns it off.
				StartCoroutine("wait");
			}
		}
	}
	
	IEnumerator wait()
	{
        yield return new WaitForSeconds(0.1f);
		gameObject.SetActive(false);
	}
}
