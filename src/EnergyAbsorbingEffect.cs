/*
 * Shows a plant's energy-transfer effect. When the player's absorber (with space held) or the
 * cat's sucking absorber stays in the trigger, the effect turns its renderer on, moves the
 * matching particle object to the x of a position marker and starts the "star" sound. Particle
 * objects are hidden by moving them to x = -2000, not by disabling them. Update hides them when
 * space is up, the cat is not sucking, the player's energy is full or the sibling PlantDead
 * reports dead. The onlyCat flag turns off the player path entirely.
 */
using UnityEngine;

public class EnergyAbsorbingEffect : MonoBehaviour {
	private GameObject player;
	private PlayerController playerStats;
	private GameObject catObj;
	public Cat catScript;
	public GameObject energyAbsorb;
	public GameObject particleEnginePlayer;
	public GameObject particleEngineCat;
	public GameObject particleEnginePosition;
	public EnergyAbsorbDead energyStatus;
	public bool onlyCat;
	private bool playerEnergyFull;
	private bool playerTakingEnergy = false;
	private bool catTakingEnergy = false;
	
	void Start () {
		player = GameObject.Find("Player");
		if (player == null) {
			Debug.Log("ERROR! didn't find player!!!");
		}
		playerStats = player.GetComponent<PlayerController>();
		
		catObj = GameObject.Find("Cat");
		if (catObj == null) {
			Debug.Log("ERROR! didn't find Cat object in scene!!!");
		}	
		catScript = catObj.gameObject.GetComponent<Cat>();
		// All four lookups search under this object's parent, so it must share a parent with
		// PlantDead, EnergyParticlePlayer, EnergyParticleCat and EnergyParticlePosition.
		energyAbsorb = transform.parent.FindChild("PlantDead").gameObject;
		if (energyAbsorb == null) {
			Debug.Log("ERROR! didn't find PlantDead object in scene!!!");
		}
		energyStatus = energyAbsorb.GetComponent<EnergyAbsorbDead>();
		particleEnginePlayer = transform.parent.FindChild("EnergyParticlePlayer").gameObject;
		if (particleEnginePlayer == null) {
			Debug.Log("ERROR! didn't find EnergyParticlePlayer object in scene!!!");
		}
		
		particleEngineCat = transform.parent.FindChild("EnergyParticleCat").gameObject;
		if (particleEngineCat == null) {
			Debug.Log("ERROR! didn't find EnergyParticleCat object in scene!!!");
		}
		particleEnginePosition = transform.parent.FindChild("EnergyParticlePosition").gameObject;
		if (particleEnginePosition == null) {
			Debug.Log("ERROR! didn't find EnergyParticlePosition object in scene!!!");
		}
	}
	
	void Update () {
		if (onlyCat) {
			// Setting x to -2000 is this file's way of hiding a particle object; showing one puts
			// it back at the marker's x.
			particleEnginePlayer.gameObject.transform.SetX(-2000f);
		}
		
		if (!Input.GetKey("space")) {
			particleEnginePlayer.gameObject.transform.SetX(-2000f);
		}
        
		if (!catScript.sucking) {
			particleEngineCat.gameObject.transform.SetX(-2000f);
		}
        
        if (!onlyCat) {
	        // playerEnergyFull is only refreshed here, and OnTriggerStay reads it to decide
	        // whether the player path may show.
	        if (player.GetComponent<PlayerController>().energy >= 1) {
	        	playerEnergyFull = true;
	        } else {
	        	playerEnergyFull = false;
	        }
	        
	        if (playerEnergyFull) {
	        	particleEnginePlayer.gameObject.transform.SetX(-2000f);
	        }
		}
        
        // A dead plant hides the renderer and both particle objects, whatever the trigger state.
        if (energyStatus.isDead) {
        	renderer.enabled = false;
        	particleEnginePlayer.gameObject.transform.SetX(-2000f);
        	
        	particleEngineCat.gameObject.transform.SetX(-2000f);
        }
        
        // The renderer stays on only while OnTriggerStay keeps one of the two taking flags true;
        // the else branches and OnTriggerExit reset them.
        if (!playerTakingEnergy && !catTakingEnergy) {
        	this.renderer.enabled = false;
        }
	}
	
	void OnTriggerStay (Collider other) {
		if (!onlyCat && other.name == "EnergyAbsorbing") {
			// Needs space held, a player below full energy and a plant that is not dead; if any of
			// these fails, the flag is cleared so Update can hide the renderer.
			if (Input.GetKey("space") && !playerEnergyFull && !energyStatus.isDead) {
				playerTakingEnergy = true;
				renderer.enabled = true;
				particleEnginePlayer.gameObject.transform.SetX(particleEnginePosition.gameObject.transform.position.x);
				// The IsPlaying check keeps the clip from restarting on every physics step.
				if (!AudioController.IsPlaying("star")) {
					AudioController.Play("star");
				}
			} else {
				playerTakingEnergy = false;
			}
		} 
		
		if (other.name == "CatEnergyAbsorbing") {
			// The cat path needs the cat below maximum energy, sucking, and the plant not dead.
			if (!catScript.isMaxEnergy && catScript.sucking && !energyStatus.isDead) {
				catTakingEnergy = true;
				renderer.enabled = true;
				particleEngineCat.gameObject.transform.SetX(particleEnginePosition.gameObject.transform.position.x);
				if (!AudioController.IsPlaying("star")) {
					AudioController.Play("star");
				}
			} else {
				catTakingEnergy = false;
			}
		}
		
		
	}
	
	/// <summary>
	/// On exit the matching flag is cleared and the particle object is moved back to -2000.
	/// </summary>
	void OnTriggerExit (Collider other) {
		if (!onlyCat && other.name == "EnergyAbsorbing") {
			playerTakingEnergy = false;
			particleEnginePlayer.gameObject.transform.SetX(-2000f);
		}
		
		if (other.name == "CatEnergyAbsorbing") {
			catTakingEnergy = false;
			particleEngineCat.gameObject.transform.SetX(-2000f);
		}
	}
}
