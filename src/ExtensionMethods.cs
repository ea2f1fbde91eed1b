/*
 * Extension helpers shared by the scripts. They wrap Object.FindObjectOfType generically, replace
 * one axis of a Transform's world or local position, list a GameObject's children, and do small
 * tasks for tk2d text meshes, sprites and animated sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

static class ExtensionMethods
{
	/// <summary>
	/// Searches the whole scene for an object of type T and returns null when none is found. The
	/// receiver obj is never used; it only lets the call be written as an instance call.
	/// </summary>
	public static T FindObjectOfType<T>(this UnityEngine.Object obj) where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
	}

	/// <summary>
	/// Transform.position returns a copy, so one component can't be assigned in place. Each setter
	/// rebuilds the whole vector and keeps the other two axes.
	/// </summary>
	public static void SetX (this Transform trans, float x) {
		trans.position = new Vector3(x, trans.position.y, trans.position.z);
	}

	public static void SetY (this Transform trans, float y) {
		trans.position = new Vector3(trans.position.x, y, trans.position.z);
	}

	public static void SetZ (this Transform trans, float z) {
		trans.position = new Vector3(trans.position.x, trans.position.y, z);
	}

	public static void SetLocalX (this Transform trans, float x) {
		trans.localPosition = new Vector3(x, trans.localPosition.y, trans.localPosition.z);
	}

	public static void SetLocalY (this Transform trans, float y) {
		trans.localPosition = new Vector3(trans.localPosition.x, y, trans.localPosition.z);
	}

	public static void SetLocalZ (this Transform trans, float z) {
		trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, z);
	}

	/// <summary>
	/// Lists only direct children, in transform order, and returns an empty list for a childless
	/// object.
	/// </summary>
	public static List<GameObject> GetChildren(this GameObject go) {
		List<GameObject> children = new List<GameObject>();
		foreach (Transform child in go.transform) children.Add(child.gameObject);
		return children;
	}

	public static void SetText(this tk2dTextMesh mesh, string newText)
	{
		mesh.text = newText;
		// Commit rebuilds the mesh from the new text.
		mesh.Commit();
	}

	public static bool SetSpriteTo(this tk2dSprite sprite, string spritename)
	{
		int spriteId = sprite.GetSpriteIdByName(spritename);
		sprite.spriteId = spriteId;
		// The result is true whatever id the name lookup returned.
		return true;
	}

	public static bool AnimPlaying(this tk2dAnimatedSprite sprite, string clipName)
	{
		if (sprite.CurrentClip.name == clipName)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Frames elapsed are clip seconds times fps, and the modulo wraps them into the clip. For
	/// example, 1.5 s at 12 fps is 18 frames, and in an 8-frame clip 18 % 8 gives frame 2.
	/// </summary>
	public static int FramePlaying (this tk2dAnimatedSprite sprite) {
		float anim_time = sprite.ClipTimeSeconds * sprite.ClipFps;
		int frame_number = (int)(anim_time % sprite.CurrentClip.frames.Length);
		return frame_number; 
	}
}
