/*
 * Each frame, z = offset - (1 - y/290)*0.04, capped at offset+0.01.
 */
using UnityEngine;

public class ZindexController : MonoBehaviour {
	
	float zValue;
	public float offset;
	
	void Update () {
		zValue = (1-transform.position.y/290)*.04f;
		
		if (zValue < -.01f){
			zValue = -.01f;
		}
		
		transform.SetZ(-zValue + offset);
	}
}
