using UnityEngine;

/// <summary>
/// No behaviour; the floor mask is moved by tongueCollisionSides.
/// </summary>
public class floorElevatorMask : MonoBehaviour 
{
    // Use this for initialization
    void Start () 
	{
	
	}
	
    // Update is called once per frame
    void Update (){}
}
