/*
 * Drives the cat's absorb sprite in the same way as the player version, but the cat's sucking flag
 * replaces the space key and the cat's spriteAlpha replaces the player's energy. The startAnim and
 * endAnim flags let "zoomIn" and "zoomOut" play once for each change of the sucking flag, instead
 * of on every frame. The RGB tint steps toward yellow while the cat sucks and back toward white
 * otherwise.
 */
using UnityEngine;
using System.Collections;

public class EnergyAbsorbingCat : MonoBehaviour {
	private PlayerController player;
	private tk2dAnimatedSprite sprite;
	private GameObject catObj;
	public Cat catScript;
	private Color c;
	private Animation anim;
	public bool startAnim;
	public bool endAnim;
	private bool holdingSpace;
	int energy;
	public float catEnergy = 1;
	public bool sucking;
	public float tintSpeed = 0.1f;
	
	void Start () {
		GameObject playerObject = GameObject.Find("Player");
		if (playerObject == null) {
			Debug.Log("ERROR! didn't find player in pushable script!!!");
		}
		player = playerObject.GetComponent<PlayerController>();
		sprite = GetComponent<tk2dAnimatedSprite>();
		catObj = GameObject.Find("Cat");
		if (catObj == null) {
			Debug.Log("ERROR! didn't find Cat object in scene!!!");
		}	
		catScript = catObj.gameObject.GetComponent<Cat>();
		catEnergy = catScript.spriteAlpha;
		c = sprite.color;
		anim = GetComponent<Animation>();
		// The sprite is hidden at start and only shown once the cat starts sucking.
		gameObject.renderer.enabled = false;
	}
	
	IEnumerator Wait () {
		print("wait for zoomin to finish");
		yield return new WaitForSeconds(0.4f);
		print("play grab effect");
		anim.Play("grab_effect");
	}
	
	void Update () {
		if (catScript.sucking) {
			gameObject.renderer.enabled = true;
			// startAnim marks that the zoom-in for the current sucking stretch has already
			// started; it is reset only by the zoom-out block below.
			if (!startAnim) {
				startAnim = true;
				endAnim = false;
				
				anim.Play("zoomIn");
				StartCoroutine(Wait());
			}
		}
		
		// endAnim starts false, so on the first frame without sucking "zoomOut" plays once even if
		// "zoomIn" never did.
		if (!catScript.sucking && !endAnim) {
			startAnim = false;
			endAnim = true;
			StopAllCoroutines();
			anim.Play("zoomOut");
		}
		
		if (catScript.sucking) {
			// Example: a cat spriteAlpha of 0.3 gives alpha 1.1, and 1 gives 0.4.
			catEnergy = 1.4f - catScript.spriteAlpha;
		} else {
			if (catEnergy > 0 ) {
				catEnergy -= 0.1f;
			}
			
		}
		
		c.a = catEnergy;
		
		float r = 196.0f / 255.0f;
		float g = 196.0f / 255.0f;
		float b = 57.0f / 255.0f;
		
		// Uses the same stepping and clamping as the player version: with tintSpeed 0.1, a channel
		// at 1 reaches the target of about 0.769 in 3 frames.
		if(catScript.sucking) {
			if(c.r != r) {
				c.r -= tintSpeed;
			}
			
			if(c.r <= r) {
				c.r = r;
			}
			
			if(c.g != g) {
				c.g -= tintSpeed;
			}
			
			if(c.g <= g) {
				c.g = g;
			}
			
			if(c.b != b) {
				c.b -= tintSpeed;
			}
			
			if(c.b <= b) {
				c.b = b;
			}
		} else {
			if(c.r != 1f) {
				c.r += tintSpeed;
			}
			
			if(c.r >= 1f) {
				c.r = 1f;
			}
			
			if(c.g != 1f) {
				c.g += tintSpeed;
			}
			
			if(c.g >= 1f) {
				c.g = 1f;
			}
			
			if(c.b != 1f) {
				c.b += tintSpeed;
			}
			
			if(c.b >= 1f) {
				c.b = 1f;
			}
		}
		
		sprite.color = c;
	}
	
	void OnTriggerEnter (Collider other) {
		if (holdingSpace && other.gameObject.CompareTag("Plant")) {
			Debug.Log("Something enter here! The name is: "  + other.name);
		}
	}
	
	void OnTriggerStay (Collider other) {
		// The int counter rises once per physics step while the cat sucks over a "Plant"-tagged
		// collider.
		if (catScript.sucking && other.gameObject.CompareTag("Plant")) {
			Debug.Log("Grabbing energy : "  + energy);
			energy++;
			sucking = true;
		}
	}
}
