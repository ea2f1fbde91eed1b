/*
 * Plays the music and voice cues of the secret-room area, and the inspector flags pick each
 * instance's role. At start, a secret room plays the hideout track and then a voice line one
 * second later. A second visit keeps the alley track going and runs a timed sequence that ends by
 * moving the Cat. When one of the player's collision objects touches it, an entrance stops the
 * alley track and an exit stops the hideout track.
 */
using UnityEngine;
using System.Collections;

public class SecretRoom : MonoBehaviour {
	public bool isSecretEntrance = false;
	public bool isSecretRoom = false;
	public bool isSecretExit = false;
	public bool isLevel8SecondTime = false;
	public GameObject cat;

	// Use this for initialization
	void Start () {
		if(isSecretRoom){
			AudioController.Play("Secret_Hideout");
			StartCoroutine(Hey());
		}
		if(isLevel8SecondTime){
			if(!AudioController.IsPlaying("Vegetable Glimpse Alley")){
				AudioController.Play("Vegetable Glimpse Alley", 1f, 0f, 0f);
			}
			// GameObject.Find returns null when no active object named Cat exists, and
			// HelpWithThat moves whatever this holds two seconds later.
			cat = GameObject.Find("Cat");
			StartCoroutine(HelpWithThat());
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//To play sound when collision
	void OnCollisionStay (Collision collision){
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision"){
			if(isSecretEntrance){
				Debug.Log("collision with player");
				Debug.Log(collision.gameObject.name);
				AudioController.Stop("Vegetable Glimpse Alley", 1f);
				// Deactivating the entrance stops further OnCollisionStay calls, so the stop runs
				// only once.
				gameObject.SetActive(false);
			}
			if(isSecretExit){
				Debug.Log("collision with player");
				Debug.Log(collision.gameObject.name);
				AudioController.Stop("Secret_Hideout", 0.5f);
			}
		}
	}
	
	IEnumerator Hey() {
		yield return new WaitForSeconds(1f);
		AudioController.Play("comment_hey_im_phil");
		yield return null;
	}
	
	IEnumerator HelpWithThat() {
		yield return new WaitForSeconds(0.2f);
		AudioController.Play("comment_thanks_for_visiting");
		yield return new WaitForSeconds(1.2f);
		AudioController.Play("comment_help_with_that");
		yield return new WaitForSeconds(2f);
		cat.transform.SetX(229.08f);
		cat.transform.SetY(165.53f);
		yield return null;
	}
}
