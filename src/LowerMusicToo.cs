/*
 * Fades the named level music out over three seconds when a player collider touches this object.
 * Update keeps looking up the music's AudioObject by name, because it can be absent when Start
 * runs.
 */
using UnityEngine;
using System.Collections;

public class LowerMusicToo : MonoBehaviour {
	public AudioObject MusicOBJ;
	public float value_to_put;
	public float fadeSpeed = 10f;
	private GameObject MusicFind;
	private AudioItem song;
	// Use this for initialization
	void Start () {
		MusicFind = GameObject.Find("AudioObject:Vegetable Glimpse Alley");
		if(MusicFind!=null){
			MusicOBJ = MusicFind.GetComponent<AudioObject>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (MusicFind == null) {
			MusicFind = GameObject.Find("AudioObject:Vegetable Glimpse Alley");
		}
		if(MusicFind!=null){
			MusicOBJ = MusicFind.GetComponent<AudioObject>();
		}
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.name=="PlayerPosition" || collision.gameObject.name=="SpeedCollision"){
			Debug.Log("lower music");
			
			AudioController.Stop("Vegetable Glimpse Alley",3.0f);
		}
		
	}

	IEnumerator LowerVolume(float lowerTo){
		
		while (MusicOBJ.volume > lowerTo) {
			
			// With fadeSpeed 10 the volume falls by 1.0 per second, so 1.0 to 0.2 takes 0.8
			// seconds; the assignment after the loop corrects the last step's overshoot.
			MusicOBJ.volume -= 0.1f*fadeSpeed*Time.deltaTime;
			
			yield return 0;
		}
		MusicOBJ.volume = lowerTo;
		
		Debug.Log("We went out of the music fade loop");
		yield return null;
	}


}
