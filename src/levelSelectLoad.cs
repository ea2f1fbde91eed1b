/*
 * Acts as the level exit trigger while the player's collider stays in contact. It fires when the
 * player's energy is above 0.96 and at most 1, or when exitToFloor is set. It removes the tutorial
 * object if flagged, records the floor, and clears the chosen floor locks on LevelLoadManager. It
 * then fades out the lights loop, moves the door frame to Z -75, enables the fade-out effect, and
 * after 0.28 s loads levelName. Update re-finds tutorialOBJ by name each frame so Destroy gets a
 * current reference.
 */
using UnityEngine;
using System.Collections;

public class levelSelectLoad: MonoBehaviour 
{
	public static bool floor2Lock = false;
	public PlayerController player;
	public GameObject playerObj;
	
	public GameObject fadeoutObj;
	
	public GameObject doorFrameObj;
	
	public string floor;
	
	public bool unlockFloor2;
	public bool unlockFloor3;
	public bool unlockFloor4;
	public bool unlockFloor5;
	public bool loadEnding;
	public bool loadLastScene;
	
	public bool tutorialLevel;
	public GameObject tutorialOBJ;
	
	public bool exitToFloor;
	
	public string levelName = "area1_z";
	private bool loadingLevel;
	
	void Start () 
	{
		GameObject temp;
		temp = GameObject.Find("Player");
		if (temp == null) 
  		{
 			Debug.Log("ERROR! didn't find playerTrail!!!");
  		}
		player = temp.gameObject.GetComponent<PlayerController>();
		
		fadeoutObj = GameObject.Find ("FadeOut");
		if (fadeoutObj == null) 
  		{
 			Debug.Log("ERROR! didn't find fadeout object!");
  		}
	}
	
    // Update is called once per frame
    void Update ()
    {
        if(tutorialLevel)
		{
			tutorialOBJ = GameObject.Find ("Tutorial");
		}
		
		if(exitToFloor)
		{
			tutorialOBJ = GameObject.Find ("Tutorial");
		}
	}
	
	void OnCollisionStay (Collision collision) 
	{
		// && binds tighter than ||, so exitToFloor alone passes. Otherwise energy 0.98 passes,
		// while 0.96 or 1.01 does not.
		if(player.energy > 0.96f && player.energy <= 1f || exitToFloor)
		{
			if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
			{
				if(tutorialLevel)
				{
					Destroy(tutorialOBJ);
				}
				
				if(exitToFloor)
				{
					Destroy(tutorialOBJ);
				}
				
				// These writes repeat on every stay callback, but they are plain assignments, so
				// repeating them leaves the same state.
				LevelLoadManager.Instance.Floor = floor;
				
				if(unlockFloor2)
				{
					LevelLoadManager.Instance.FloorLock2 = false;
				}
				if(unlockFloor3)
				{
					LevelLoadManager.Instance.FloorLock3 = false;
				}
				if(unlockFloor4)
				{
					LevelLoadManager.Instance.FloorLock4 = false;
				}
				if(unlockFloor5)
				{
					LevelLoadManager.Instance.FloorLock5 = false;
				}
				
				if(AudioController.IsPlaying ("lights_loop"))
				{
					AudioController.Stop ("lights_loop", 1f);
				}
				
				doorFrameObj.gameObject.transform.SetZ(-75f);
				
				Debug.Log ("TELEPORT TO NEW LEVEL");
				fadeoutObj.GetComponent<FadeOutEffect>().enabled = true;
				
				// Runs on every stay callback, but only the first starts the load.
				if(!loadingLevel)
				{
					loadingLevel = true;
					StartCoroutine("loadLevel");
				}
			}
		}
	}
	
	IEnumerator loadLevel()
	{
        yield return new WaitForSeconds(0.28f);
		// Loads by scene name once the 0.28 s wait has given the enabled fade-out time to run.
		Application.LoadLevel(levelName);
	}
}
