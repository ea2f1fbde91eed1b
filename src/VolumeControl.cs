/*
 * A volume icon where each left mouse press anywhere, while editing is allowed, steps the level
 * 3→2→1→0→3, swapping the sprite and setting the global volume. Setting hideIcon plays the
 * attached animation and locks further changes. updateAudioVolume reapplies the current level and
 * also sets one named track's volume if it is playing.
 */
using UnityEngine;

public class VolumeControl : MonoBehaviour {
	
	public bool hideIcon;
	public int currVolume = 3;
	tk2dSprite sprite;
	public GameObject songVegetable;
	public GameObject songSecret;
	public bool foundSongVegetable;
	public bool canEditSound = true;
	
	void Start () {
		// Removes this icon when no object named Volume exists in the scene.
		if(!GameObject.Find("Volume")) {
			Destroy(gameObject);
		}
		sprite = GetComponent<tk2dSprite>();
	}
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0) && canEditSound) {
			changeSound();
		}
		
		if(hideIcon) {
			GetComponent<Animation>().Play();
			// Cleared so the animation starts only once per setting.
			hideIcon = false;
			canEditSound = false;
		}
	}
	
	void changeSound () {
		if(currVolume == 3) {
			sprite.SetSpriteTo("volume_2");
			currVolume = 2;
			AudioController.SetGlobalVolume(.7f);
		} else if(currVolume == 2) {
			sprite.SetSpriteTo("volume_1");
			currVolume = 1;
			AudioController.SetGlobalVolume(.4f);
		} else if(currVolume == 1) {
			sprite.SetSpriteTo("volume_mute");
			currVolume = 0;
			AudioController.SetGlobalVolume(0);
		} else if(currVolume == 0) {
			sprite.SetSpriteTo("volume_3");
			currVolume = 3;
			AudioController.SetGlobalVolume(1);
		}
	}
	
	/// <summary>
	/// Levels here map to 1, .8, .5, 0, unlike changeSound's 1, .7, .4, 0.
	/// </summary>
	public void updateAudioVolume() {
		if(currVolume == 3) {
			AudioController.SetGlobalVolume(1);
			if(AudioController.IsPlaying("Vegetable Glimpse Alley")) {
				AudioController.GetAudioItem("Vegetable Glimpse Alley").Volume = 1;
			}
		} else if(currVolume == 2) {
			AudioController.SetGlobalVolume(.8f);
			if(AudioController.IsPlaying("Vegetable Glimpse Alley")) {
				AudioController.GetAudioItem("Vegetable Glimpse Alley").Volume = .8f;
			}
		} else if(currVolume == 1) {
			AudioController.SetGlobalVolume(.5f);
			if(AudioController.IsPlaying("Vegetable Glimpse Alley")) {
				AudioController.GetAudioItem("Vegetable Glimpse Alley").Volume = .5f;
			}
		} else if(currVolume == 0) {
			AudioController.SetGlobalVolume(0);
			if(AudioController.IsPlaying("Vegetable Glimpse Alley")) {
				AudioController.GetAudioItem("Vegetable Glimpse Alley").Volume = 0;
			}
		}
	}
	
	void hide () {
		
	}
}
