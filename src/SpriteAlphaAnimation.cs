using UnityEngine;

public class SpriteAlphaAnimation : MonoBehaviour {
	
	tk2dSprite sprite;
	Color c;

	public float spriteAlpha = 1.0f;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dSprite>();
		c = sprite.color;
		c.a = spriteAlpha;
	}
	
	// Update is called once per frame
	void Update () {
		// Update replaces this alpha every frame. Alpha cycles 0 to 1 to 0 with a 2-second period,
		// so at 1.5 s it is 0.5.
		c.a = Mathf.PingPong(Time.time, 1.0f);
		sprite.color = c;
	}
}
