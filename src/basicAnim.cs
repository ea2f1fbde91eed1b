using UnityEngine;

/// <summary>
/// Logs while this object's sprite plays the up lips clip; both fields hold the same component.
/// </summary>
public class basicAnim : MonoBehaviour 
{
	public tk2dAnimatedSprite animLipsAnim;
	public tk2dAnimatedSprite sprite;
	
    // Use this for initialization
    void Start ()
    {
		animLipsAnim = GetComponent<tk2dAnimatedSprite>();
		sprite = GetComponent<tk2dAnimatedSprite>();

	}
	
    // Update is called once per frame
    void Update ()
    {
		if(sprite.AnimPlaying("TongueCircleUp"))
		{
			Debug.Log("sprite is OK");
		}
	}
}
