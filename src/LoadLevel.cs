/*
 * Ends a level with a teleport: touching the exit trigger at an energy of exactly 1 hides the
 * player, sends a transition sprite moving from the player's spot, starts a per-frame camera climb
 * and a fade, then loads the named scene after a delay. Update also shows the ghost stairs while
 * energy is below 1.
 */
using UnityEngine;
using System.Collections;

public class LoadLevel : MonoBehaviour {

	public GameObject fadeOut;
	public string LevelName;
	public float timeWaitForLevelLoad;
	public tk2dCamera cam;

	private float camY = -15;
	private bool moveCamEffect = false;

	private GameObject player;
	private GameObject playerTransition;
	private GameObject ghostStairs;

	void Start()
	{
		// GameObject.Find only finds active objects, so these four must be active at scene start;
		// this lookup replaces any inspector value for fadeOut.
		fadeOut = GameObject.Find ("FadeOut");

		player = GameObject.Find("Player");
		playerTransition = GameObject.Find ("PlayerTransition");
		ghostStairs = GameObject.Find ("StairGhostEffect");

		if(player == null)
		{Debug.Log ("No player in the scene");}

		if(playerTransition == null)
		{Debug.Log ("No player transition in the scene");}

		if(ghostStairs == null)
		{Debug.Log ("No ghost stair effect in the scene");}
	}

	void Update()
	{
		if (moveCamEffect == true) {
			// The climb is per frame, not per second: from -15 the camera y reaches -9 after 10
			// frames.
			camY += 0.6f;
			cam.transform.position = new Vector3 (-15, camY, -307);	
		}

		if(player.GetComponent<PlayerController>().energy < 1)
		{
			ghostStairs.SetActive(true);
		}

		if(player.GetComponent<PlayerController>().energy == 1)
		{
			ghostStairs.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.name == "LevelExitTrigger" && player.GetComponent<PlayerController>().energy == 1)
		{
			Debug.Log ("Something enter here! The name is: "+ other.name);
			player.renderer.enabled = false;
			playerTransition.renderer.enabled = true;
			playerTransition.gameObject.transform.position = new Vector3 
				(player.gameObject.transform.position.x, player.gameObject.transform.position.y, playerTransition.gameObject.transform.position.z);
			playerTransition.GetComponent<TranslateObject>().move = true;

			StartCoroutine ("teleportEffect");
			moveCamEffect = true;
		}
	}

	IEnumerator teleportEffect()
	{
		fadeOut.SetActive (true);
		yield return new WaitForSeconds(timeWaitForLevelLoad);
		Application.LoadLevel (LevelName);
	}
}
