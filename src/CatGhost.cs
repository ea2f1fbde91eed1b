/*
 * Shows a ghost overlay of the cat whose pose follows the cat sprite's current clip and whose
 * opacity rises as the cat fades. Walking, standing and running clips all map to one standing pose
 * per direction, and sitting clips map to sitting poses. Because the cat's alpha never drops below
 * 0.5, the ghost alpha starts at most 0.5 and is capped further by oppacityLimit.
 */
using UnityEngine;

public class CatGhost : MonoBehaviour
{
	public GameObject catObj;
	public tk2dAnimatedSprite catSprite;
	public tk2dAnimatedSprite ghostSprite;

	Color c;
	public Cat cat;
	public float spriteAlpha = 1f;

	/// <summary>
	/// Upper bound on the ghost alpha computed in Update.
	/// </summary>
	public float oppacityLimit;

	// Use this for initialization
	void Start ()
	{
		catObj = GameObject.Find("CatSprite");
		if(catObj==null)
		{
			Debug.Log("ERROR! didn't find cat sprite obj !!!");
		}
		catSprite = catObj.GetComponent<tk2dAnimatedSprite>();

		// catObj is reused: after the sprite lookup it now holds the Cat object itself.
		catObj = GameObject.Find("Cat");
		if(catObj==null)
		{
			Debug.Log("ERROR! didn't find cat obj !!!");
		}
		cat = catObj.GetComponent<Cat>();

		ghostSprite = gameObject.GetComponent<tk2dAnimatedSprite>();

		c = ghostSprite.color;
		spriteAlpha = 1f;
		c.a = spriteAlpha;
	}
	
	// Update is called once per frame
	void Update ()
	{
		checkAnim();

		// Complement of the cat's alpha. For example, a cat alpha of 0.8 gives 0.2, and the floor
		// of 0.5 gives 0.5 before the cap.
		c.a = 1-cat.spriteAlpha;

		if(c.a > oppacityLimit)
		{
			c.a = oppacityLimit;
		}

		ghostSprite.color = c;
	}

	/// <summary>
	/// Every check runs, so if several cat clips could match, the last matching branch decides the
	/// pose.
	/// </summary>
	void checkAnim()
	{
	
		if(catSprite.AnimPlaying("Cat_WalkingUp") || catSprite.AnimPlaying("Cat_StandingUp") || catSprite.AnimPlaying("Cat_RunningUp"))
		{
			if(!ghostSprite.AnimPlaying("Standing_Up")) ghostSprite.Play("Standing_Up");
		}
		
		if(catSprite.AnimPlaying("Cat_WalkingDown") || catSprite.AnimPlaying("Cat_StandingDown") || catSprite.AnimPlaying("Cat_RunningDown"))
		{
			if(!ghostSprite.AnimPlaying("Standing_Down")) ghostSprite.Play("Standing_Down");
		}
		
		if(catSprite.AnimPlaying("Cat_WalkingLeft") || catSprite.AnimPlaying("Cat_StandingLeft") || catSprite.AnimPlaying("Cat_RunningLeft"))
		{
			if(!ghostSprite.AnimPlaying("Standing_Left")) ghostSprite.Play("Standing_Left");
		}
		
		if(catSprite.AnimPlaying("Cat_WalkingRight") || catSprite.AnimPlaying("Cat_StandingRight") || catSprite.AnimPlaying("Cat_RunningRight"))
		{
			if(!ghostSprite.AnimPlaying("Standing_Right")) ghostSprite.Play("Standing_Right");
		}	
		
		if(catSprite.AnimPlaying("Cat_SittingUp"))
		{
			if(!ghostSprite.AnimPlaying("Sitting_Up")) ghostSprite.Play("Sitting_Up");
		}
		
		if(catSprite.AnimPlaying("Cat_SittingDown"))
		{
			if(!ghostSprite.AnimPlaying("Sitting_Down")) ghostSprite.Play("Sitting_Down");
		}
		
		if(catSprite.AnimPlaying("Cat_SittingLeft"))
		{
			if(!ghostSprite.AnimPlaying("Sitting_Left")) ghostSprite.Play("Sitting_Left");
		}
		
		if(catSprite.AnimPlaying("Cat_SittingRight"))
		{
			if(!ghostSprite.AnimPlaying("Sitting_Right")) ghostSprite.Play("Sitting_Right");
		}
	}
}
