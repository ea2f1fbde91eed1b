using UnityEngine;

/// <summary>
/// Rotates this object each frame to face the player, cat or granny within its own z plane.
/// </summary>
public class LookAtObject : MonoBehaviour {
	public GameObject player_obj;
	private PlayerController playerScript;
	public GameObject cat_obj;
	public GameObject granny_obj;
	
	private bool lockZ;
	private float z;
	
	
	public bool isCat;
	public bool lookAtPlayer;
	public bool lookAtCat;
	public bool lookAtGranny;
	
	private Vector3 point;
	
	// Use this for initialization
	void Start () {
		player_obj = GameObject.Find("Player");	
		
		if(player_obj == null)
		{Debug.Log ("ERROR! didn't find player in pushable script!!!");}
		
		// Throws if the player was not found, since the log above does not stop execution.
		playerScript = player_obj.gameObject.GetComponent<PlayerController>();
		
		cat_obj = GameObject.Find ("Cat");
		
		if (cat_obj == null)
		{Debug.Log("ERROR! didn't find Cat object in scene!!!");}
		
		granny_obj = GameObject.Find ("AnimatedSprite");
		
		if (granny_obj == null)
		{Debug.Log("ERROR! didn't find Granny object in scene!!!");}
		
		z = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		
		// lookAtPlayer is overwritten every frame from the player's sucking state, so setting it
		// in the inspector has no effect.
		if(playerScript.sucking)
		{lookAtPlayer = true;}
		else
		{lookAtPlayer = false;}
		
		if(lookAtPlayer)
		{point = player_obj.gameObject.transform.position;}
		
		if(lookAtCat)
		{point = cat_obj.gameObject.transform.position;}
		
		if(lookAtGranny)
		{point = granny_obj.gameObject.transform.position;}
		
		// Checks run in order, so later flags win: isCat overrides granny, which overrides cat,
		// which overrides player.
		if(isCat)
		{point = player_obj.gameObject.transform.position;}
		
		//point is a simple three element array containing the centre of your object in the same coordinates as the transform.position value(it could also be an actual transform.position)
		point.z = 0;
		
		//sets the z value of the point to 0
		transform.LookAt( new Vector3( point.x, point.y, z ) );
		
		//this makes the object attempt to rotate to face the new position
	}
}
