using UnityEngine;
using System.Collections;

public class TranslateObject : MonoBehaviour {
	
	public float x;
	public float y;

	public float translateSpeed;
	
	public bool move = false;
	private bool translating;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(move && !translating){
			// Each start moves the object at once; the next waits until translateSpeed seconds
			// have passed, so a translateSpeed of 0 moves it every frame.
			StartCoroutine("translateObject");
		}
	}
	
	IEnumerator translateObject() {
		translating = translateSpeed > 0;
		float oldX = transform.position.x;
		float oldY = transform.position.y;
		float oldZ = transform.position.z;
		oldX += x;
		oldY += y;
		transform.position = new Vector3(oldX, oldY, oldZ);
		yield return new WaitForSeconds(translateSpeed);
		translating = false;
	}

}
