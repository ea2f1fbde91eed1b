/*
 * Plays a sitting cat animation that tracks the player's facing each frame. Up and down always use
 * plain sitting clips. Left and right use the plain clip while the player stands still and a
 * head-turned clip while the player moves.
 */
using UnityEngine;

public class CatHead : MonoBehaviour
{
	public tk2dAnimatedSprite catSprite;
	public GameObject catSpritePosition;
	public GameObject playerObj;
	PlayerController playerScript;

	// Use this for initialization
	void Start ()
	{
		catSprite = gameObject.GetComponent<tk2dAnimatedSprite>();
		// Starting pose until Update reads the first facing.
		catSprite.Play("Cat_SittingUp");

		catSpritePosition = GameObject.Find("CatSpritePosition");
		if(catSpritePosition==null)
		{
			Debug.Log("ERROR! didn't find CatSpritePosition !!!");
		}

		playerObj = GameObject.Find("Player");
		if(playerObj==null)
		{
			Debug.Log("ERROR! didn't find player !!!");
		}

		playerScript = playerObj.GetComponent<PlayerController>();
	}

	void Update ()
	{
		if(playerScript.facing == Direction.Up)
		{
			// The AnimPlaying check avoids restarting a clip that is already running, which would
			// reset it to its first frame every frame.
			if(!catSprite.AnimPlaying("Cat_SittingUp")) catSprite.Play("Cat_SittingUp");
		}

		if(playerScript.facing == Direction.Down)
		{
			if(!catSprite.AnimPlaying("Cat_SittingDown")) catSprite.Play("Cat_SittingDown");
		}

		if(playerScript.facing == Direction.Left)
		{
			if(playerScript.notMoving)
			{
				if(!catSprite.AnimPlaying("Cat_SittingLeft")) catSprite.Play("Cat_SittingLeft");
			}
			else
			{
				if(!catSprite.AnimPlaying("Cat_SittingHeadLeft")) catSprite.Play("Cat_SittingHeadLeft");
			}
		}

		if(playerScript.facing == Direction.Right)
		{
			if(playerScript.notMoving)
			{
				if(!catSprite.AnimPlaying("Cat_SittingRight")) catSprite.Play("Cat_SittingRight");
			}
			else
			{
				if(!catSprite.AnimPlaying("Cat_SittingHeadRight")) catSprite.Play("Cat_SittingHeadRight");
			}
		}
	}
}
