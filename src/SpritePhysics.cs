/*
 * Turns the raycast results of the sibling DirectionRaycastingPlayer into the four blocking flags
 * of the PlayerController on the object named Player, and adjusts them for a grabbed pushable,
 * ghost mode and trigger tiles. Each frame, Update first runs checkCollision, which sets flags
 * from the raycaster and the pushable and then lets resetCollision clear stale ones. It then
 * rebuilds eight short rays from the start-point objects. Next, checkTriggers clears any side
 * whose ray hits a Trigger-tagged collider. Last, all flags are cleared when collisions are
 * disabled or the debug key is held. Each later step overrides the earlier ones.
 */
using UnityEngine;

public class SpritePhysics : MonoBehaviour {
	
	public Vector2 velocity = new Vector2 (0, 0);
	public Vector2 maxVelocity = new Vector2 (1, 1);
	public float gravity = 9.8f;
	
	public tk2dTextMesh left;
	public tk2dTextMesh top;
	public tk2dTextMesh bottom;
	public tk2dTextMesh right;

	public bool showRays;

	public tk2dTileMap tileMap;

	float transX;
	float transY;
	float sizeX;
	float sizeY;
	/// <summary>
	/// Sibling component whose collision flags, grab state and collided objects feed every check
	/// below; this script only reads it.
	/// </summary>
	DirectionRaycastingPlayer playerRaycasting;

	private enum colEnum{
		Floor, Ceiling, WallLeft, WallRight
	};

	public float rayDistance;

	/// <summary>
	/// Shared out-parameter of all raycasts. After an a || b test it holds the first ray's hit when
	/// that ray hits, and otherwise the second ray's hit.
	/// </summary>
	public RaycastHit TileHit;

	public GameObject tileInfoPos;

	Vector3 pos;
	Ray LFloorRay;
	Ray RFloorRay;
	Ray LCeilingRay;
	Ray RCeilingRay;
	Ray LWallTopRay;
	Ray LWallBottomRay;
	Ray RWallTopRay;
	Ray RWallBottomRay;

	public GameObject leftFloorStart;
	public GameObject rayDistanceSize;
	public GameObject rightFloorStart;

	public GameObject leftCeilingStart;
	public GameObject rightCeilingStart;

	public GameObject leftWallTopStart;
	public GameObject leftWallBottomStart;

	public GameObject rightWallTopStart;
	public GameObject rightWallBottomStart;

	public bool isMoving = false;
	public AudioClip pickup;
	public string objectMass;
	private PlayerController player;

	public Pushable objectCollidedWith;

	// Use this for initialization
	void Start () {
		sizeX = 32f;
		sizeY = 32f;
		
		// Needs an AudioSource on this object; the clip is assigned here but not played here.
		audio.clip = pickup;

		GameObject findPlayer = GameObject.Find ("Player");
		player = findPlayer.GetComponent<PlayerController> ();
		
		if(player == null){
			Debug.Log("ERROR! didn't find player ghost script!!!");
		}


		playerRaycasting = GetComponent<DirectionRaycastingPlayer> ();


	}
	
	// Update is called once per frame
	void Update () {

		//If collisions are enabled, check tiles to see if any collision
		if (!player.disableCollisions) {
			// Skipped while collisions are disabled; disableCollision below zeroes the flags
			// instead.
			checkCollision();
		} 

		// Each ray starts at a placed start-point object and points straight out from its side.
		// Rays store their origin when built, so they are rebuilt every frame to follow the
		// sprite.
		LFloorRay = new Ray(leftFloorStart.transform.position, Vector3.down);
		RFloorRay = new Ray(rightFloorStart.transform.position, Vector3.down);
		LCeilingRay = new Ray(leftCeilingStart.transform.position, Vector3.up);
		RCeilingRay = new Ray(rightCeilingStart.transform.position, Vector3.up);
		LWallTopRay = new Ray(leftWallTopStart.transform.position, Vector3.left);
		LWallBottomRay = new Ray(leftWallBottomStart.transform.position, Vector3.left);
		RWallTopRay = new Ray(rightWallTopStart.transform.position, Vector3.right);
		RWallBottomRay = new Ray(rightWallBottomStart.transform.position, Vector3.right);
		checkTriggers ();

		// Runs after checkTriggers, so no flag survives the frame while collisions are disabled.
		if (player.disableCollisions) {
			disableCollision();
		}
		// Holding left shift while EnableDebug.isDebugMode is set also clears all four flags for
		// this frame.
		if (Input.GetKey ("left shift") && EnableDebug.isDebugMode) {
						disableCollision ();		
				}
	}


	/// <summary>
	/// Sets the player's flags to true for each side the raycaster reports, never to false;
	/// clearing is left to resetCollision at the end.
	/// </summary>
	private void checkCollision(){
		if(playerRaycasting.collisionDown){
			player.collisionDown = true;
		}
		if(playerRaycasting.collisionUp){
			player.collisionUp = true;
		}
		if(playerRaycasting.collisionLeft){
			player.collisionLeft = true;
		}
		if(playerRaycasting.collisionRight){
			player.collisionRight = true;
		}

		// While grabbing, each playerX flag of the pushable clears the opposite-side flag; for
		// example, playerLeft clears collisionRight and playerUp clears collisionDown. After that,
		// grabbing or not, whatever blocks the pushable also blocks the player.
		if(playerRaycasting.collidedPushable != null){
		if(playerRaycasting.grabbing){
		if(playerRaycasting.collidedPushable.GetComponent<Pushable>().playerLeft){
			player.collisionRight = false;
		}
		if(playerRaycasting.collidedPushable.GetComponent<Pushable>().playerRight){
			player.collisionLeft = false;
		}
		if(playerRaycasting.collidedPushable.GetComponent<Pushable>().playerUp){
			player.collisionDown = false;
		}
		if(playerRaycasting.collidedPushable.GetComponent<Pushable>().playerDown){
			player.collisionUp = false;
		}
		}//end if grabbing
			if(playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionDown){
				player.collisionDown = true;
			}
			if(playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionUp){
				player.collisionUp = true;
			}
			if(playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionLeft){
				player.collisionLeft = true;
			}
			if(playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionRight){
				player.collisionRight = true;
			}
		}//end if null

		// Requires collidedWith to carry a Pushable. Here the same playerX flags set the opposite
		// side instead of clearing it; for example, playerDown sets collisionUp.
		if(playerRaycasting.collidedWith != null && playerRaycasting.grabbing){
			if(playerRaycasting.collidedWith.GetComponent<Pushable>().playerDown){
				player.collisionUp = true;
			}
			if(playerRaycasting.collidedWith.GetComponent<Pushable>().playerUp){
				player.collisionDown = true;
			}
			if(playerRaycasting.collidedWith.GetComponent<Pushable>().playerLeft){
				player.collisionRight = true;
			}
			if(playerRaycasting.collidedWith.GetComponent<Pushable>().playerRight){
				player.collisionLeft = true;
			}
		
		}

		//check if player is running into wall, must happen everyframe, so put at end of update function
		resetCollision ();

	}

	private void disableCollision(){
		player.collisionDown = false;
		player.collisionUp = false;
		player.collisionLeft = false;
		player.collisionRight = false;
	}

	/// <summary>
	/// Clears flags the current raycast no longer supports. When not grabbing, any side the
	/// raycaster reports clear is cleared. So a raycaster reporting left clear while the pushable
	/// reports left blocked still ends with left false. When grabbing, a side clears only when
	/// neither the raycaster nor the pushable reports it, and with no pushable recorded nothing
	/// clears. Ghost mode clears all four sides.
	/// </summary>
	private void resetCollision(){
		//if player is running into wall, reset his collision variable
		if(!playerRaycasting.grabbing){
		if(!playerRaycasting.collisionDown){
			player.collisionDown = false;
		}
		if(!playerRaycasting.collisionUp){
			player.collisionUp = false;
		}
		if(!playerRaycasting.collisionLeft){
			player.collisionLeft = false;
		}
		if(!playerRaycasting.collisionRight){
			player.collisionRight = false;
		}
		}
		//reset player collisions is player isGhost
		if (player.isGhost) {
			player.collisionDown = false;
			player.collisionUp = false;
			player.collisionLeft = false;
			player.collisionRight = false;
		
		}

		if(playerRaycasting.grabbing){
		if(playerRaycasting.collidedPushable != null){
		if(!playerRaycasting.collisionDown && !playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionDown){
				player.collisionDown = false;
				}
				if(!playerRaycasting.collisionUp && !playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionUp){
					player.collisionUp = false;
				}
				if(!playerRaycasting.collisionLeft && !playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionLeft){
					player.collisionLeft = false;
				}
				if(!playerRaycasting.collisionRight && !playerRaycasting.collidedPushable.GetComponent<Pushable>().collisionRight){
					player.collisionRight = false;
				}
		}
		}
	}

	/// <summary>
	/// Runs after the collision pass, so a Trigger-tagged hit within rayDistance plus 0.001
	/// unblocks that side for the frame. It writes to the PlayerController on this object, not to
	/// the player field.
	/// </summary>
	private void checkTriggers(){
		if(Physics.Raycast(LCeilingRay, out TileHit, rayDistance +.001f) ||  Physics.Raycast(RCeilingRay, out TileHit, rayDistance +.001f) ){
			Debug.Log("HIT SOMETHING UP");
			if(TileHit.collider.gameObject.CompareTag("Trigger")){
				GetComponent<PlayerController>().collisionUp = false;
			}
		}

		if(Physics.Raycast(LFloorRay, out TileHit, rayDistance +.001f) ||  Physics.Raycast(RFloorRay, out TileHit, rayDistance +.001f) ){
			if(TileHit.collider.gameObject.CompareTag("Trigger")){
				GetComponent<PlayerController>().collisionDown = false;
			}
		}
		
		if((Physics.Raycast(LWallTopRay, out TileHit, rayDistance +.001f) ||  Physics.Raycast(LWallBottomRay, out TileHit, rayDistance +.001f)) ){
			if(TileHit.collider.gameObject.CompareTag("Trigger")){
				GetComponent<PlayerController>().collisionLeft = false;
			}
		}
		
		if(Physics.Raycast(RWallTopRay, out TileHit, rayDistance +.001f) ||  Physics.Raycast(RWallBottomRay, out TileHit, rayDistance +.001f) ){
			if(TileHit.collider.gameObject.CompareTag("Trigger")){
				GetComponent<PlayerController>().collisionRight = false;
			}
		}
	}

	/// <summary>
	/// For a ghost, clears a side whose ray hits a Walls-tagged collider. The right side needs both
	/// of its rays to hit, and TileHit then holds the bottom ray's hit.
	/// </summary>
	private void checkWalls(){
		if(Physics.Raycast(LCeilingRay, out TileHit, rayDistance +.001f) ||  Physics.Raycast(RCeilingRay, out TileHit, rayDistance +.001f) ){
			
			if(TileHit.collider.gameObject.CompareTag("Walls")){
				if(GetComponent<PlayerController>().isGhost){
					GetComponent<PlayerController>().collisionUp = false;
				}
				
			}
		}
		if(Physics.Raycast(LFloorRay, out TileHit, rayDistance +.001f) ||  Physics.Raycast(RFloorRay, out TileHit, rayDistance +.001f) ){
			if(TileHit.collider.gameObject.CompareTag("Walls")){
				if(GetComponent<PlayerController>().isGhost){
					GetComponent<PlayerController>().collisionDown = false;
				}
				
			}
		}
		
		if((Physics.Raycast(LWallTopRay, out TileHit, rayDistance +.001f) ||  Physics.Raycast(LWallBottomRay, out TileHit, rayDistance +.001f)) ){
				if(TileHit.collider.gameObject.CompareTag("Walls")){
					if(GetComponent<PlayerController>().isGhost){
						GetComponent<PlayerController>().collisionLeft = false;
					}
					
				}
		}
		
		if(Physics.Raycast(RWallTopRay, out TileHit, rayDistance +.001f) &&  Physics.Raycast(RWallBottomRay, out TileHit, rayDistance +.001f) ){
				if(TileHit.collider.gameObject.CompareTag("Walls")){
					if(GetComponent<PlayerController>().isGhost){
						GetComponent<PlayerController>().collisionRight = false;
					}
					
				}
		}
	}

	/// <summary>
	/// True when the raycaster's collidedWith is tagged Walls and this object's PlayerController is
	/// not a ghost; collidedWith must not be null.
	/// </summary>
	private bool walkInWallsRules(){
		if (playerRaycasting.collidedWith.gameObject.CompareTag("Walls") && !GetComponent<PlayerController>().isGhost) {
			return true;

		}
		return false;
	}

	/// <summary>
	/// True only when the raycaster reports no blocking on any of the four sides.
	/// </summary>
	private bool noCollision(){
		if(!playerRaycasting.collisionUp && !playerRaycasting.collisionDown && !playerRaycasting.collisionRight && !playerRaycasting.collisionLeft){
			return true;

		}
		return false;
	}
}
