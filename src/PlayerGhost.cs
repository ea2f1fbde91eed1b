/*
 * Drives a translucent ghost sprite that mirrors the Player object's facing and fades in as the
 * player's energy falls. Start picks the first clip. Update replays the facing clip while any key
 * is held and sets alpha to 1 − energy, capped at oppacity.
 */
using UnityEngine;

public class PlayerGhost : MonoBehaviour {
	private GameObject player;
	tk2dAnimatedSprite sprite;
	public float oppacity = 0.4f;
	Color c;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		
		if(player == null) {
			Debug.Log("ERROR! didn't find player ghost script!!!");
		}
		
		sprite = GetComponent<tk2dAnimatedSprite>();
		
		if(player.GetComponent<PlayerController>().facing == Direction.Left) {
			sprite.Play ("Left");
		}
		
		if(player.GetComponent<PlayerController>().facing == Direction.Right) {
			sprite.Play ("Right");
		}
		
		if(player.GetComponent<PlayerController>().facing == Direction.Up) {
			sprite.Play ("Up");
		}
		
		if(player.GetComponent<PlayerController>().facing == Direction.Down) {
			sprite.Play ("Down");
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		//check animation
		if(Input.anyKey) {
			if(player.GetComponent<PlayerController>().facing == Direction.Left) {
				sprite.Play ("Left");
			}
			
			if(player.GetComponent<PlayerController>().facing == Direction.Right) {
				sprite.Play ("Right");
			}
			
			if(player.GetComponent<PlayerController>().facing == Direction.Up) {
				sprite.Play ("Up");
			}
			
			if(player.GetComponent<PlayerController>().facing == Direction.Down) {
				sprite.Play ("Down");
			}
			
			sprite.Resume();
		}
		
		//check opacity
		c = sprite.color;
		 // Energy 1 gives alpha 0 (hidden) and 0.7 gives 0.3; 0.5 gives 0.5, which the cap cuts to
		 // 0.4 by default.
		 c.a = 1 - player.GetComponent<PlayerController>().energy;
		
		//cap maximum opacity
		if(c.a > oppacity) {
			c.a = oppacity;
		}
		
		sprite.color = c;
		
	}
}
