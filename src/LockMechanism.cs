/*
 * Drives a floor switch that only the cat can hold down: while the cat touches it, the lock
 * graphic, its ghost copy and any linked doors play their open animations, the cat is flagged as
 * on the switch, and a ramp sound plays once. When the cat leaves and catMustStayOn is set,
 * everything reverts to closed and the cat is told to wake up; otherwise the switch stays on.
 */
using UnityEngine;

public class LockMechanism : MonoBehaviour {

	public tk2dAnimatedSprite lockSprite;
	public GameObject catObj;
	private Cat cat;

	public GameObject DoorMechanism;
	public tk2dAnimatedSprite DoorSprite;

	public GameObject DoorMechanismGhost;
	public tk2dAnimatedSprite DoorSpriteGhost;

	private AudioClip doorSound;

	public bool playedRampSound;
	public bool catMustStayOn;

	public GameObject switchGhost;
	public tk2dAnimatedSprite switchGhostSprite;


	// Use this for initialization
	void Start () 
	{
		// Both lookups replace inspector values and need objects named LockMechanism and Cat in
		// the scene.
		lockSprite = GameObject.Find ("LockMechanism").GetComponent<tk2dAnimatedSprite> ();
		lockSprite.Play ("LockMechanism_Off");
		catObj = GameObject.Find ("Cat");
		cat = catObj.GetComponent<Cat> ();

		if (cat == null) 
		{
			Debug.Log("ERROR! didn't find cat !!!");
		}


		if (DoorMechanism != null) 
		{
			DoorSprite = DoorMechanism.GetComponent<tk2dAnimatedSprite>();
			DoorSprite.Play("DoorCatClosed");
		}

		if (DoorMechanismGhost != null) 
		{
			DoorSpriteGhost = DoorMechanismGhost.GetComponent<tk2dAnimatedSprite>();
			DoorSpriteGhost.Play("DoorCatClosedGhost");
		}


		doorSound = gameObject.GetComponent<AudioSource>().clip;

		switchGhost = GameObject.Find ("LockMechanismGhostGraphic");

		if(switchGhost != null)
		{
			switchGhostSprite = switchGhost.GetComponent<tk2dAnimatedSprite>();
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Runs every physics step while the cat touches, so the animations are replayed each step;
	/// playedRampSound limits the sound to once per contact.
	/// </summary>
	void OnCollisionStay(Collision collision)
	{

		if (collision.gameObject.name == "Cat") 
		{
			lockSprite.Play("LockMechanism_On");
			if (switchGhostSprite != null) 
			{
				switchGhostSprite.Play("LockMechanismGhost_On");
			}
			cat.onSwitch = true;

			if (DoorSprite != null) 
			{
				DoorSprite.Play("DoorCatOpen");
			}
	
			if (DoorSpriteGhost != null) 
			{
				DoorSpriteGhost.Play("DoorCatOpen");
			}

			if(playedRampSound == false)
			{
				AudioController.Play("barriere_ouvre");
			}

			playedRampSound = true;
		}
	}

	void OnCollisionExit(Collision collision)
	{
		if (collision.gameObject.name == "Cat" && catMustStayOn == true) 
		{
			lockSprite.Play("LockMechanism_Off");
			if (switchGhostSprite != null) 
			{
				switchGhostSprite.Play("LockMechanismGhost_Off");
			}
			cat.onSwitch = false;
			cat.wakeUp = true;

			if (DoorSprite != null) 
			{
				DoorSprite.Play("DoorCatClosed");
			}

			if (DoorSpriteGhost != null) 
			{
				DoorSpriteGhost.Play("DoorCatClosedGhost");
			}


			// Clearing the flag lets the sound play on the next contact; without catMustStayOn it
			// stays true, so the sound never repeats.
			playedRampSound = false;
		}
	}
}
