/*
 * Plays sound effects while the player's collider touches this object. isPlayerCollision is set by
 * collisions with objects named PlayerPosition or SpeedCollision, and Update reacts only while it
 * is set. Pressing z gives a squeak at a mouse entrance (player not a ghost and facing up) or a
 * secret sound; a monster instead loops a talking slime animation.
 */
using UnityEngine;
using System.Collections;

public class PlaySound : MonoBehaviour {
	
	public bool isMouseEntrance;
	public bool isSecretPhil;
	public bool isMonster;

	public GameObject playerOBJ;
	public PlayerController playerScript;
	public bool isPlayerCollision;

	public GameObject slime;
	private tk2dSprite slimeSprite;
	public bool canCallFrontTV;
	
	
	// Use this for initialization
	void Start ()
	{
		playerOBJ = GameObject.Find ("Player");
		
		if (playerOBJ != null) 
		{
			playerScript = playerOBJ.GetComponent<PlayerController> ();
		}


		if(isMonster)
		{
			slime = GameObject.Find("slime");
			slimeSprite = slime.GetComponent<tk2dSprite>();
			canCallFrontTV = true;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{

		if(isPlayerCollision)
		{
			if(isMouseEntrance == true && Input.GetKeyDown("z") && playerScript.isGhost == false && playerScript.facing == Direction.Up)
			{
				AudioController.Play("mouse_squeak");
			}

			if(isSecretPhil == true && Input.GetKeyDown("z"))
			{
				AudioController.Play("intro_fart");
			}

			if(isMonster && canCallFrontTV)
			{
				StartCoroutine(FrontofTV());
			}
		}
	}


	/// <summary>
	/// Clearing canCallFrontTV first keeps one run going at a time. Each cycle lasts 3 × 0.2 + 0.5
	/// = 1.1 s, so the slime talks again about every 1.1 s while the player stays.
	/// </summary>
	IEnumerator FrontofTV()
	{
		canCallFrontTV = false;

		slimeSprite.SetSpriteTo("1secret_slime2");
		AudioController.Play("monster_talk_01");
		yield return new WaitForSeconds(0.2f);
		slimeSprite.SetSpriteTo("1secret_slime");
		yield return new WaitForSeconds(0.2f);
		slimeSprite.SetSpriteTo("1secret_slime2");
		yield return new WaitForSeconds(0.2f);
		slimeSprite.SetSpriteTo("1secret_slime");
		
		yield return new WaitForSeconds(0.5f);
		
		canCallFrontTV = true;
		yield return null;


	}


	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "PlayerPosition" 
		   || collision.gameObject.name == "SpeedCollision")
		{
			isPlayerCollision = true;
		}
	}
	
	void OnCollisionExit(Collision collision)
	{
		if(collision.gameObject.name == "PlayerPosition"
		   || collision.gameObject.name == "SpeedCollision")
		{
			isPlayerCollision = false;
		}
	}
}
