/*
 * Fetches this object's animated sprite at start and logs a message on each collision.
 */
using UnityEngine;

public class GrabOrb : MonoBehaviour 
{
	public tk2dAnimatedSprite player;
	tk2dSprite orb;

	void Start () 
	{
		player = GetComponent<tk2dAnimatedSprite>();
		
	}
	
	void Update () 
	{
	
	}
	
	void OnCollisionEnter(Collision col) 
	{
		Debug.Log("You pickup a orb!");
	}
}
