/*
 * Moves and animates the player sprite each frame from keyboard input, scripted "fake" key presses
 * and box-pushing state. It also keeps an energy value between 0.5 and 1 that drives the sprite's
 * alpha, animation speed and ghost state. Update runs its steps in a fixed order: debug keys,
 * manual input into x and y, axis locks, scaling by speed and frame time, push-axis locks,
 * animation, depth from height, forced walks, the position write, then the energy clamps. Pushable
 * writes pushing, facing and playerSpeed here, and PlayerGhost and PlayerGlow read facing, energy
 * and glowOn.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	private enum colEnum {
		Floor = 0,
		Ceiling,
		WallLeft,
		WallRight
	}
	
	#region Public variables

	/// <summary>
	/// Only its transform is moved here; handleInput also reads its velocity.
	/// </summary>
	SpritePhysics physics;
	public float playerSpeed;
	
	//control flags
	public bool collisionX;
	public bool collisionY;
	public bool isIntroScene;
	
	//control data
	public float x;
	public float y;
	public int collisionStatus;
	/// <summary>
	/// Set by other components; each one zeroes movement toward that side in handleInputManual and
	/// handleInput.
	/// </summary>
	public bool collisionDown;
	public bool collisionUp;
	public bool collisionLeft;
	public bool collisionRight;
	/// <summary>
	/// Push-axis flags: Update sets the one matching facing while pushing, and handleInputManual
	/// clears all of them whenever z is not held.
	/// </summary>
	public bool collisionPushDown;
	public bool collisionPushUp;
	public bool collisionPushLeft;
	public bool collisionPushRight;
	public bool disableCollisions;
	/// <summary>
	/// Recomputed at the end of Update; true only while energy sits exactly on the 0.5 floor.
	/// </summary>
	public bool isGhost;
	public bool sucking;
	public bool beingSucked;
	public bool glowOn;
	public Direction facing;
	public bool pushing;
	public bool notMoving;
	tk2dAnimatedSprite sprite;
	Color c;
	/// <summary>
	/// Kept between 0.5 and 1 by Update and handleInputManual, copied to the sprite alpha and used
	/// to scale animation frame rate.
	/// </summary>
	public float energy;
	/// <summary>
	/// Subtracted once per frame while pushing, not scaled by frame time: at 0.1, energy falls from
	/// 1 to the 0.5 floor in five frames.
	/// </summary>
	public float energyDrainSpeed = 0.1f;
	public bool infiniteEnergy = false;
	/// <summary>
	/// Checked after infiniteEnergy, so when both are set energy ends each frame at 0.5.
	/// </summary>
	public bool infiniteLowEnergy = false;
	tk2dAnimatedSprite anim;
	public float maxAnimSpeed;
	CalculateVelocity playerVelocityComponent;
	public float playerVelocity;
	float spriteAlpha = 1f;
	public float animSpeed;
	
	float zValue;
	public bool goingUp;
	public bool goingDown;
	public bool goingLeft;
	public bool goingRight;
	/// <summary>
	/// Skips handleInputManual, so x and y are then changed only by the later steps of Update.
	/// </summary>
	public bool lockControls;
	public bool lockX;
	public bool lockY;
	/// <summary>
	/// Like a fake keypress it suppresses manual input and animation; with a fake left or right
	/// press it also sets y to -1 after the forced walk.
	/// </summary>
	public bool goingDownDiagonal;
	public string objectMass;
	/// <summary>
	/// While any fake flag is set, manual input and handleAnimation are skipped and the matching
	/// forceWalking method runs each frame.
	/// </summary>
	public bool fakeUpKeypress;
	public bool fakeDownKeypress;
	public bool fakeLeftKeypress;
	public bool fakeRightKeypress;
	
	#endregion

	// Use this for initialization
	void Start () {
		// Components are fetched once; Update expects SpritePhysics, tk2dAnimatedSprite and
		// CalculateVelocity on this object.
		physics = GetComponent<SpritePhysics>();
		
		sprite = GetComponent<tk2dAnimatedSprite>();
		
		c = sprite.color;
		// Alpha starts equal to the energy value; the colour is only pushed to the sprite in
		// Update.
		spriteAlpha = energy;
        c.a = spriteAlpha;
		
		anim = GetComponent<tk2dAnimatedSprite>();
		// A z of -0.01 is used until the first Update replaces it with the height-based depth.
		transform.position = new Vector3(transform.position.x, transform.position.y, -0.01f);
		
		playerVelocityComponent = GetComponent<CalculateVelocity>();
		playerVelocity = playerVelocityComponent.speed;
	}
	
	
	void Update () {
		//player movement controls
		if(EnableDebug.isDebugMode == false) {
			// Releasing p, o, o, p in turn sets the four flags and turns on debug mode. The
			// second-o test runs before the first-o line, so one release of o cannot set both o
			// flags in the same frame.
			if(Input.GetKeyUp("p")) {EnableDebug.pressedP1 = true;}
			if(Input.GetKeyUp("o")) {
				if(EnableDebug.pressedO1 == true) {EnableDebug.pressedO2 = true;}
			}
			if(Input.GetKeyUp("o")) {
				if(EnableDebug.pressedP1 == true) {EnableDebug.pressedO1 = true;}
			}
			if(Input.GetKeyUp("p")) {
				if(EnableDebug.pressedO2 == true) {
					EnableDebug.pressedP2 = true;
					EnableDebug.isDebugMode = true;
					AudioController.Play("intro_fart");
				}
			}
		}
		// Debug-only keys: o plays a track and h sets infiniteEnergy, which this class never
		// clears.
		if(Input.GetKeyDown("o") && EnableDebug.isDebugMode == true) {
			AudioController.Play("Vegetable Glimpse Alley");
			}
		
		if(Input.GetKey("h") && EnableDebug.isDebugMode == true) {
					infiniteEnergy = true;
		}
		
		// Copied before the clamps and overrides below, so the alpha shown this frame does not
		// include them.
		spriteAlpha = energy;
		
		//boolean check for any key on a keyboard input
		if(!Input.GetKey("up") && !Input.GetKey("down") && !Input.GetKey("left") && !Input.GetKey("right")) {
			// Only arrow keys count here, so walking with WASD leaves notMoving true.
			notMoving = true;
		}
		else notMoving = false;
		
		//store value of current player speed
		playerVelocity = playerVelocityComponent.speed;
		
		//main manual input function
		if(!lockControls == true && !fakeUpKeypress == true && !fakeDownKeypress == true
			&& !fakeLeftKeypress == true && !fakeRightKeypress == true && !goingDownDiagonal) {
			// Runs only when no scripted movement is active, so the keyboard cannot override a
			// scripted walk.
			handleInputManual();
		}
		
		//lock controls
		if(lockX == true) {
			// Locks act before scaling, so a locked axis moves zero whatever the speed.
			x = 0;
		}
		if(lockY == true) {
			y = 0;
			// While y is locked, holding w or up turns the player to face Down.
			if(Input.GetKey("w") || Input.GetKey("up")){facing = Direction.Down;}
		}
		
		//set x and y to speed
		x *= playerSpeed * Time.deltaTime;
		y *= playerSpeed * Time.deltaTime;
		
		//direct moving rays or change behavior based on collision of moving boxes
		if(pushing) {
			// Pushing along one axis zeroes the other axis so the box moves in a straight line.
			if(collisionPushLeft == true || collisionPushRight == true) {
				//lock y movement if the player is pushing a box left or right
				y = 0;
			}
			if(collisionPushUp == true || collisionPushDown == true) {
				//lock x movement if the player is pushing a box up or down
				x = 0;
			}
			// These flags stay set until handleInputManual sees z released.
			if(facing == Direction.Down) {
				collisionPushDown = true;
			}
			if(facing == Direction.Up) {
				collisionPushUp = true;
			}
			if(facing == Direction.Left) {
				collisionPushLeft = true;
			}
			if (facing == Direction.Right) {
				collisionPushRight = true;
			}
		}
		
		
		//handle animation, with fake keypress conditionals
		if(!fakeUpKeypress == true && !fakeDownKeypress == true
		   && !fakeLeftKeypress == true && !fakeRightKeypress == true && !goingDownDiagonal) {
			// When no walking key is held, handleAnimation zeroes x and y; manual input leaves
			// them unchanged then, so this is what stops the player once keys are released.
			handleAnimation();
		}


		//set z-depth
		zValue = ((1 - (transform.position.y/290))*40)/1000;
		if (zValue < -0.01f) {
			zValue = -0.01f;
		}
		// Pushes the final z slightly nearer the camera than the raw depth.
		zValue += 0.0005f;
		
		
		//Fake keypress functions
		if(fakeUpKeypress == true) {
			// Forced walks run after scaling, so they move a fixed 2 units per frame whatever the
			// speed or frame time. If several fake flags are set, the later call's values win.
			forceWalkingUp();
		}
		
		if(fakeDownKeypress == true) {
			forceWalkingDown();
		}
		
		if(fakeLeftKeypress == true) {
			forceWalkingLeft();
		}
		
		if(fakeRightKeypress == true) {
			forceWalkingRight();
		}
		
		if(goingDownDiagonal) {
			if(fakeLeftKeypress == true || fakeRightKeypress == true) {
				// Replaces the vertical part of a forced sideways walk, giving 2 units across and
				// 1 down per frame.
				y = -1f;
			}
		}
		
		//generic update for movement
		if(!isIntroScene) {
			// Z is negated, so at y = 0 the player ends at z = -0.0405 after the offset; the intro
			// scene uses a fixed z of -244 instead.
			physics.transform.position = new Vector3 (physics.gameObject.transform.position.x  + x, physics.gameObject.transform.position.y  + y, -zValue);
		}
		
		//update movement for intro scene
		else {
			physics.transform.position = new Vector3 (physics.gameObject.transform.position.x  + x, physics.gameObject.transform.position.y  + y, -244f);
		}
		
		isPushing();
		
		// This is the upper clamp only; the 0.5 floor is applied in handleInputManual.
		if(energy > 1) {
			energy = 1f;
		}
		
		c.a = spriteAlpha;
        sprite.color = c;
		
		// These overrides run after the colour was set, so their effect on alpha shows on the next
		// frame.
		if(infiniteEnergy) {
			energy = 1f;
		}
		
		if(infiniteLowEnergy) {
			energy = 0.5f;
		}
		
		
		// Exact comparison: this holds only on the 0.5 floor that the clamps or infiniteLowEnergy
		// produce.
		if(energy == 0.5f) {
			isGhost = true;
		}
		else isGhost = false;
		
	}

	void isPushing() {
	}

	//Handle animation states
	bool walkingKeys () {
		// True when any of the eight WASD or arrow keys is held; handleAnimation uses it to switch
		// to a standing pose.
		if(Input.GetKey("a") || Input.GetKey("left") || Input.GetKey("d") || Input.GetKey("right") ||
		   Input.GetKey("w") || Input.GetKey("up") || Input.GetKey("s") || Input.GetKey("down")) {
			return true;
		}
		return false;
	}
	
	//function to reset speed
	public void resetSpeed() {
		// 60 is the free-walking speed; Pushable.adjustSpeed lowers it for heavier boxes.
		playerSpeed = 60;
	}
	
	//forces manual walkingUp, done to trigger things via timelines
	void forceWalkingUp() {
		// Sets facing and a +2 y step, then starts the walk clip if it is not running and unpauses
		// it. The facing test that follows always passes because facing was just assigned.
		facing = Direction.Up;
		x = 0;
		y = 0;
		y += 2;
		if(facing == Direction.Up) {
			if(!sprite.AnimPlaying("WalkingUp")) {
				sprite.Play("WalkingUp");
			}
			
			//if sprite isn't playing
			if(!sprite.Playing) {
					sprite.Play("WalkingUp");
			}
			
			sprite.Resume();
		}
	}
	
	//forces manual walkingDown, done to trigger things via timelines
	void forceWalkingDown() {
		facing = Direction.Down;
		x = 0;
		y = 0;
		y -= 2;
		if(facing == Direction.Down) {
			if(!sprite.AnimPlaying("WalkingDown")) {
				sprite.Play("WalkingDown");
			}
			
			//if sprite isn't playing
			if(!sprite.Playing) {
					sprite.Play("WalkingDown");
			}
			
			sprite.Resume();
		}
	}
	
	//forces manual walkingLeft, done to trigger things via timelines
	void forceWalkingLeft() {
		facing = Direction.Left;
		x = 0;
		y = 0;
		x -= 2;
		if(facing == Direction.Left) {
			if(!sprite.AnimPlaying("WalkingLeft")) {
				sprite.Play("WalkingLeft");
			}
			
			//if sprite isn't playing
			if(!sprite.Playing) {
					sprite.Play("WalkingLeft");
			}
			
			sprite.Resume();
		}
	}
	
	//forces manual walkingRight, done to trigger things via timelines
	void forceWalkingRight() {
		facing = Direction.Right;
		x = 0;
		y = 0;
		x += 2;
		if(facing == Direction.Right) {
			if(!sprite.AnimPlaying("WalkingRight")) {
				sprite.Play("WalkingRight");
			}
			
			//if sprite isn't playing
			if(!sprite.Playing) {
					sprite.Play("WalkingRight");
			}
			
			sprite.Resume();
		}
	}
	
	
	//Manual input handler
	void handleInputManual() {
		// Each held direction clears both axes before setting its own, so with several keys the
		// later block wins, in the order left, right, up, down. Holding a and w gives x = 0, y =
		// 2.
		if(Input.GetKey("a") || Input.GetKey("left")) {
			// While pushing, facing stays toward the box so the player can back away from it.
			if(!pushing) { facing = Direction.Left;	}
			x = 0;
			y = 0;
			
			x -= 2;
			if(pushing) {
				// Drains only while the player is actually moving (speed at least 0.5) and not on
				// the other push axis.
				if(playerVelocity >= 0.5f && !collisionPushUp == true && !collisionPushDown == true) {
					energy -= energyDrainSpeed;
				}
			}
			// Pushing never takes energy below 0.5; on that floor the player becomes a ghost and
			// Pushable drops the box.
			if(energy < 0.5f) {
				energy = 0.5f;
			}
		}
		
		if(Input.GetKey("d") || Input.GetKey("right")) {
			if(!pushing) { facing = Direction.Right; }
			x = 0;
			y = 0;
			
			x += 2;
			if(pushing) {
				if(playerVelocity >= 0.5f && !collisionPushUp == true && !collisionPushDown == true) {
					energy -= energyDrainSpeed;
				}
			}
			if(energy < 0.5f) {
				energy = 0.5f;
			}
		}
		
		if(Input.GetKey("w") || Input.GetKey("up")) {
			if(!pushing) { facing = Direction.Up; }
			x = 0;
			y = 0;
			
			y += 2;
			if(pushing) {
				if(playerVelocity >= 0.5f && !collisionPushLeft == true && !collisionPushRight == true) {
					energy -= energyDrainSpeed;
				}
			}
			if(energy < 0.5f) {
				energy = 0.5f;
			}
		}
		
		if(Input.GetKey("s") || Input.GetKey("down")) {
			if(!pushing) { facing = Direction.Down; }
			x = 0;
			y = 0;
			
			y -= 2;
			if(pushing) {
				if(playerVelocity >= 0.5f && !collisionPushLeft == true && !collisionPushRight == true) {
					energy -= energyDrainSpeed;
				}
			}
			if(energy < 0.5f) {
				energy = 0.5f;
			}
		}
		
		//lock axis movement
		if(Input.GetKey("w") || Input.GetKey("up")) {
			// Opposite keys on the same axis cancel out.
			if(Input.GetKey("s") || Input.GetKey("down")) {
				y = 0;
			}
		}
		
		if(Input.GetKey("a") || Input.GetKey("left")) {
			if(Input.GetKey("d") || Input.GetKey("right") ) {
				x = 0;
			}
		}
		
		//lock axis if collisions are set for pushing a box
		if(collisionPushUp == true || collisionPushDown == true) {
			// A sideways key while pushing up or down zeroes y; Update also zeroes x on this push
			// axis, so the player stands still.
			if(Input.GetKey("a") || Input.GetKey("left") || Input.GetKey("d") || Input.GetKey("right") ) {
				y = 0;
			}
		}
		
		//collision propagation values for moving raycasting, locks movement
		if(collisionLeft == true && x < 0) {
			// A blocked side only stops motion toward it; moving away from a wall is still
			// allowed.
			x = 0;
		}
		
		if(collisionRight == true && x > 0) {
			x = 0;
		}
		
		if(collisionUp == true && y > 0) {
			y = 0;
		}
		
		if(collisionDown == true && y < 0) {
			y = 0;
		}

		//reset push moving and speed distribution
		if(!Input.GetKey("z")) {
			
			// Releasing z ends any push: all push flags are cleared and speed returns to 60.
			collisionPushUp = false;
			collisionPushDown = false;
			collisionPushLeft = false;
			collisionPushRight = false;
			
			resetSpeed();
		}

		//air movement, gliding
		if(isGhost == true) {
			// A ghost walks at the base speed even while z is held.
			resetSpeed();
		}
	}

	void handleAnimation() {
		//check if pushing, apply unique animation
		if(pushing == true) {
			// While pushing, facing follows the push flags; if several are set, the last test,
			// Right, wins.
			if(collisionPushDown == true) {
				facing = Direction.Down;
			}
			if(collisionPushUp == true) {
				facing = Direction.Up;
			}
			if(collisionPushLeft == true) {
				facing = Direction.Left;
			}
			if(collisionPushRight == true) {
				facing = Direction.Right;
			}
		}

		if(facing == Direction.Left) {
			// Without z the walk clip is started if needed and resumed; with z the matching _Push
			// clip is started instead.
			if(!Input.GetKey("z")) {
				if(!sprite.AnimPlaying("WalkingLeft")) {
					sprite.Play("WalkingLeft");
				}
			
				//if sprite isn't playing
				if(!sprite.Playing) {
						sprite.Play("WalkingLeft");
				}
			
				sprite.Resume();
			}
			if(Input.GetKey("z")){
				if(!sprite.AnimPlaying("WalkingLeft_Push")) {
					sprite.Play("WalkingLeft_Push");
				}
			}
		}
		
		if(facing == Direction.Right) {
			if(!Input.GetKey("z")) {
				if(!sprite.AnimPlaying("WalkingRight")) {
					sprite.Play("WalkingRight");
				}
			
				//if sprite isn't playing
				if(!sprite.Playing) {
						sprite.Play("WalkingRight");
				}
			
				sprite.Resume();
			}
			if(Input.GetKey("z")){
				if(!sprite.AnimPlaying("WalkingRight_Push")) {
					sprite.Play("WalkingRight_Push");
				}
			}
		}
		
		if(facing == Direction.Up) {
			if(!Input.GetKey("z")) {
				if(!sprite.AnimPlaying("WalkingUp")) {
					sprite.Play("WalkingUp");
				}
			
				//if sprite isn't playing
				if(!sprite.Playing) {
						sprite.Play("WalkingUp");
				}
			
				sprite.Resume();
			}
			if(Input.GetKey("z")){
				if(!sprite.AnimPlaying("WalkingUp_Push")) {
					sprite.Play("WalkingUp_Push");
				}
			}
		}
		
		if(facing == Direction.Down) {
			if(!Input.GetKey("z")) {
				if(!sprite.AnimPlaying("WalkingDown")) {
					sprite.Play("WalkingDown");
				}
			
				//if sprite isn't playing
				if(!sprite.Playing) {
						sprite.Play("WalkingDown");
				}
			
				sprite.Resume();
			}
			if(Input.GetKey("z")){
				if(!sprite.AnimPlaying("WalkingDown_Push")) {
					sprite.Play("WalkingDown_Push");
				}
			}
		}
		
		//initialize stand on no keypress
		if(!walkingKeys()) {
			// Play followed by Stop shows a standing pose without animating it. The _Push tests
			// come after, so with z held they replace the plain pose.
			x = 0;
			y = 0;
			if(facing == Direction.Left) {
				sprite.Play("StandLeft");
				sprite.Stop();
			}
			
			if(facing == Direction.Right) {
				sprite.Play("StandRight");
				sprite.Stop();
			}
			
			if(facing == Direction.Up) {
				sprite.Play("StandUp");
				sprite.Stop();
			}
			
			if(facing == Direction.Down) {
				sprite.Play("StandDown");
				sprite.Stop();
			}
			
			if(facing == Direction.Left && Input.GetKey("z")) {
				sprite.Play("StandLeft_Push");
				sprite.Stop();
			}
			
			if(facing == Direction.Right && Input.GetKey("z")) {
				sprite.Play("StandRight_Push");
				sprite.Stop();
			}
			
			if(facing == Direction.Up && Input.GetKey("z")) {
				sprite.Play("StandUp_Push");
				sprite.Stop();
			}
			
			if(facing == Direction.Down && Input.GetKey("z")) {
				sprite.Play("StandDown_Push");
				sprite.Stop();
			}
		}
		
		//if there is a conditional to push
		if(Input.GetKey("a") || Input.GetKey("left") || Input.GetKey("d") || Input.GetKey("right")) {
			// Moving across the push axis shows the still push pose, matching the zeroed movement
			// in handleInputManual.
			if(collisionPushUp == true) {
				sprite.Play("StandUp_Push");
				sprite.Stop();
			}
			if(collisionPushDown == true) {
				sprite.Play("StandDown_Push");
				sprite.Stop();
			}
		}
		
		if(Input.GetKey("w") || Input.GetKey("up") || Input.GetKey("s") || Input.GetKey("down")) {
			if(collisionPushLeft == true) {
				sprite.Play("StandLeft_Push");
				sprite.Stop();
			}
			if(collisionPushRight == true) {
				sprite.Play("StandRight_Push");
				sprite.Stop();
			}
		}
		
		//stand animations, one for left, one for right etc.
		if(energy <= 0.5f) {
			// On the 0.5 floor the player is always shown standing, whatever keys are held.
			if(facing == Direction.Left) {
				sprite.Play("StandLeft");
				sprite.Stop();
			}
			
			if(facing == Direction.Right) {
				sprite.Play("StandRight");
				sprite.Stop();
			}
			
			if(facing == Direction.Up) {
				sprite.Play("StandUp");
				sprite.Stop();
			}
			
			if(facing == Direction.Down) {
				sprite.Play("StandDown");
				sprite.Stop();
			}
		}
		//set frames per second of animations based on energy state
		anim.ClipFps = maxAnimSpeed * energy - 2;
		
		animSpeed = anim.ClipFps;
		
	}
	
		
	/// <summary>
	/// Axis-based movement: adds the physics velocity to input axis × frame time × speed, then
	/// zeroes any part pointing into a blocked side. The corner blocks recompute both axes so two
	/// walls are respected at once.
	/// </summary>
	void handleInput() {
		//obstructed collisions
		if(collisionLeft == false && collisionRight == false) {
			//player horizontal input-based movement
			x = physics.velocity.x + Input.GetAxis("Horizontal")*Time.deltaTime * playerSpeed;
		}
		else if(collisionLeft == true) {
			//player horizontal input-based movement
			x = physics.velocity.x + Input.GetAxis("Horizontal")*Time.deltaTime * playerSpeed;
			if(x < 0) {
				x = 0;
			}
		}
		else if(collisionRight == true) {
			//player horizontal input-based movement
			x = physics.velocity.x + Input.GetAxis("Horizontal")*Time.deltaTime * playerSpeed;
			if(x > 0) {
				x = 0;
			}
		}
	
		if(collisionUp == false && collisionDown == false) {
			//player vertical input-based movement
			y = physics.velocity.y + Input.GetAxis("Vertical")*Time.deltaTime * playerSpeed;
		}
		else if(collisionDown == true) {
			//player vertical input-based movement
			y = physics.velocity.y + Input.GetAxis("Vertical")*Time.deltaTime * playerSpeed;
			if(y < 0) {
				y = 0;
			}
		}
		else if(collisionUp == true) {
			//player vertical input-based movement
			y = physics.velocity.y + Input.GetAxis("Vertical")*Time.deltaTime * playerSpeed;
			if(y > 0) {
				y = 0;
			}
		}
		
		//obstructed corner collisions
		if(collisionLeft == true && collisionUp == true) {
			x = physics.velocity.x + Input.GetAxis("Horizontal")*Time.deltaTime * playerSpeed;
			y = physics.velocity.y + Input.GetAxis("Vertical")*Time.deltaTime * playerSpeed;
			if(x < 0) {
				x = 0;
			}
			if(y > 0) {
				y = 0;
			}
		}
		
		if(collisionRight == true && collisionUp == true) {
			x = physics.velocity.x + Input.GetAxis("Horizontal")*Time.deltaTime * playerSpeed;
			y = physics.velocity.y + Input.GetAxis("Vertical")*Time.deltaTime * playerSpeed;
			if(x > 0) {
				x = 0;
			}
			if(y > 0) {
				y = 0;
			}
		}
		
		if(collisionLeft == true && collisionDown == true) {
			x = physics.velocity.x + Input.GetAxis("Horizontal")*Time.deltaTime * playerSpeed;
			y = physics.velocity.y + Input.GetAxis("Vertical")*Time.deltaTime * playerSpeed;
			if(x < 0) {
				x = 0;
			}
			if(y < 0) {
				y = 0;
			}
		}
		
		if(collisionRight == true && collisionDown == true) {
			x = physics.velocity.x + Input.GetAxis("Horizontal")*Time.deltaTime * playerSpeed;
			y = physics.velocity.y + Input.GetAxis("Vertical")*Time.deltaTime * playerSpeed;
			if(x > 0) {
				x = 0;
			}
			if(y < 0) {
				y = 0;
			}
		}
	}
}
