using UnityEngine;
using System.Collections;

public class TranslateObject : MonoBehaviour {
	
	public float x;
	public float y;

	public float translateSpeed;
	
	public bool move = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(move){
			// Each start moves the object at once. The wait afterwards delays nothing, so the
			// object shifts by (x, y) every frame while move is true.
			StartCoroutine("translateObject");
		}
	}
	
	IEnumerator translateObject() {
		float oldX = transform.position.x;
		float oldY = transform.position.y;
		float oldZ = transform.position.z;
		oldX += x;
		oldY += y;
		transform.position = new Vector3(oldX, oldY, oldZ);
		yield return new WaitForSeconds(translateSpeed);
		
	}

}
