/*
 * Runs the on-screen tutorial: an arrow-key animation, three action prompts and finally four
 * plants brought into view. Each stage unlocks the next through the static canShowActFrame flags.
 * ShowArrowKeys enables frame 1, an arrow key starts ShowActFrame1 (which enables frame 2), and
 * the r key starts ShowActFrame2 (which enables frame 3). Player energy at or below 0.9 starts
 * ShowActFrame3, and space then reveals the plants. Update re-finds every object by name each
 * frame and re-applies the sprite of each finished stage, so the prompts stay on their last frame.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	public GameObject Controls_Actions_01OBJ;
	public GameObject Controls_Actions_g_02OBJ;
	public GameObject Controls_Actions_g_03OBJ;

	public GameObject Controls_Keys_01OBJ;
	public GameObject Controls_Keys_g_02OBJ;
	public GameObject Controls_Keys_g_03OBJ;

	public GameObject Plant1OBJ;
	public GameObject Plant2OBJ;
	public GameObject Plant3OBJ;
	public GameObject Plant4OBJ;
	public bool showPlants = false;

	public bool foundOBJ = false;

	/// <summary>
	/// Static, so the stage unlocks are shared by every instance and persist across scene loads; no
	/// shown code resets them.
	/// </summary>
	public static bool canShowActFrame1 = false;
	public static bool canShowActFrame2 = false;
	public static bool canShowActFrame3 = false;

	public bool isShowingArrow = false;
	public bool isShowingActionFrame1 = false;
	public bool isShowingActionFrame2 = false;
	public bool isShowingActionFrame3 = false;

	public bool canCouroutineArrow = false;
	/// <summary>
	/// Set on the first qualifying frame so each frame coroutine starts once, even during its delay
	/// before isShowingActionFrame turns true.
	/// </summary>
	public bool CoroutineActFrame1Called = false;
	public bool CoroutineActFrame2Called = false;
	public bool CoroutineActFrame3Called = false;

	//check energy
	public GameObject Player;

	// Use this for initialization
	void Start () {
		// The coroutine's first step waits 0.2 seconds, so Update has filled the key sprite fields
		// by the time the coroutine uses them.
		StartCoroutine(ShowArrowKeys());

	}
	
	// Update is called once per frame
	void Update () {
		// GameObject.Find returns null for a missing or inactive object, so each named object must
		// exist while this runs.
		Controls_Actions_01OBJ = GameObject.Find("Controls_Actions_01");
		Controls_Actions_g_02OBJ = GameObject.Find("Controls_Actions_g_02");
		Controls_Actions_g_03OBJ = GameObject.Find("Controls_Actions_g_03");

		Controls_Keys_01OBJ = GameObject.Find("Controls_Keys_01");
		Controls_Keys_g_02OBJ = GameObject.Find("Controls_Keys_g_02");
		Controls_Keys_g_03OBJ = GameObject.Find("Controls_Keys_g_03");

		Plant1OBJ = GameObject.Find("Plant1");
		Plant2OBJ = GameObject.Find("Plant2");
		Plant3OBJ = GameObject.Find("Plant3");
		Plant4OBJ = GameObject.Find("Plant4");

		// The plants are held at local x -500 every frame until showPlants is set; ShowPlants
		// moves them 0.6 seconds after that.
		if(!showPlants){
		Plant1OBJ.gameObject.transform.SetLocalX(-500f);
		Plant2OBJ.gameObject.transform.SetLocalX(-500f);
		Plant3OBJ.gameObject.transform.SetLocalX(-500f);
		Plant4OBJ.gameObject.transform.SetLocalX(-500f);
		}

		if(showPlants){

		}

		Player = GameObject.Find("Player");

		if(isShowingArrow){
		Controls_Keys_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_04");
		Controls_Keys_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_04");
		Controls_Keys_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_04");
		}

		// When several stages are done, the later blocks run last, so the highest finished frame
		// is the sprite that stays.
		if(isShowingActionFrame1){
		Controls_Actions_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_01");
		Controls_Actions_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_01");
		Controls_Actions_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_01");
		}

		if(isShowingActionFrame2){
			Controls_Actions_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_02");
			Controls_Actions_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_02");	
			Controls_Actions_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_02");	
		}

		if(isShowingActionFrame3){
			Controls_Actions_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_03");
			Controls_Actions_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_03");	
			Controls_Actions_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_03");	
		}


		// Called every frame; keeps this object across scene loads.
		DontDestroyOnLoad(gameObject);

		if(canShowActFrame1 && !isShowingActionFrame1){
			if(Input.GetKey("up") || Input.GetKey("down") || Input.GetKey("left") || Input.GetKey("right")){
				if(!CoroutineActFrame1Called){
				StartCoroutine(ShowActFrame1());
				}
				CoroutineActFrame1Called = true;

			}
		}//end if canshowact

		if(canShowActFrame2 && !isShowingActionFrame2){
			if(Input.GetKey("r")){
				if(!CoroutineActFrame2Called){
					StartCoroutine(ShowActFrame2());	
				}
				CoroutineActFrame2Called = true;
			}

		}

		if(canShowActFrame3  && !isShowingActionFrame3){
			// Frame 3 waits for energy to fall to 0.9 or below; for example, 0.95 does not start
			// it.
			if(Player.GetComponent<PlayerController>().energy <= .9f){
				if(!CoroutineActFrame3Called){
					StartCoroutine(ShowActFrame3());	
				}
				CoroutineActFrame3Called = true;
			}
			
		}

		// Fires only after frame 3 has been triggered, and setting showPlants at once makes it
		// fire a single time.
		if(CoroutineActFrame3Called  && Input.GetKey("space") && !showPlants){
			showPlants = true;
			StartCoroutine(ShowPlants());
		}

	}//end update

	IEnumerator ShowPlants() {
		yield return new WaitForSeconds(0.6f);
		AudioController.Play("door_appear");
		Plant1OBJ.gameObject.transform.SetLocalX(100.0142f);
		Plant2OBJ.gameObject.transform.SetLocalX(100.0142f);
		Plant3OBJ.gameObject.transform.SetLocalX(381.5645f);
		Plant4OBJ.gameObject.transform.SetLocalX(381.5645f);
	}


	/// <summary>
	/// Waits 0.3 seconds, then steps the three key sprites through frames 1 to 4 at 0.1-second
	/// intervals. The last frame appears at 0.6 seconds and unlocks action frame 1.
	/// </summary>
	IEnumerator ShowArrowKeys(){
		yield return new WaitForSeconds(0.2f);
		yield return new WaitForSeconds(0.1f);
		Controls_Keys_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_01");
		Controls_Keys_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_01");
		Controls_Keys_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_01");

		yield return new WaitForSeconds(0.1f);

		Controls_Keys_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_02");
		Controls_Keys_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_02");
		Controls_Keys_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_02");

		yield return new WaitForSeconds(0.1f);

		Controls_Keys_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_03");
		Controls_Keys_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_03");
		Controls_Keys_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_03");

		yield return new WaitForSeconds(0.1f);
		Controls_Keys_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_04");
		Controls_Keys_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_04");
		Controls_Keys_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_keys_ghost_04");
		canShowActFrame1 = true;
		isShowingArrow = true;
		yield return null;
	}

	/// <summary>
	/// Shows the first action frame 0.5 seconds after the arrow key, playing the barrier sound
	/// unless it is already playing, then unlocks frame 2.
	/// </summary>
	IEnumerator ShowActFrame1(){
		yield return new WaitForSeconds(0.4f);
		if(!AudioController.IsPlaying("barriere_ouvre")){
			AudioController.Play("barriere_ouvre");
		}
		yield return new WaitForSeconds(0.1f);
		Controls_Actions_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_01");
		Controls_Actions_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_01");	
		Controls_Actions_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_01");	

		canShowActFrame2 = true;
		isShowingActionFrame1 = true;


		yield return null;
	}

	/// <summary>
	/// Same pattern with a 1.5-second total delay; unlocks frame 3.
	/// </summary>
	IEnumerator ShowActFrame2(){

		yield return new WaitForSeconds(1.4f);
		if(!AudioController.IsPlaying("barriere_ouvre")){
			AudioController.Play("barriere_ouvre");
		}
		yield return new WaitForSeconds(0.1f);
		Controls_Actions_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_02");
		Controls_Actions_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_02");
		Controls_Actions_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_02");

		canShowActFrame3 = true;
		isShowingActionFrame2 = true;

		yield return null;

	}

	/// <summary>
	/// Same pattern with a 0.7-second total delay; it unlocks no further stage.
	/// </summary>
	IEnumerator ShowActFrame3(){
		yield return new WaitForSeconds(0.6f);
		if(!AudioController.IsPlaying("barriere_ouvre")){
			AudioController.Play("barriere_ouvre");
		}
		yield return new WaitForSeconds(0.1f);
		Controls_Actions_01OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_03");
		Controls_Actions_g_02OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_03");
		Controls_Actions_g_03OBJ.GetComponent<tk2dSprite>().SetSpriteTo("controls_action_ghost_03");
		isShowingActionFrame3 = true;

		yield return null;
	}
}
