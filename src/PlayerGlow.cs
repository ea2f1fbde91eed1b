/*
 * Shows a glow sprite over the player whose frame follows the player's facing and which is visible
 * only while glowOn is set. Start picks the frame once, and Update refreshes it while any key is
 * held. Update also switches the renderer on or off every frame.
 */
using UnityEngine;

public class PlayerGlow : MonoBehaviour {
	private GameObject player;
	PlayerController playerStats;
	tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		
		if(player == null) {
			Debug.Log("ERROR! didn't find player ghost script!!!");
		}
		
		playerStats = player.GetComponent<PlayerController>();
		
		sprite = GetComponent<tk2dSprite>();
		
		sprite.GetSpriteIdByName("front_01_glow");
		
		// Up maps to the back frame and Down to the front frame; with any other facing no branch
		// matches and the current sprite stays.
		if(player.GetComponent<PlayerController>().facing == Direction.Left) {
			sprite.spriteId = sprite.GetSpriteIdByName("left_01_glow");
		}
		
		if(player.GetComponent<PlayerController>().facing == Direction.Right) {
			sprite.spriteId = sprite.GetSpriteIdByName("right_01_glow");
		}
		
		if(player.GetComponent<PlayerController>().facing == Direction.Up) {
			sprite.spriteId = sprite.GetSpriteIdByName("back_01_glow");
		}
		
		if(player.GetComponent<PlayerController>().facing == Direction.Down) {
			sprite.spriteId = sprite.GetSpriteIdByName("front_01_glow");
		}
	}
	
	// Update is called once per frame
	void Update () {
		//check animation
		if(Input.anyKey) {
			if(player.GetComponent<PlayerController>().facing == Direction.Left) {
				sprite.spriteId = sprite.GetSpriteIdByName("left_01_glow");
			}
			
			if(player.GetComponent<PlayerController>().facing == Direction.Right) {
				sprite.spriteId = sprite.GetSpriteIdByName("right_01_glow");
			}
			
			if(player.GetComponent<PlayerController>().facing == Direction.Up) {
				sprite.spriteId = sprite.GetSpriteIdByName("back_01_glow");
			}
			
			if(player.GetComponent<PlayerController>().facing == Direction.Down) {
				sprite.spriteId = sprite.GetSpriteIdByName("front_01_glow");
			}
		}
		
		//render if glow is on
		if(playerStats.glowOn == true) {
			// Checked every frame, so other scripts can switch glowOn at any time.
			renderer.enabled = true;
		}
		else renderer.enabled = false;
		

	}
}
