/*
 * Tracks whether the player's collider, named PlayerPosition or SpeedCollision, is touching this
 * object, and exposes the result as playerOn for other code.
 */
using UnityEngine;

public class tongueElevatorTip : MonoBehaviour {

	public bool playerOn;

	void Start () {

	}
	
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
        {
            playerOn = true;
        }
    }

    /// <summary>
    /// Setting the flag again on every physics step keeps it true during contact, even if other
    /// code clears the public field.
    /// </summary>
    void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
        {
            playerOn = true;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
        {
            playerOn = false;
        }
    }
}
