/*
 * Keeps a ghost sprite in step with the player. It plays the clip named after the player's facing
 * at start and while any key is held, shifts its depth on movement keys, and sets its alpha from
 * the player's energy.
 */
using UnityEngine;

public class GhostTrail : MonoBehaviour 
{
	GameObject player;
	tk2dAnimatedSprite sprite;
	Color c;
	
	public float oppacity = 0.4f;
	public float staticZ = -3.0f;
	float moveZ;
	bool updateZ;
	
	void Start() 
	{
		player = GameObject.Find("Player");
		if (!player)
		{
			Debug.Log("ERROR! didn't find player ghost script!!!");
		}
		
		sprite = GetComponent<tk2dAnimatedSprite>();
		
		// Each direction maps to a clip of the same name. A facing outside these four leaves the
		// sprite's default clip.
		if (player.GetComponent<PlayerController>().facing == Direction.Left)
		{
			sprite.Play("Left");
		}
		if (player.GetComponent<PlayerController>().facing == Direction.Right)
		{
			sprite.Play("Right");
		}
		if (player.GetComponent<PlayerController>().facing == Direction.Up)
		{
			sprite.Play("Up");
		}
		if (player.GetComponent<PlayerController>().facing == Direction.Down)
		{
			sprite.Play("Down");
		}
		moveZ = gameObject.transform.position.z;
	}
	
	void Update() 
	{
		// Up keys bring the ghost to z -3, and down or sideways keys return it to 0. Up and down
		// react only on the press, but left and right react while held, so holding a sideways key
		// keeps z at 0.
		if (Input.GetKeyDown ("w") || Input.GetKeyDown ("up"))
		{
			transform.SetZ(-3);
		}
		
		if (Input.GetKeyDown ("s") || Input.GetKeyDown ("down") || Input.GetKey ("a") || Input.GetKey ("left") || Input.GetKey ("d") || Input.GetKey ("right"))
		{
			transform.SetZ(0);
		}
		
		if (Input.anyKey) 
		{
			if (player.GetComponent<PlayerController>().facing == Direction.Left)
			{
				sprite.Play("Left");
			}
			if (player.GetComponent<PlayerController>().facing == Direction.Right)
			{
				sprite.Play("Right");
			}
			if (player.GetComponent<PlayerController>().facing == Direction.Up)
			{
				sprite.Play("Up");
			}
			if (player.GetComponent<PlayerController>().facing == Direction.Down)
			{
				sprite.Play("Down");
			}
			
			sprite.Resume();
		}
		
		c = sprite.color;
		// Alpha rises as energy falls and is capped at oppacity. Energy 0.8 gives 0.2; energy 0.3
		// gives 0.7, which is capped to 0.4.
		c.a = 1.0f - player.GetComponent<PlayerController>().energy;
		
		if (c.a > oppacity)
		{
			c.a = oppacity;
		}
		
		sprite.color = c;
	}
}
