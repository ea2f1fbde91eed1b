/*
 * Scrolls this object's main texture over time along U, V or both.
 */
using UnityEngine;

public class UV_Anim : MonoBehaviour {
	public float scrollSpeed = 0.5f;
	
	public bool u;
	public bool v;
	
	void Update() {
		
		// e.g. speed 0.5 at 3 seconds gives 1.5 % 1 = 0.5.
		float offset = Time.time * scrollSpeed % 1;
		
		if (u && v){
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset, offset));
		} else if (u){
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
		} else if (v){
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, offset));
		}
	}
}
