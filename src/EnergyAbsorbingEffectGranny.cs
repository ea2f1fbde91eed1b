/*
 * Shows the visual and sound effects of the granny energy exchange. It is driven mostly by the
 * flags on the EnergyAbsorbDeadGranny component of the sibling "GrannyEnergyManager" object.
 * Update moves the cat particle object to its marker while isEnergyTransfer is set. OnTriggerStay
 * moves the player particle object, found under the scene's "EnergyAbsorbeSystem" object, to its
 * own marker while isEnergyGrabbing is set and the player's absorber touches the trigger. Holding
 * space during that contact plays "annoyed" and shakes the granny sprite, at most once per 1.4 s.
 * Particles are hidden by moving them to x = -2000.
 */
using UnityEngine;
using System.Collections;

public class EnergyAbsorbingEffectGranny : MonoBehaviour {
	private GameObject player;
	private PlayerController playerStats;
	private GameObject catObj;
	public Cat catScript;	

	public GameObject particleEngineCat;
	public GameObject particleEnginePosition;
	
	public GameObject particleEnginePlayer;
	public GameObject particleEnginePlayerPosition;
	
	public EnergyAbsorbDeadGranny grannyEnergy;
	public GameObject playerEnginFolder;
	
	public bool contactWithPlayer;
	
	public LookAtObjectPlayer playerLookAt;
	
	public Shake grannyShake;
	
	public AudioClip annoyedSound;
	public bool playedAnnoyedSound;
	
	public bool catTakingEnergy;
	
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

		particleEngineCat = transform.parent.FindChild("EnergyParticleCat").gameObject;
		if (particleEngineCat == null) {
			Debug.Log("ERROR! didn't find EnergyParticleCat object in scene!!!");
		}
        
        // The hierarchy is assumed to be: this object's parent is the granny, and the granny's
        // parent holds an "AnimatedSprite" child that carries Shake.
        GameObject granny = gameObject.transform.parent.gameObject;
        GameObject grannySpriteObj = granny.transform.parent.FindChild("AnimatedSprite").gameObject;
        grannyShake = grannySpriteObj.gameObject.GetComponent<Shake>();
        
        playerEnginFolder = GameObject.Find("EnergyAbsorbeSystem");
        
		// The player particle and its position marker are looked up under the global
		// "EnergyAbsorbeSystem" object, while the cat particle and its marker are looked up under
		// this object's parent.
		particleEnginePlayer = playerEnginFolder.gameObject.transform.Find("EnergyParticleGranny").gameObject;
		if (particleEnginePlayer == null) {
			Debug.Log("ERROR! didn't find EnergyParticleGranny object in scene!!!");
		}
        particleEnginePlayerPosition = playerEnginFolder.gameObject.transform.Find("EnergyParticlePosition").gameObject;
        if (particleEnginePlayerPosition == null) {
            Debug.Log("ERROR! didn't find EnergyParticlePosition object in scene!!!");
        }

		particleEnginePosition = transform.parent.FindChild("EnergyParticlePosition").gameObject;
		if (particleEnginePosition == null) {
			Debug.Log("ERROR! didn't find EnergyParticlePosition object in scene!!!");
		}
        
        GameObject grannyEnergyManager = transform.parent.FindChild("GrannyEnergyManager").gameObject;
        if (grannyEnergyManager == null) {
            Debug.Log("ERROR! didn't find GrannyEnergyManager object in scene!!!");
        }
        grannyEnergy = grannyEnergyManager.gameObject.GetComponent<EnergyAbsorbDeadGranny>();
		
		// The player particle starts parked at -2000, so it stays out of view until grabbing
		// begins.
		particleEnginePlayer.gameObject.transform.SetX(-2000f);
        
        // The LookAtObjectPlayer is taken from an object found by name across the whole scene, not
        // from particleEnginePlayer.
        GameObject energyParticleGranny = GameObject.Find("EnergyParticleGranny");
        playerLookAt = energyParticleGranny.gameObject.GetComponent<LookAtObjectPlayer>();
        
        playedAnnoyedSound = false;
	}
	
	void Update () {
        // The cat particle follows isEnergyTransfer every frame, showing at the marker's x while
        // the transfer is on and parked at -2000 otherwise.
        if (grannyEnergy.isEnergyTransfer) {
            renderer.enabled = true;
            particleEngineCat.gameObject.transform.SetX(particleEnginePosition.gameObject.transform.position.x);
            if (!AudioController.IsPlaying("star")) {
				AudioController.Play("star");
			}
        } else {
        	particleEngineCat.gameObject.transform.SetX(-2000f);
        }
        
        // The renderer is hidden only when neither the transfer flag nor the grabbing flag is set;
        // OnTriggerStay can turn it on again while a flag holds.
        if (!grannyEnergy.isEnergyTransfer && !grannyEnergy.isEnergyGrabbing) {
        	renderer.enabled = false;
        }
	}
	
	void OnTriggerStay (Collider other) {
		if (other.name == "EnergyAbsorbing") {
            contactWithPlayer = true;
			if (grannyEnergy.isEnergyGrabbing) {
				renderer.enabled = true;
                particleEnginePlayer.gameObject.transform.SetX(particleEnginePlayerPosition.gameObject.transform.position.x);
                
                // While grabbing, the particle's look target is set to this object on every stay
                // step.
                playerLookAt.objToLookAt = gameObject;
                if (!AudioController.IsPlaying("star")) {
					AudioController.Play("star");
				}
			} else {
				particleEnginePlayer.gameObject.transform.SetX(-2000f);
			}
			// playedAnnoyedSound blocks repeats until resetSound clears it 1.4 s later, so holding
			// space replays "annoyed" and restarts the shake about every 1.4 s.
			if (Input.GetKey("space") && !playedAnnoyedSound) {
				AudioController.Play("annoyed");
				playedAnnoyedSound = true;
				StartCoroutine(resetSound());
				grannyShake.shake = true;
			}
		} 
		
		if (other.name == "CatEnergyAbsorbing") {
			// The cat path here checks the cat's own maximum and sucking flags, not the granny's
			// dead state.
			if (!catScript.isMaxEnergy && catScript.sucking) {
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
	/// Clears the sound latch after 1.4 s, which allows the next "annoyed" play.
	/// </summary>
	IEnumerator resetSound () {
		print("wait to finish");
		yield return new WaitForSeconds(1.4f);
		playedAnnoyedSound = false;
	}
	/// <summary>
	/// On exit, contact is cleared and the matching particle object is parked at -2000.
	/// </summary>
	void OnTriggerExit (Collider other) {
		if (other.name == "EnergyAbsorbing") {
            contactWithPlayer = false;
			particleEnginePlayer.gameObject.transform.SetX(-2000f);
		}
		
		if (other.name == "CatEnergyAbsorbing") {
			catTakingEnergy = false;
			particleEngineCat.gameObject.transform.SetX(-2000f);
		}
	}
}
