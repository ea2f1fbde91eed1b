/*
 * Makes this object trail objTarget at an offset, easing x and y toward it in LateUpdate, after
 * Update has moved the target.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour 
{
	public GameObject objTarget;
	private Transform target;
	
	public float smoothTime = 0.3f;
	
	public float xOffset = 1;
	public float yOffset = 1;
	
	private Transform thisTransform;
	private Vector2 velocity;
	
	float tempX;
	float tempY;
	
	
	void Start() 
	{
		thisTransform = transform;
		target = objTarget.transform;
		// Pins z to -0.35, and LateUpdate keeps that z.
		transform.position = new Vector3(transform.position.x, transform.position.y, -0.35f);
	}
	
	void LateUpdate() 
	{
		// Each frame closes a fraction deltaTime * smoothTime of the gap; 0.3 at 60 FPS closes
		// 0.5%.
		tempX = Mathf.Lerp(thisTransform.position.x, target.position.x + xOffset, Time.deltaTime * smoothTime);
		tempY = Mathf.Lerp(thisTransform.position.y, target.position.y + yOffset, Time.deltaTime * smoothTime);
		
		transform.position = new Vector3(tempX, tempY, transform.position.z);
	}
}
