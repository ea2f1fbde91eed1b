/*
 * Manages the tongue elevator's side colliders and a diagonal exit onto a floor. Update mirrors
 * the tip: when the player leaves the tip, the sides turn off and playerOn clears, and the floor
 * mask's local Z switches between -561 and -364. The collision callbacks set playerOn and hide the
 * sides when the player touches this object during a tip ride, and restore the sides on exit.
 * While the player's world Y lies strictly between the diagonal limits, a ramp variant opens and
 * plays its sound once. A left or right key while in contact sends the player down the diagonal
 * and calls the elevator to elevatorStop.
 */
using UnityEngine;

public class tongueCollisionSides : MonoBehaviour 
{
	public bool playerOn;
	public GameObject collisionSideRight;
	public GameObject collisionSideLeft;
	public GameObject TipCollision;
	tongueElevatorTip tip;
	public GameObject floorMask;
	
	public  PlayerController player;
	public GameObject playerObj;
	
	public tk2dSprite ramp;
	public GameObject rampObj;
	public bool isRamp;
	
	public tongueElevator tongueElevator;
	public GameObject tongueElevatorObj;
	public float elevatorStop;
	AudioClip rampSound;
	
	public int  minDiagonalLimit;
	public int maxDiagonalLimit;
	
	public int floorLimit;
	
	public bool playedRampSound;
	
    // Use this for initialization
    void Start()
    {
		collisionSideRight = GameObject.Find("CollisionTongueRight");
		if (collisionSideRight == null) 
  		{
 			Debug.Log("Error collisionSideRight is not found!");
  		}	
		
		collisionSideLeft = GameObject.Find("CollisionTongueLeft");
		if (collisionSideLeft == null) 
  		{
 			Debug.Log("Error collisionSideLeft is not found!");
  		}
		
		TipCollision = GameObject.Find("TipCollision");
		if (TipCollision == null) 
  		{
 			Debug.Log("Error TongueTip is not found!");
  		}
		tip = TipCollision.gameObject.GetComponent<tongueElevatorTip>();
		
		GameObject temp;
		temp = GameObject.Find("Player");
		if (temp == null) 
  		{
 			Debug.Log("ERROR! didn't find playerTrail!!!");
  		}
		player = temp.gameObject.GetComponent<PlayerController>();

		if(isRamp)
		{
			if (rampObj == null) 
  			{
 				Debug.Log("ERROR! didn't find ramp obj!!!");
  			}
			ramp = rampObj.gameObject.GetComponent<tk2dSprite>();
		}
		
		
		tongueElevatorObj = GameObject.Find("TongueElevatorParent");
		if (tongueElevatorObj == null) 
  		{
 			Debug.Log("Error collisionSideLeft is not found!");
  		}
		this.tongueElevator = tongueElevatorObj.gameObject.GetComponent<tongueElevator>();	
		rampSound = gameObject.audio.clip;
	}
	
    // Update is called once per frame
    void Update()
    {
		if(!tip.playerOn)
		{
			playerOn = false;
			collisionSideRight.gameObject.SetActive(false);
			collisionSideLeft.gameObject.SetActive(false);
		}
		
		// Re-enables the sides only while the player is on the tip but not in contact here; once
		// OnCollisionEnter or OnCollisionStay sets playerOn, this stops.
		if(tip.playerOn && !playerOn)
		{
			collisionSideRight.gameObject.SetActive(true);
			collisionSideLeft.gameObject.SetActive(true);
		}
		
		if(tip.playerOn)
		{
			floorMask.transform.SetLocalZ(-561f);
		}
		else
		{
			floorMask.transform.SetLocalZ(-364f);
		}
		
		{
			// Strict bounds: with limits 200 and 300, a Y of exactly 200 or 300 counts as outside,
			// which closes the ramp and resets the sound flag.
			if(player.transform.position.y < maxDiagonalLimit && player.transform.position.y > minDiagonalLimit)
			{
				if(isRamp && playerOn)
				{
					ramp.SetSpriteTo("ramp_open");
					
					if(!playedRampSound)
					{
						AudioController.Play ("barriere_ouvre"); 
					}
					playedRampSound = true;
				}
				
				//Go bottom
				if(playerOn)
				{
					// "a" triggers on its own, but the left arrow triggers only if no vertical key
					// (w, up, s, down) is held. The non-short-circuit & gives the same boolean
					// result as &&.
					if(Input.GetKey("a") ||(Input.GetKey("left") && !Input.GetKey("w") && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey("s") & !Input.GetKey(KeyCode.DownArrow)))
					{
						// These PlayerController flags are set, and callMove is called, on every
						// frame the key is held; left and right can both fire in the same frame.
						player.disableCollisions = true;
						player.goingDownDiagonal = true;
						player.fakeLeftKeypress = true;
						tongueElevator.callMove(elevatorStop);
					}
					if(Input.GetKey("d") || (Input.GetKey(KeyCode.RightArrow) && !Input.GetKey("w") && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey("s") & !Input.GetKey(KeyCode.DownArrow)))
					{
						
						player.disableCollisions = true;
						player.goingDownDiagonal = true;
						player.fakeRightKeypress = true;
						tongueElevator.callMove(elevatorStop);
					}
				}
			}
			else
			{
				if(isRamp)
				{
					ramp.SetSpriteTo("ramp_close");
				}
				// Clearing the flag lets the ramp sound play again the next time the player enters
				// the band.
				playedRampSound = false;
				
			}
		}
		
    }
	
	void OnCollisionEnter (Collision collision) 
	{
	
		if(tip.playerOn)
		{
			if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
			{
				playerOn = true;
				collisionSideRight.gameObject.SetActive(false);
				collisionSideLeft.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Repeats the enter logic on every physics step of contact, so playerOn stays true for as long
	/// as the player touches this object during a tip ride.
	/// </summary>
	void OnCollisionStay (Collision collision) 
	{
		if(tip.playerOn)
		{
			if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
			{
				playerOn = true;
				collisionSideRight.gameObject.SetActive(false);
				collisionSideLeft.gameObject.SetActive(false);
			}
		}
	}
	
	void OnCollisionExit (Collision collision) 
	{
		// Exit does not check the tip, so the sides come back on; Update turns them off again on
		// the next frame if the tip is no longer ridden.
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
		{
			playerOn = false;
			collisionSideRight.gameObject.SetActive(true);
			collisionSideLeft.gameObject.SetActive(true);
		}
	}
}
