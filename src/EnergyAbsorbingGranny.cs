/*
 * Drives the granny's absorb sprite like the cat version, but uses the isEnergyGrabbing flag and
 * the energy value of the sibling "GrannyEnergyManager" object's EnergyAbsorbDeadGranny. "zoomIn",
 * followed 0.4 s later by "grab_effect", plays once when grabbing starts, and "zoomOut" plays once
 * when it stops. While grabbing, the alpha follows 1.4 minus the granny's energy and the RGB tint
 * steps toward yellow; otherwise the alpha drops by 0.1 per frame and the tint steps back toward
 * white. Unlike the player and cat versions, Start does not hide the renderer.
 */
using UnityEngine;
using System.Collections;

public class EnergyAbsorbingGranny : MonoBehaviour {
	private PlayerController player;
	private tk2dAnimatedSprite sprite;
	public GameObject grannyObj;
	public EnergyAbsorbDeadGranny grannyScript;
	private Color c;
	private Animation anim;
	public bool startAnim;
	public bool endAnim;
	public float tintSpeed = 0.1f;
    public float grannyEnergy = 1;
	
	IEnumerator Wait () {
		print("wait for zoomin to finish");
		yield return new WaitForSeconds(0.4f);
		print("play grab effect");
		anim.Play("grab_effect");
	}
	
	void Start () {
		GameObject playerObject = GameObject.Find("Player");
		if (playerObject == null) {
			Debug.Log("ERROR! didn't find player in pushable script!!!");
		}
		player = playerObject.GetComponent<PlayerController>();
		
		// This object must share a parent with a child named "GrannyEnergyManager" that carries
		// EnergyAbsorbDeadGranny.
		grannyObj = transform.parent.FindChild("GrannyEnergyManager").gameObject;
		grannyScript = grannyObj.gameObject.GetComponent<EnergyAbsorbDeadGranny>();
        grannyEnergy = grannyScript.energy;
        
		sprite = GetComponent<tk2dAnimatedSprite>();
		c = sprite.color;
        
		anim = GetComponent<Animation>();
	}
	
	void Update () {
		if (grannyScript.isEnergyGrabbing) {
			gameObject.renderer.enabled = true;
			// The startAnim and endAnim flags limit each zoom animation to one play for each
			// change in the grabbing flag.
			if (!startAnim) {
				startAnim = true;
				endAnim = false;
				
				anim.Play("zoomIn");
				StartCoroutine(Wait());
			}
		}
		
		if (!grannyScript.isEnergyGrabbing && !endAnim) {
			startAnim = false;
			endAnim = true;
			StopAllCoroutines();
			anim.Play("zoomOut");
		}
		
		if (grannyScript.isEnergyGrabbing) {
			// Example: granny energy 0.5 gives alpha 0.9, and as grabbing drains it to 0 the alpha
			// rises to 1.4.
			grannyEnergy = 1.4f - grannyScript.energy;
		} else {
			if (grannyEnergy > 0 ) {
				grannyEnergy -= 0.1f;
			}
			
		}
		
		c.a = grannyEnergy;
		
		float r = 196.0f / 255.0f;
		float g = 196.0f / 255.0f;
		float b = 57.0f / 255.0f;
		
		// With tintSpeed 0.1, each channel reaches its target in 3 frames, for example red going
		// 1, 0.9, 0.8 and then 0.7 clamped to about 0.769.
		if(grannyScript.isEnergyGrabbing) {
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
}
