using UnityEngine;

public class LookAtObjectPlayer : MonoBehaviour {

	public GameObject objToLookAt;

	private float z;

	private Vector3 point;

	// Use this for initialization
	void Start () {

		// Targets its own object, so it looks at a point in its own x and y.
		objToLookAt = gameObject;

	}
	
	// Update is called once per frame
	void Update () {

		point = objToLookAt.gameObject.transform.position;
		point.z = 0;
		//sets the z value of the point to 0
		transform.LookAt( new Vector3( point.x, point.y, z ) );

	}
}
