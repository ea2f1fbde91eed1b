/*
 * Drives the player's absorb sprite from the space key. Pressing shows the sprite, plays "zoomIn"
 * and then "grab_effect" 0.4 s later; releasing plays "zoomOut" and fades out the "suck" sound.
 * Each frame the sprite's alpha follows 1.4 minus the player's energy while space is held, and
 * drops by 0.1 otherwise. Its RGB channels step toward a yellow tint while the player's glowOn
 * flag is set, and back toward white when it is not.
 */
using UnityEngine;
using System.Collections;

public class EnergyAbsorbing : MonoBehaviour {
	private PlayerController player;
	private tk2dAnimatedSprite sprite;
	public bool intro;
	private Color c;
	private Animation anim;
	private bool holdingSpace;
	int energy;
	public float playerEnergy = 1;
	public bool sucking;
	public float tintSpeed = 0.1f;
	
	void Start () {
		GameObject playerObject = GameObject.Find("Player");
		if (playerObject == null) {
			Debug.Log("ERROR! didn't find player in pushable script!!!");
		}
		player = playerObject.GetComponent<PlayerController>();
		sprite = GetComponent<tk2dAnimatedSprite>();
		playerEnergy = player.energy;
		c = sprite.color;
		anim = GetComponent<Animation>();
		// The sprite stays hidden until space is first pressed; nothing in this script hides it
		// again.
		gameObject.renderer.enabled = false;
	}
	
	IEnumerator Wait () {
		print("wait for zoomin to finish");
		yield return new WaitForSeconds(0.4f);
		print("play grab effect");
		anim.Play("grab_effect");
	}
	
	void Update () {
		if (Input.GetKeyDown("space")) {
			gameObject.renderer.enabled = true;
			anim.Play("zoomIn");
			if(!intro) {
				AudioController.Play("suck");
			}
			StartCoroutine(Wait());
		}
		
		if (Input.GetKeyUp("space")) {
			// Stopping the coroutines cancels a pending Wait, so "grab_effect" does not start
			// after a quick release.
			StopAllCoroutines();
			anim.Play("zoomOut");
			AudioController.Stop("suck", 0.2f);
		}
		
		if (Input.GetKey("space")) {
			// Example: player energy 0.6 gives alpha 0.8, and energy 1 gives 0.4, so lower player
			// energy shows a stronger sprite.
			playerEnergy = 1.4f - player.energy;
		} else {
			// The fade stops once the value is at or below 0, so it can end slightly negative, as
			// in 0.05 becoming -0.05.
			if (playerEnergy > 0 ) {
				playerEnergy -= 0.1f;
			}
			
		}
		
		c.a = playerEnergy;
		
		float r = 196.0f / 255.0f;
		float g = 196.0f / 255.0f;
		float b = 57.0f / 255.0f;
		
		// Each channel moves by tintSpeed per frame and is clamped at its target. With 0.1, red
		// goes 1, 0.9, 0.8 and then 0.7, which is clamped to 196/255 (about 0.769), so it arrives
		// in 3 frames.
		if(player.glowOn) {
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
		// The energy counter is an int that rises by one on each physics step while space is held
		// over a "Plant"-tagged collider.
		if (Input.GetKey("space") && other.gameObject.CompareTag("Plant")) {
			Debug.Log("Grabbing energy : "  + energy);
			energy++;
			sucking = true;
		}
	}
}
