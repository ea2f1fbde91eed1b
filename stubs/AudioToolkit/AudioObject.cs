// Replacement for the audio toolkit's playing sound, which can't be had here. Its volume is its
// item's volume times the global volume while no fade or direct set overrides it.
using UnityEngine;

public class AudioObject : MonoBehaviour {
	internal AudioItem item;
	internal bool loop;
	internal bool stopped;
	internal float time;
	float? ownVolume;
	float fadeFrom;
	float fadeTime;
	float fadeLength;

	public float volume {
		get { return ownVolume ?? item.Volume * AudioController.globalVolume; }
		set { ownVolume = value; }
	}

	void Update () {
		time += Time.deltaTime;
		if (fadeLength > 0) {
			fadeTime += Time.deltaTime;
			volume = fadeFrom * Mathf.Clamp(1 - fadeTime / fadeLength, 0, 1);
			if (fadeTime >= fadeLength) Stop();
		}
		if (!loop && time >= 1) Stop();
	}

	internal void FadeOut(float seconds) {
		if (seconds <= 0) { Stop(); return; }
		if (fadeLength > 0) return;
		fadeFrom = volume;
		fadeLength = seconds;
	}

	internal void Stop() {
		stopped = true;
		Destroy(gameObject);
	}
}
