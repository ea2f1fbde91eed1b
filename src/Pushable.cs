/*
 * Lets the player grab and push this box with the z key, using the box's DirectionRaycasting flags
 * to tell which side the player stands on. Each frame, Update reads those flags and releases the
 * grab when z is up or the player's energy is on the 0.5 floor; otherwise it grabs when the player
 * faces the box. A grabbed box is parented to the player's raycasting object so it moves with the
 * player. The player is then set to push, face the box and walk at a speed set by objectMass, and
 * a push sound plays while the box moves.
 */
using UnityEngine;
using System.Collections;

public class Pushable : MonoBehaviour {
	private PlayerController player;
	DirectionRaycasting boxRays;
	GameObject player_obj;
	private GameObject box;
	
	public bool playerLeft;
	public bool playerRight;
	public bool playerUp;
	public bool playerDown;
	/// <summary>
	/// Heavier sizes slow the player more in adjustSpeed and pick the push sound.
	/// </summary>
	public enum Sizes {none=0, small, medium, big};
	public Sizes objectMass;
	
	GameObject tempPosition;
	
	float x;
	float y;
	float zValue;
	
	public Direction grabDirection = Direction.None;
	
	public bool isCat;
	
	DirectionRaycastingPlayer playerRaycasting;
	
	public bool playedSoundPush = false;
	/// <summary>
	/// True when the box did not move since the last frame; the push sound starts only when it is
	/// false.
	/// </summary>
	public bool pushMoving;
	Vector3 oldTransform;
	
	//collision flags
	public bool collisionUp;
	public bool collisionDown;
	public bool collisionLeft;
	public bool collisionRight;
	/// <summary>
	/// Tracks contact with objects tagged Pushable.
	/// </summary>
	public bool isCollision;
	
	//collision switch, so grabbing triggers even with micro raycasting
	public bool grabbed;

	// Use this for initialization
	void Start () {
		// Holds a copy of the box position taken in OnCollisionEnter.
		tempPosition = new GameObject();
		box = this.gameObject;
		
		player_obj = GameObject.Find("Player");
		
		if(player_obj == null) {
			Debug.Log("ERROR! didn't find player in pushable script!!!");
		}
		
		player = player_obj.gameObject.GetComponent<PlayerController>();
		playerRaycasting = player.GetComponent<DirectionRaycastingPlayer>();
		
		boxRays = gameObject.GetComponent<DirectionRaycasting>();
		
		// The cat is unparented at start so it is not carried by the object it was placed under.
		if(isCat == true) {
			transform.parent = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		playerPosition();
		
		collisionCheck();
		
		// While not grabbed, the box reports itself to the player's raycaster as the touched
		// object.
		if(playerUp || playerDown || playerRight || playerLeft) {
			if(!grabbed) {
				playerRaycasting.collidedWith = this.gameObject;
			}
		}
		
		// With no energy left, the box is dropped at once, even in the middle of a push.
		if(player.energy <= 0.5f) {
			transform.parent = null;
		}
		
		//switch off grabbing
		if(!Input.GetKey("z") || player.energy <= 0.5f) {
			grabbed = false;
			playerRaycasting.grabbing = false;
			player.pushing = false;
			adjustSpeed();
		}
		
		//condition for micro-collision detection with raycasting
		//and turn on pushing
		if(Input.GetKey("z")) {
			//call grab function if there is a raycasting collision with the player collider
			if(player.energy > 0.5f) {
				checkGrab();
				
			}
		}
		
		if(grabbed) {
			
			if(player.energy > 0.5f) {
				//if it's grabbed facing the player, turn on player pushing
				playerRaycasting.grabbing = true;
				
				//detect relative direction from pushable to player
				if(playerUp) {
					// The player is turned toward the box: a player above the box faces Down, and
					// so on.
					player.facing = Direction.Down;
				}
				if(playerDown) {
					player.facing = Direction.Up;
				}
				if(playerLeft) {
					player.facing = Direction.Right;
				}
				if(playerRight) {
					player.facing = Direction.Left;
				}
				player.pushing = true;
				adjustSpeed();
			}
			
		}
		
		//pushMoving test
		if(oldTransform == transform.position) {
			pushMoving = true;
		}
		else pushMoving = false;
		
		// The sound needs a grab, a held arrow key and a box that moved this frame;
		// playedSoundPush keeps it from restarting for 0.6 s.
		if(grabbed == true) {
			if(player.notMoving == false) {
				if(pushMoving == false) {
					if(playedSoundPush == false) {
						StartCoroutine(PlayPushSound());
					}
				}
			}
		}
		
		// Stored after the test, so the next frame compares against this frame's position.
		oldTransform = transform.position;
		
		//stop push sound
		if (grabbed == false) {
			// Fades out any push clip over 0.3 s, but only within the 0.6 s window after a sound
			// was started.
			if (playedSoundPush == true) {
				
				if(AudioController.IsPlaying("push_big") == true) {
					AudioController.Stop("push_big", 0.3f);
				}
				if(AudioController.IsPlaying("push_medium") == true) {
					AudioController.Stop("push_medium", 0.3f);
				}
				if(AudioController.IsPlaying("push_small") == true) {
					AudioController.Stop("push_small", 0.3f);
				}
			}
		}
		
		
	}
	
	//behaviors for pushing and moving boxes
	IEnumerator PlayPushSound() {
		// Size none plays no sound but still blocks a restart for 0.6 s.
		if(objectMass == Sizes.big) {
			AudioController.Play("push_big");
			
		}
		if(objectMass == Sizes.medium) {
			AudioController.Play("push_medium");
			
		}
		if(objectMass == Sizes.small) {
			AudioController.Play("push_small");
			
		}
		playedSoundPush = true;
		yield return new WaitForSeconds(0.6f);
		playedSoundPush = false;
	}
	
	void checkGrab() {
		// Only one box grabs at a time: once a grab sets playerRaycasting.grabbing, other boxes
		// skip this test. The player must face the box from the side its rays saw, for example
		// standing above it and facing Down.
		if(!playerRaycasting.grabbing) {
			if(player.facing == Direction.Down && playerUp == true ||
				player.facing == Direction.Up && playerDown == true ||
				player.facing == Direction.Left && playerRight == true ||
				player.facing == Direction.Right && playerLeft == true) {
					
				grabbed = true;
				attachToPlayer();
			}
			else grabbed = false;
		}
	}
	
	void attachToPlayer() {
		if(player.energy > 0.5f) {
			if(Input.GetKey("z")) {
				// Parenting to the player's raycasting transform makes the box follow the player's
				// moves.
				transform.parent = playerRaycasting.transform;
				playerRaycasting.collidedPushable = this.gameObject;
			}
		}
	}
	
	void playerPosition () {
		// Copies the box's four player-side ray flags into the fields Update and checkGrab read.
		if(boxRays.collisionPlayerDown) {
			playerDown = true;
		}
		else playerDown = false;
		
		if(boxRays.collisionPlayerUp) {
			playerUp = true;
		}
		else playerUp = false;
		
		if(boxRays.collisionPlayerLeft) {
			playerLeft = true;
		}
		else playerLeft = false;
		
		if(boxRays.collisionPlayerRight) {
			playerRight = true;
		}
		else playerRight = false;
		
		roundPosition();
	}
	
	/// <summary>
	/// Applies only while grabbed: none gives 60, small 50, medium 40 and big 30, and the 0.5
	/// energy floor restores 60. When not grabbed it changes nothing; PlayerController restores 60
	/// once z is up.
	/// </summary>
	public void adjustSpeed() {
		//adjust player's speed
		if(grabbed == true) {
			if(objectMass == Sizes.none) {
				player.playerSpeed = 60;
			}
			if(objectMass == Sizes.small) {
				player.playerSpeed = 50;
			}
			if(objectMass == Sizes.medium) {
				player.playerSpeed = 40;
			}
			if(objectMass == Sizes.big) {
				player.playerSpeed = 30;
			}
			
			//but not if the player is out of energy
			if(player.energy <= 0.5f) {
				player.playerSpeed = 60;
			}
		}
	}
	
	/// <summary>
	/// Reads x and y and writes them back with the same z.
	/// </summary>
	void roundPosition() {
		x = transform.position.x;
		y = transform.position.y;
		
		transform.position = new Vector3 (x , y, transform.position.z);
	}
	
	void objectPosition() {
		// Same depth formula as PlayerController without the 0.0005 offset: y = 145 gives z =
		// -0.02.
		zValue = ((1 - (box.transform.position.y/290))*40)/1000;
		if (zValue < -0.01f) {
			zValue = -0.01f;
		}
		box.transform.position = new Vector3(box.transform.position.x, box.transform.position.y, -zValue);
	}
	
	void collisionCheck() {
		
		if(boxRays.collisionUp == true) {
			collisionUp = true; 
		}
		else collisionUp = false;
		
		if(boxRays.collisionDown == true) {
			collisionDown = true; 
		}
		else collisionDown = false;
		
		if(boxRays.collisionLeft == true) {
			collisionLeft = true; 
		}
		else collisionLeft = false;
		
		if(boxRays.collisionRight == true) {
			collisionRight = true; 
		}
		else collisionRight = false;
		
		
		// Releasing z unparents the box, so it stays where it was left.
		if(Input.GetKeyUp("z")) {
			transform.parent = null;
		}
	}
	
	void OnCollisionEnter (Collision collision) {
		tempPosition.gameObject.transform.position = gameObject.transform.position;	
	}
	
	bool pushingConditions() {
		// True when any of the player's push-axis flags is set.
		if(player.collisionPushDown == true ||
			player.collisionPushUp == true ||
			player.collisionPushLeft == true ||
			player.collisionPushRight == true) {
				return true;
		}
		return false;
	}
	
	void OnCollisionStay(Collision collision) {
		if(collision.gameObject.tag == "Pushable") {
			isCollision = true;
		}
	}
	
	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.tag == "Pushable") {
			isCollision = false;
		}
	}
}
