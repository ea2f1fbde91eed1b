// Replacement for 2D Toolkit's text mesh, which can't be had here: the text the scripts set.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";

	public void Commit() { }
}
