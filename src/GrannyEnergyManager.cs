/*
 * Copies the energy of the EnergyAbsorbDeadGranny on the same object into its sprite's alpha every
 * frame, and derives isDead (energy at or above 1) and isMaxEnergy (energy at or below 0) from it.
 * The isGhost flag forces energy to 1 after the alpha and isDead have been set.
 */
using UnityEngine;

public class GrannyEnergyManager : MonoBehaviour {
	private GameObject player;
	private PlayerController playerStats;
	private GameObject cat;
	private PlayerController catStats;
	private tk2dSprite sprite;
	
	private Color c;
	public bool isDead;
	public bool isMaxEnergy;
	public bool isGhost;
	private EnergyAbsorbDeadGranny grannyEnergy;
	private bool playerEnergyFull;
	public float spriteAlpha = 1;
	public float energyDrainingSpeed = 1;
	public float energy;
	private bool canGrabEnergy;
	
	void Start () {
		player = GameObject.Find("Player");
		if (player == null) {
			Debug.Log("ERROR! didn't find player!!!");
		}

		sprite = GetComponent<tk2dSprite>();
		c = sprite.color;
		c.a = spriteAlpha;
		
		playerStats = player.GetComponent<PlayerController>();
		grannyEnergy = gameObject.GetComponent<EnergyAbsorbDeadGranny>();
		
	}
	
	void Update () {
		
        // The copy is taken fresh each frame, so the changes made below last only until the next
        // Update.
        energy = grannyEnergy.energy;
        
        if (player.GetComponent<PlayerController>().energy == 1) {
			playerEnergyFull = true;
		} else {
			playerEnergyFull = false;
		}
		
        
        c.a = energy;
        
        sprite.color = c;
		if (energy >= 1) {
			isDead = true;
		} else {
			isDead = false;
		}
		
		// Example with isGhost and a copied energy of 0.2: the alpha is 0.2 and isDead is false,
		// then energy becomes 1, so isMaxEnergy is false.
		if (isGhost) {
			energy = 1;
		}
		
		
		// Energy at or below 0 counts as max energy here, and is clamped to 0.
		if (energy <= 0) {
			isMaxEnergy = true;
			energy = 0;
		} else {
			isMaxEnergy = false;
		}
	}
}
