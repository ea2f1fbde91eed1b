// Replacement for the audio toolkit, which can't be had here. Its static calls work whether or not
// an AudioController object is in the scene; each sound plays on an AudioObject of its own, named
// "AudioObject:<id>". There are no clips: a blank placeholder clip lasts one second unless it loops,
// which it does when its item loops or PlayMusic starts it.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour {
	static readonly Dictionary<string, AudioItem> items = new Dictionary<string, AudioItem>();
	internal static readonly List<AudioObject> playing = new List<AudioObject>();
	internal static float globalVolume = 1;

	// Every sound started, in order, so a test or the start can tell which sounds played.
	public static readonly List<string> started = new List<string>();

	public static AudioObject Play(string audioID) { return Play(audioID, 1, 0, 0); }

	public static AudioObject Play(string audioID, float volume, float delay, float startTime) {
		return Start(audioID, false, delay, startTime);
	}

	public static AudioObject PlayMusic(string audioID) { return Start(audioID, true, 0, 0); }

	static AudioObject Start(string audioID, bool loop, float delay, float startTime) {
		GameObject go = new GameObject("AudioObject:" + audioID);
		DontDestroyOnLoad(go);
		AudioObject audio = go.AddComponent<AudioObject>();
		audio.item = GetAudioItem(audioID);
		audio.loop = loop || audio.item.Loop;
		audio.time = startTime - delay;
		playing.Add(audio);
		started.Add(audioID);
		return audio;
	}

	public static void Stop(string audioID) {
		foreach (AudioObject a in Find(audioID)) a.Stop();
	}

	// Fades the volume to 0 over fadeOut seconds, then ends the sound.
	public static void Stop(string audioID, float fadeOut) {
		foreach (AudioObject a in Find(audioID)) a.FadeOut(fadeOut);
	}

	public static bool IsPlaying(string audioID) { return Find(audioID).Count > 0; }

	public static void SetGlobalVolume(float volume) { globalVolume = volume; }

	public static AudioItem GetAudioItem(string audioID) {
		if (!items.TryGetValue(audioID, out AudioItem item)) items[audioID] = item = new AudioItem { Name = audioID };
		return item;
	}

	static List<AudioObject> Find(string audioID) {
		playing.RemoveAll(a => a == null || a.stopped);
		return playing.FindAll(a => a.item.Name == audioID);
	}

	// Forgets every sound and volume, for a fresh scene.
	public static void Reset() {
		items.Clear();
		playing.Clear();
		started.Clear();
		globalVolume = 1;
	}
}
