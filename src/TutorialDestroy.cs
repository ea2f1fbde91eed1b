/*
 * Destroys the object named Tutorial, found once at start, while one of the player's collision
 * objects touches this one and player energy is above 0.96 and at most 1. For example, 0.97
 * destroys it and 0.96 does not.
 */
using UnityEngine;

public class TutorialDestroy : MonoBehaviour {
	
	public PlayerController player;
	
	public GameObject playerObj;
	public GameObject tutOBJ;
	// Use this for initialization
	void Start () {
		GameObject findPlayer = GameObject.Find("Player");
		
		if(findPlayer == null){
			Debug.Log("ERROR! didn't find playerTrail!!!");
		}
		
		player = findPlayer.gameObject.GetComponent<PlayerController>();
		
		tutOBJ = GameObject.Find("Tutorial");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionStay(Collision collision){
		if(player.energy > 0.96f && player.energy <= 1f){
		
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision"){
			Destroy(tutOBJ);
		}
		}
	}

}
