/*
 * Oscillates the object's x scale over time and leaves y and z as they are.
 */
using UnityEngine;
using System.Collections;

public class ScaleAnimation : MonoBehaviour {
	
	Vector3 originalScale;
	Vector3 newScale;
	
	public bool animationOn;
	
	public float speed;
	public float quantity;
	
	public float scale_x;
	public float scale_y;
	public float scale_z;
	
	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
			// PingPong climbs from 0 to the starting x scale and back again: with an x scale of 2,
			// each way takes 2 s.
			transform.localScale = new Vector3(Mathf.PingPong(Time.time, originalScale.x), transform.localScale.y, transform.localScale.z);
	}
	
	IEnumerator waitSeconds(float time) {
		yield return new WaitForSeconds(time);
	}
}
