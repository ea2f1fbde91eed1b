/*
 * Calls the tongue elevator to a fixed height when the player's collider touches this object.
 * Start finds the elevator on TongueElevatorParent, and OnCollisionEnter passes elevatorStop to
 * callMove.
 */
using UnityEngine;

public class callElevator : MonoBehaviour 
{
	public tongueElevator tongueElevator;
	public GameObject tongueElevatorObj;
	
	public float elevatorStop;
	
	public int floorLimit;
	
    // Use this for initialization
    void Start()
    {
		tongueElevatorObj = GameObject.Find("TongueElevatorParent");
		if (tongueElevatorObj == null) 
  		{
 			Debug.Log("Error collisionSideLeft is not found!");
  		}
		this.tongueElevator = tongueElevatorObj.gameObject.GetComponent<tongueElevator>();	
	}
	
    // Update is called once per frame
    void Update()
    {
	
    }
	
	void OnCollisionEnter (Collision collision) 
	{
		// Only the two player colliders, matched by object name, trigger the call.
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
		{
			Debug.Log("calling elevator");
			tongueElevator.callMove(elevatorStop);
		}
	}
}
