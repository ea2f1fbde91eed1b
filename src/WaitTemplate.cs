/*
 * Starts a coroutine on Start that logs a message, then waits 0.4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaitTemplate : MonoBehaviour {
	void Start () {
		StartCoroutine(Wait());
	}
	
	IEnumerator Wait(){
		print("wait to finish");
		yield return new WaitForSeconds(.4f);
	}
}
