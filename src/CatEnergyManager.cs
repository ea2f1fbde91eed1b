/*
 * Tracks an energy value from 0 to 1 that the player draws from this object while the player's
 * absorbing collider overlaps it and space is held, and copies that value into the sprite's alpha
 * every frame. OnTriggerStay raises this energy at twice the rate the PlayerController's energy
 * rises, and Update then derives isDead and isMaxEnergy from it, so both flags trail a change by
 * one frame.
 */
using UnityEngine;

public class CatEnergyManager : MonoBehaviour {

	private GameObject player;
	private PlayerController playerStats;

	
	private tk2dSprite sprite;
	/// <summary>
	/// Working copy of the sprite colour; only its alpha changes, taken from energy, before being
	/// written back each frame.
	/// </summary>
	private Color c;
	public bool isDead;
	public bool isMaxEnergy;
	public bool isGhost;
	public float spriteAlpha = 1f;
	public float energy;
	public float energyDrainingSpeed = 1f;
	private bool canGrabEnergy;

	private bool playerEnergyFull;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		if(player == null){
			Debug.Log("ERROR! didn't find player!!!");
		}
		sprite = GetComponent<tk2dSprite>();

	
		c = sprite.color;
		c.a = spriteAlpha;
		playerStats = player.GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(player.GetComponent<PlayerController>().energy >= 1.0f){
			playerEnergyFull = true;
		} else {
			playerEnergyFull = false;
		}
		c.a = energy;
		sprite.color = c;
	
		if(energy >= 1.0f){
		
			isDead = true;
		} else {
			isDead = false;
			
		}

		// Runs after the alpha write, so a ghost's forced full energy shows from the next frame.
		if(isGhost){
			energy = 1.0f;
		}



		if (energy <= 0.0f) {
			isMaxEnergy = true;
			energy = 0.0f;
		} else {
			isMaxEnergy = false;
			
		}

	}


	void OnTriggerStay(Collider other) {
		if (other.name == "EnergyAbsorbing") 
		{
			if (Input.GetKey ("space") && !playerEnergyFull) { 
				// At speed 1 and 60 frames per second this adds about 0.033 a frame and reaches 1
				// from 0 in half a second, while the player gains half that amount.
				energy += 2.0f * energyDrainingSpeed * Time.deltaTime;
				if (!isDead) {
					playerStats.sucking = true;
				}
			
				if (!isDead) {
					player.GetComponent<PlayerController>().energy += 1.0f * energyDrainingSpeed * Time.deltaTime;
				}
				if (energy >= 1.0f) {
					energy = 1.0f;
				}
				if (energy <= 0f) {
					energy = 0.0f;
				}

					
				playerStats.glowOn = true;

			} else {
				playerStats.glowOn = false;
				playerStats.sucking = false;
			}
		}


		if (other.name == "EnergyAbsorbing" && isDead) {
			playerStats.glowOn = false;
			playerStats.sucking = false;
		}
	}

	void OnTriggerExit(Collider other) {
		
		if(other.name == "EnergyAbsorbing"){
		
			playerStats.glowOn = false;
		}

		if(other.name == "EnergyAbsorbing" && isDead){

			playerStats.glowOn = false;
		}

		playerStats.sucking = false;

	}


}
