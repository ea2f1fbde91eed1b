/*
 * Holds an energy value, shown as the sprite's alpha, that fills from 0 to 1 while the player or
 * the cat draws through it. With space held and the player not full, the player's EnergyAbsorbing
 * collider moves energy into the PlayerController. The cat's CatEnergyAbsorbing collider instead
 * lowers the CatEnergyManager's energy while the Cat is not at max. Either way this object's
 * energy rises at the same rate, and once it reaches 1 isDead stays set and the transfers stop.
 */
using UnityEngine;

public class EnergyAbsorbDead : MonoBehaviour {
	public GameObject player;
	private PlayerController playerStats;


	private GameObject catObj;
	public Cat catScript;
	
	private GameObject catEnergyManagerObj;
	public CatEnergyManager catEnergyManagerScript;

	private tk2dSprite sprite;
	private Color c;
	public bool isDead;
	public bool isEnergyTransfer;
	/// <summary>
	/// When set, the player branch of OnTriggerStay is skipped and only the cat can draw through
	/// this object.
	/// </summary>
	public bool onlyCat;

	public float spriteAlpha = 1f;

	public float energy;
	public float energyDrainingSpeed = 1f;
	private bool canGrabEnergy;

	public bool playerEnergyFull;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		if(player == null){
			Debug.Log("ERROR! didn't find player!!!");
		}
		
		catObj = GameObject.Find("Cat");
		if(catObj == null){
			Debug.Log("ERROR! didn't find Cat object in scene!!!");
		}
		catScript = catObj.gameObject.GetComponent<Cat>();
		
		catEnergyManagerObj= GameObject.Find("CatEnergyManager");
		if(catEnergyManagerObj == null){
			Debug.Log("ERROR! didn't find Cat energy manager object in scene!!!");
		}
		catEnergyManagerScript = catEnergyManagerObj.gameObject.GetComponent<CatEnergyManager>();
		
		sprite = GetComponent<tk2dSprite>();
		
		
		c = sprite.color;
		c.a = spriteAlpha;
		playerStats = player.GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Uses >= here, so overshooting 1.0 still counts as full.
		if(player.GetComponent<PlayerController>().energy >= 1.0f){
			playerEnergyFull = true;
		} else {
			playerEnergyFull = false;
		}

		c.a = energy;
		sprite.color = c;
		
		if(energy >= 1.0f){
			
			// isDead is never cleared in this class, so once full the object stays spent.
			isDead = true;
		} 

		
	}
	
	
	void OnTriggerStay(Collider other) {
		
		// If it is player
		if (!onlyCat && other.name == "EnergyAbsorbing") 
		{
			if (Input.GetKey ("space") && !playerEnergyFull) { 
				isEnergyTransfer = true;
				// At speed 1 this rises by 1 per second of overlap, so a fresh object is spent
				// after one second, and the player gains the same amount meanwhile.
				energy += 1f * energyDrainingSpeed * Time.deltaTime;
				if (!isDead) {
					playerStats.sucking = true;
				}
				
				if (!isDead) {
					player.GetComponent<PlayerController>().energy += 1f * energyDrainingSpeed * Time.deltaTime;
				}
				if (energy >= 1.0f) {
					energy = 1.0f;
				}
			
				
				playerStats.glowOn = true;
				
			} else {
				playerStats.glowOn = false;
				playerStats.sucking = false;
			}

			// Overrides the glow and sucking set above once this object is spent, so a dead object
			// gives no energy and shows no glow.
			if (isDead) {
				playerStats.glowOn = false;
				playerStats.sucking = false;
			}
			
		}
		
		//If it is the cat
		if (other.name == "CatEnergyAbsorbing") {
			
			if (!catScript.isMaxEnergy) {
				isEnergyTransfer = true;
				energy += 1f * energyDrainingSpeed * Time.deltaTime;
				if (!isDead) {
					catScript.sucking = true;
				}
				
				if (!isDead) {
					// The cat branch subtracts from CatEnergyManager.energy instead of adding to
					// it, so that manager's energy falls as this object's rises.
					catEnergyManagerScript.energy -= 1f * energyDrainingSpeed * Time.deltaTime;
				}
				if (energy >= 1.0f) {
					energy = 1.0f;
				}
				
				
				
			} else {
				catScript.sucking = false;
			}
			if (isDead) {
				catScript.sucking = false;
			}
			

		}
	}
	
	void OnTriggerExit(Collider other) {
		
		if(other.name == "EnergyAbsorbing"){
			
			playerStats.glowOn = false;
			playerStats.sucking = false;
		}
		
		if(other.name == "CatEnergyAbsorbing") {
			
			catScript.sucking = false;
			
			
		}
		
	}
	
	
}
