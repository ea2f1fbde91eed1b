/*
 * Plays a one-time cat sequence when one of the player's collision objects first touches this
 * object. The miaow sound plays first, and the tutorial cat's animation starts 0.3 seconds later.
 * One second after that, the real cat is moved into place and the tutorial cat's renderer is
 * hidden. calledSequence is set before the coroutine starts, so later contacts do nothing.
 */
using UnityEngine;
using System.Collections;

public class TutorialCat : MonoBehaviour {

	private GameObject player;
	public GameObject catOBJ;
	public GameObject catTutorial;
	public bool findCat = false;
	public bool findCatFile = false;
	public bool calledSequence = false;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		catOBJ = GameObject.Find("CatFiles");
		catTutorial = GameObject.Find("CatTutorial");
		calledSequence = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void moveRealCat(){
		Debug.Log("moved cat");
		catOBJ = GameObject.Find("CatFiles");
		// With exactly three children, the CatFiles container is moved. Otherwise the object named
		// Cat is moved instead and placed 21 units higher (138.2943 against 117.2943).
		if(catOBJ.transform.childCount == 3){
			catOBJ.transform.SetLocalX(131.4129f);
			catOBJ.transform.SetLocalY(117.2943f);
		}else{
			catOBJ = GameObject.Find("Cat");
			catOBJ.transform.SetLocalX(131.4129f);
			catOBJ.transform.SetLocalY(138.2943f);
		}
	}

	IEnumerator tutorialSequence() {
		AudioController.Play("miaow");
		yield return new WaitForSeconds(0.3f);
		Debug.Log("miaow");
		catTutorial.animation.Play();
		yield return new WaitForSeconds(1f);
		moveRealCat();

		catTutorial.renderer.enabled = false;
		yield return new WaitForSeconds(0.2f);
		yield return null;
	}
	

	//To play sound when collision
	void OnCollisionEnter (Collision collision){
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision"){
		if(!calledSequence){
				calledSequence = true;
				StartCoroutine(tutorialSequence());
			}
		}
	}

}
