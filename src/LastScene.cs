/*
 * Fades a white door overlay with the up and down keys while a player collider touches this
 * object, and starts a looping sound on load. With justPlaySong set, Start only plays the sound,
 * and Update and both collision handlers do nothing, so no scene objects are looked up.
 */
using UnityEngine;

public class LastScene : MonoBehaviour {

	public GameObject whiteCubeOBJ;
	private MeshRenderer whiteMaterial;
	private Color whiteAlpha;
	public GameObject playerOBJ;

	public float diffDistancePlayerdoor;

	public bool canChangeAlpha;

	public float speed;

    public bool justPlaySong;


	// Use this for initialization
	void Start () {
		AudioController.Play("lights_loop");
		if (!justPlaySong)
		{
			whiteCubeOBJ = GameObject.Find ("door_white_top");
			whiteMaterial = whiteCubeOBJ.GetComponent<MeshRenderer> ();
			whiteAlpha = whiteMaterial.material.color;
			// The overlay starts fully transparent.
			whiteAlpha.a = 0f;
			whiteMaterial.material.color = whiteAlpha;
			playerOBJ = GameObject.Find ("Player");
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (!justPlaySong && canChangeAlpha)
		{
			if (Input.GetKey ("up"))
			{
			
				// With speed 10 alpha changes by 1.0 per second; it is kept within 0 and 1 below.
				whiteAlpha.a += 0.1f*speed*Time.deltaTime;
			}

			if (Input.GetKey ("down"))
			{
				whiteAlpha.a -= 0.1f*speed*Time.deltaTime;
			}
			whiteAlpha.a = Mathf.Clamp(whiteAlpha.a, 0f, 1f);

			whiteMaterial.material.color = whiteAlpha;
		}

	}

	private void updateAlpha(){
		diffDistancePlayerdoor = Vector3.Distance (playerOBJ.transform.position, whiteCubeOBJ.transform.position);

		// Between 121 and 123 units neither branch runs, so the alpha keeps whatever value it
		// already had.
		if (diffDistancePlayerdoor <= 121f) {
			whiteAlpha.a = 0.8f;
		}
		if (diffDistancePlayerdoor >= 123f) {
			whiteAlpha.a = 0.0f;
		}
		whiteMaterial.material.color = whiteAlpha;

	}

	void OnCollisionStay(Collision collision) {
		if (!justPlaySong)
		{
			if(collision.gameObject.name=="PlayerPosition" || collision.gameObject.name=="SpeedCollision"){
				// Set on every contact frame and cleared on exit, this gates the key handling in
				// Update.
				canChangeAlpha = true;
			}
		}
		
	}

	void OnCollisionExit(Collision collision) {
		if (!justPlaySong)
		{
			if(collision.gameObject.name=="PlayerPosition" || collision.gameObject.name=="SpeedCollision"){
				canChangeAlpha = false;
			}
		}
		
	}


}
