/*
 * Toggles a cat-side absorb effect made of this renderer and a particle object that is switched
 * with SetActive. It turns on while the player's "EnergyAbsorbing" collider touches the trigger
 * with space held and player energy below 1, playing "star" unless the cat is a ghost. Update
 * turns the particles off when space is up or the player is not sucking. It hides everything once
 * the energyAbsorb object's CatEnergyManager reaches energy 1, and hides the renderer when neither
 * the player nor the cat is sucking.
 */
using UnityEngine;

public class EnergyAbsorbingEffectCat : MonoBehaviour {
	private GameObject player;
	private PlayerController playerStats;
	public GameObject energyAbsorb;
	public GameObject particleEngine;
	private GameObject catObj;
	private Cat catScript;
	private bool playerEnergyFull;
	
	void Start () {
		player = GameObject.Find("Player");
		if (player == null) {
			Debug.Log("ERROR! didn't find player!!!");
		}
		playerStats = player.GetComponent<PlayerController>();
		catObj = GameObject.Find("Cat");
		if (catObj == null) {
			Debug.Log("ERROR! didn't find cat!!!");
		}
		catScript = catObj.gameObject.GetComponent<Cat>();
	}
	
	void Update () {
		if (!Input.GetKey("space")) {
			particleEngine.gameObject.SetActive(false);
		}
		
		// The particles need both space and the player's sucking flag, so holding space alone does
		// not keep them on.
		if (Input.GetKey("space") && !player.GetComponent<PlayerController>().sucking) {
			particleEngine.gameObject.SetActive(false);
		}
		
		if (player.GetComponent<PlayerController>().energy >= 1) {
			playerEnergyFull = true;
		} else {
			playerEnergyFull = false;
		}
		
		// Because of the else-if, the cat's sucking cannot turn the renderer back on once the
		// manager's energy is 1 or more.
		if (energyAbsorb.GetComponent<CatEnergyManager>().energy >= 1) {
			renderer.enabled = false;
			particleEngine.gameObject.SetActive(false);
		} else if (catScript.sucking) {
			renderer.enabled = true;
		}
		
		if (!player.GetComponent<PlayerController>().sucking && !catScript.sucking) {
			renderer.enabled = false;
		}

	}
	
	void OnTriggerEnter (Collider other) {
		// OnTriggerEnter handles the first contact step, and OnTriggerStay repeats the same check
		// while the contact lasts.
		if (other.name == "EnergyAbsorbing" && Input.GetKey("space") && playerEnergyFull == false) {
			renderer.enabled = true;
			particleEngine.gameObject.SetActive(true);
			if (!catScript.isGhost ) {
				if (!AudioController.IsPlaying("star")) {
					AudioController.Play("star");
				}
			}
		} 
	}
	
	void OnTriggerStay (Collider other) {
		if (other.name == "EnergyAbsorbing") {
			if (Input.GetKey("space") && playerEnergyFull == false) {
				renderer.enabled = true;
				particleEngine.gameObject.SetActive(true);
				if (!catScript.isGhost ) {
					if (!AudioController.IsPlaying("star")) {
						AudioController.Play("star");
					}
				}
			}
			
			// Checked after the block above, so a full player hides the effect even while space is
			// held.
			if(player.GetComponent<PlayerController>().energy >= 1) {
				renderer.enabled = false;
				particleEngine.gameObject.SetActive(false);
			}
		} 
	}
	
	void OnTriggerExit (Collider other) {
		// The effect is left on at exit while the cat is still sucking; Update later hides it when
		// neither of them sucks.
		if (other.name == "EnergyAbsorbing" && !catScript.sucking) {
			renderer.enabled = false;
			particleEngine.gameObject.SetActive(false);
		}
	}
}
