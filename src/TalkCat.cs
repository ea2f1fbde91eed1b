/*
 * Lets the player pet the cat: touching this object with a player collider plays a miaow and
 * enables petting, and leaving disables it. While enabled, each Z press plays a purr and shows the
 * cat_heart renderer for two seconds through ShowHeart.
 */
using UnityEngine;
using System.Collections;

public class TalkCat : MonoBehaviour {

	public PlayerController player;
	public GameObject playerObj;
	public GameObject introManagerObj;

	public GameObject catHeartObj;

	public bool catTrigger;

	public bool canPet;

	// Use this for initialization
	void Start () {
		GameObject findPlayer = GameObject.Find("Player");
		if(findPlayer == null){
			Debug.Log("ERROR! didn't find playerTrail!!!");
		}
		player = findPlayer.gameObject.GetComponent<PlayerController>();
		catHeartObj = GameObject.Find("cat_heart");
	}
	
	// Update is called once per frame
	void Update () {

		if(canPet){

			if(Input.GetKeyDown("z")){
				AudioController.Play("purr");
				// Each Z press starts the heart's 2 seconds afresh.
				StopAllCoroutines();
				StartCoroutine(ShowHeart());
			}

		} 


	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.name=="PlayerPosition" || collision.gameObject.name=="SpeedCollision"){
			AudioController.Play("miaow");
			canPet = true;
		} 
		
	}

	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.name=="PlayerPosition" || collision.gameObject.name=="SpeedCollision"){
			canPet = false;
		} 

		
	}

	IEnumerator ShowHeart(){
		catHeartObj.renderer.enabled = true;
		yield return new WaitForSeconds(2.0f);
		// If StopAllCoroutines cancels this during the wait, this hide step never runs; the newly
		// started ShowHeart shows the heart again and hides it two seconds later.
		catHeartObj.renderer.enabled = false;
		yield return null;
	}
}
