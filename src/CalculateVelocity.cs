/*
 * Each frame sets speed to the distance moved since the previous frame, in units per frame; the
 * first frame measures from the origin.
 */
using UnityEngine;

public class CalculateVelocity : MonoBehaviour {
	/// <summary>
    /// calculates players speed
	/// </summary>

	public float speed;
    public bool showLog;
	private Vector3 lastPosition = Vector3.zero;
	
	void Update () {
		speed = (transform.position - lastPosition).magnitude;
		lastPosition = transform.position;
        if(showLog == true) { 
            Debug.Log("velocity = " + speed);
        }
	}
}
