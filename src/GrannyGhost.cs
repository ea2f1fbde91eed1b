/*
 * Mirrors the granny's facing on a ghost sprite and makes the ghost visible as she fades. It finds
 * the Granny object two levels up the hierarchy. Each frame it copies her standing direction into
 * an Up, Down, Left or Right clip. Its alpha is the inverse of Granny.spriteAlpha, capped at
 * oppacityLimit.
 */
using UnityEngine;

public class GrannyGhost : MonoBehaviour 
{
	public GameObject grannyObj;
	public GameObject grannyObjSprite;
	public tk2dAnimatedSprite grannySprite;
	public tk2dAnimatedSprite ghostSprite;
	
	Color c;
	
	public float spriteAlpha = 1;
	public float oppacityLimit;
	
	public Granny granny;
	
	void Start()
	{
		// Needs this object to sit two levels below a transform that has a child named Granny.
		grannyObj = transform.parent.parent.FindChild("Granny").gameObject;
		if (!grannyObj)
		{
			Debug.Log("ERROR! didn't find granny obj !!!");
		}
		
		grannyObjSprite = grannyObj.transform.FindChild("AnimatedSprite").gameObject;
		if (!grannyObjSprite)
		{
			Debug.Log("ERROR! didn't find AnimatedSprite !!!");
		}
		grannySprite = grannyObjSprite.GetComponent<tk2dAnimatedSprite>();
		
		//get this sprite
		ghostSprite = GetComponent<tk2dAnimatedSprite>();
		ghostSprite.Play("Up");
		
		c = ghostSprite.color;
		spriteAlpha = 1;
		c.a = spriteAlpha;
		
		granny = grannyObj.GetComponent<Granny>();
	}

	void Update ()
	{
		checkAnim();

		// Granny keeps spriteAlpha at 0.5 or more, so this alpha stays at most 0.5 before the cap.
		// For example, spriteAlpha 0.5 with a limit of 0.3 gives 0.3.
		c.a = 1.0f - granny.spriteAlpha;
		if (c.a > oppacityLimit)
		{
			c.a = oppacityLimit;
		}
		ghostSprite.color = c;
	}
	
	void checkAnim()
	{
		// Play runs only when the ghost clip differs, so a matching clip isn't restarted.
		if (grannySprite.AnimPlaying("StandUp") && !ghostSprite.AnimPlaying("Up"))
		{
			ghostSprite.Play("Up");
		}
		
		if (grannySprite.AnimPlaying("StandDown") && !ghostSprite.AnimPlaying("Down"))
		{
			ghostSprite.Play("Down");
		}
		
		if (grannySprite.AnimPlaying("StandLeft") && !ghostSprite.AnimPlaying("Left"))
		{
			ghostSprite.Play("Left");
		}
		
		if (grannySprite.AnimPlaying("StandRight") && !ghostSprite.AnimPlaying("Right"))
		{
			ghostSprite.Play("Right");
		}
	}
}
