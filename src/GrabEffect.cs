/*
 * Sets this sprite's playback speed each frame: 30 fps while an arrow key is held and 12
 * otherwise.
 */
using UnityEngine;

public class GrabEffect : MonoBehaviour 
{
	tk2dAnimatedSprite anim;
	tk2dSpriteAnimationClip clip;
	PlayerController player;
	
	public bool isCat = false;
	public bool isGranny = false;
	
	void Start () 
	{
		anim = GetComponent<tk2dAnimatedSprite>();
		GameObject obj = GameObject.Find("Player");
		if (!obj)
		{
			Debug.Log("ERROR! didn't find player in pushable script!!!");
		}
		player = obj.GetComponent<PlayerController>();
	}
	
	void Update () 
	{
		if (Input.GetKey("up") || Input.GetKey("down") || Input.GetKey("left") || Input.GetKey("right") || isCat || isGranny)
		{
			anim.ClipFps = 30f;
		}
		else
		{
			anim.ClipFps = 12f;
		}
		
		// Checked last, so it overrides the key result. With isCat or isGranny set, the speed is
		// always 35.
		if (player.glowOn || isCat || isGranny)
		{
			anim.ClipFps = 35f;
		}

	}
}
