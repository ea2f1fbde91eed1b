// Replacement for 2D Toolkit's sprite, which can't be had here: a colour and a sprite id in one
// shared collection. A name the collection lacks becomes a blank placeholder sprite.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	static readonly List<string> collection = new List<string> { "" };

	public Color color = Color.white;
	public int spriteId;

	// Each sprite brings its MeshRenderer, as in Unity.
	void Awake () {
		if (GetComponent<MeshRenderer>() == null) gameObject.AddComponent<MeshRenderer>();
	}

	public int GetSpriteIdByName(string name) {
		if (!collection.Contains(name)) collection.Add(name);
		return collection.IndexOf(name);
	}

	public string CurrentSpriteName { get { return spriteId < collection.Count ? collection[spriteId] : null; } }
}
