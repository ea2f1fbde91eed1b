// Replacement for 2D Toolkit's animated sprite, which can't be had here: a clip library played by
// deltaTime times ClipFps, looping. A clip name the library lacks becomes a blank one-frame
// placeholder clip, and a sprite starts on one, so CurrentClip is never null.
using System.Collections.Generic;
using UnityEngine;

public class tk2dAnimatedSprite : tk2dSprite {
	public List<tk2dSpriteAnimationClip> library = new List<tk2dSpriteAnimationClip>();
	public float ClipFps;
	public bool Playing;
	bool paused;
	float frame;
	tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip { name = "" };

	public tk2dSpriteAnimationClip CurrentClip { get { return clip; } }
	public float ClipTimeSeconds { get { return ClipFps == 0 ? 0 : frame / ClipFps; } }
	public int CurrentFrame { get { int n = clip.frames.Length; return (((int)frame % n) + n) % n; } }

	void Update () {
		if (Playing && !paused) frame += Time.deltaTime * ClipFps;
	}

	public void Play(string name) { PlayFromFrame(name, 0); }

	public void PlayFromFrame(string name, int frame) {
		clip = library.Find(c => c.name == name);
		if (clip == null) library.Add(clip = new tk2dSpriteAnimationClip { name = name });
		ClipFps = clip.fps;
		this.frame = frame;
		Playing = true;
		paused = false;
	}

	public void Stop() { Playing = false; }
	public void Pause() { paused = true; }
	public void Resume() { paused = false; }
	public void SetFrame(int frame) { this.frame = frame; }
}

public class tk2dSpriteAnimationClip {
	public string name;
	public float fps = 30;
	public int[] frames = new int[1];
}
