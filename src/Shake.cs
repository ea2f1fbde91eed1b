/*
 * Jitters this object and then snaps it back onto the parent's AnimatedSpriteShakePosition child.
 * Setting shake starts one jiggle of size 1 for 0.5 seconds. Each frame adds one random value in
 * [-jiggleAmt, jiggleAmt] to both x and y, so the offsets build up until endJiggle zeroes the
 * amount and restores the position.
 */
using UnityEngine;
using System;
using System.Collections;

public class Shake : MonoBehaviour
{
	float jiggleAmt = 0f;
	public bool shake = false;
	public GameObject originalSpritePosObj;

	Vector3 originalPos;

	void Start(){
		originalSpritePosObj = transform.parent.FindChild("AnimatedSpriteShakePosition").gameObject;
	}

	void Update(){
		if(shake){
			jiggle(1.0f, .5f);
		}
		if (jiggleAmt > 0f) {
						float randomAmt = UnityEngine.Random.value * jiggleAmt * 2f - jiggleAmt;
						Vector3 pos = transform.position;
						pos.x += randomAmt;
						pos.y += randomAmt;
						transform.position = pos;
		}
	}


	public void jiggle(float amt, float duration) {
		shake = false;
						jiggleAmt = amt;
		StartCoroutine (endJiggle( duration));
				}
		

		
		IEnumerator endJiggle( float duration) {
		yield return new WaitForSeconds (duration);
		jiggleAmt = 0f;
		transform.position = originalSpritePosObj.gameObject.transform.position;
		
		}

	}
