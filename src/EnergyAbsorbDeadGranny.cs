/*
 * Tracks an energy value for a granny object that changes while the player's or the cat's absorber
 * collider stays in its trigger. Start finds the player, the cat and the cat energy manager by
 * name. Update derives full and empty flags from the player's energy, and marks the granny dead
 * once its own energy reaches 1. Contact with "EnergyAbsorbing" lowers both this energy and the
 * player's energy; contact with "CatEnergyAbsorbing" raises this energy while lowering the cat
 * manager's. OnTriggerExit clears the flags that OnTriggerStay set.
 */
using UnityEngine;

public class EnergyAbsorbDeadGranny : MonoBehaviour {
	public GameObject player;
	private PlayerController playerStats;
	public bool playerEnergyFull;
	public bool playerEnergyEmpty;
	private GameObject catObj;
	public Cat catScript;
	private GameObject catEnergyManagerObj;
	public CatEnergyManager catEnergyManagerScript;
	public float energy;
	private bool canGrabEnergy;
	public bool isDead;
	public bool isEnergyTransfer;
	public bool isEnergyGrabbing;
	public float energyDrainingSpeed = 1;
	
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
		catEnergyManagerObj = GameObject.Find("CatEnergyManager");
		if (catEnergyManagerObj == null) {
			Debug.Log("ERROR! didn't find Cat energy manager object in scene!!!");
		}	
		catEnergyManagerScript = catEnergyManagerObj.gameObject.GetComponent<CatEnergyManager>();
		
	}
	
	
	void Update () {

		    
        // Full means player energy of 1 or more and empty means 0.5 or less, so a value such as
        // 0.7 leaves both flags false.
        if (player.GetComponent<PlayerController>().energy >= 1) {
			playerEnergyFull = true;
		} else {
			playerEnergyFull = false;
		}

		if (player.GetComponent<PlayerController>().energy <= 0.5f) {
			playerEnergyEmpty = true;
		} else {
			playerEnergyEmpty = false;
		}
        
       
        // The cat branch caps energy at 1, so dead means the granny has been filled to that cap.
        if (energy >= 1) {
			isDead = true;
		} else {
			isDead = false;
		}
	}
	
	void OnTriggerStay (Collider other) {
		if (other.name == "EnergyAbsorbing") {
			playerStats.glowOn = true;
			// Example with energyDrainingSpeed 1 at 60 fps (deltaTime about 0.0167): granny energy
			// drops by about 0.033 and player energy by about 0.0167 per step, so granny energy
			// falls twice as fast.
			if (energy != 0 && !playerEnergyEmpty) {
				isEnergyGrabbing = true;
				energy -= 2 * energyDrainingSpeed * Time.deltaTime;
                if (!isDead) {
                    playerStats.beingSucked = true;
                }
				if (!isDead) {
					player.GetComponent<PlayerController>().energy -= 1 * energyDrainingSpeed * Time.deltaTime;
				}
				
				// The clamp leaves energy at exactly 0, so the energy != 0 test sends the next
				// step to the else branch.
				if (energy <= 0) {
					energy = 0;
				}


				playerStats.glowOn = true;
			} else {
				playerStats.glowOn = false;
                playerStats.beingSucked = false;

				isEnergyGrabbing = false;
			}
			
			// Covers the step on which energy reached 0, switching glow off even though the branch
			// above has just turned it on.
			if (energy <= 0) {
				playerStats.glowOn = false;
				playerStats.beingSucked = false;
				
				isEnergyGrabbing = false;
			}
		}
		
		if (other.name == "CatEnergyAbsorbing") {
			// The transfer runs only while the cat is below its maximum, and then raises granny
			// energy by the amount it takes from the cat manager.
			if (!catScript.isMaxEnergy) {
				isEnergyTransfer = true;
				energy += 1 * energyDrainingSpeed * Time.deltaTime;
				if(!isDead) {
					catScript.sucking = true;
				}
                if (!isDead) {
                   catEnergyManagerScript.energy -= 1 * energyDrainingSpeed * Time.deltaTime;
                }
				

				// Reaching the cap of 1 makes Update set isDead, after which the check below stops
				// the cat's sucking on every stay step.
				if (energy >= 1) {
					energy = 1;
				}
			} else {
				catScript.sucking = false;
				isEnergyTransfer = false;
			}
			
			if (isDead) {
				catScript.sucking = false;
				isEnergyTransfer = false;
			}
		}
	}
	
	void OnTriggerExit(Collider other) {
			if (other.name == "CatEnergyAbsorbing") {
			catScript.sucking = false;
			isEnergyTransfer = false;
		}
		if (other.name == "EnergyAbsorbing") {
			playerStats.glowOn = false;
			isEnergyGrabbing = false;	
			playerStats.beingSucked = false;
		}
	}
}
