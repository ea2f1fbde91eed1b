/*
 * Hides the renderer while player energy is exactly 1.0 and shows it below that; values above 1.0
 * leave it unchanged.
 */
using UnityEngine;

public class HideObject : MonoBehaviour 
{
	GameObject player;
	
	void Start () 
	{
		player = GameObject.Find("Player");
	}
	
	void Update () 
	{
		if (player.GetComponent<PlayerController>().energy == 1.0f)
		{
			gameObject.renderer.enabled = false;
		}
		if (player.GetComponent<PlayerController>().energy < 1.0f)
		{
			gameObject.renderer.enabled = true;
		}
	}
}
