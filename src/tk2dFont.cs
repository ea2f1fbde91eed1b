using UnityEngine;

// Per character 
[System.Serializable]
public class tk2dFontChar
{
	// vertices
	public Vector3 p0, p1;
	// uvs
	public Vector3 uv0, uv1;

	public bool flipped;

	public Vector2[] gradientUv;

	// Advance
	public float advance;
	// Channel
	public int channel;
}

// kerning table
[System.Serializable]
public class tk2dFontKerning
{
	public int c0, c1;
	public float amount;
}
