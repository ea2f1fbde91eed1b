/*
 * Runs the closing cutscene and credits. Start looks up every object it uses by exact scene name.
 * Touching this object with a player collider arms canStartEnd, and pressing Z while armed disarms
 * it and, if the player faces up, starts StartEnd, a single coroutine that steps through timed
 * frames, sounds and animators and finally sets canClick. Update turns mouse clicks into Clicked
 * or ClickedSoundCredit while their flags are set, and each of these copies an address to the
 * clipboard.
 */
using UnityEngine;
using System.Collections;


public class EndManager : MonoBehaviour {

	public PlayerController player;
	public GameObject playerObj;
	public GameObject EnergyAbsorbObj;
	public bool canStartEnd;


	public GameObject frame_1OBJ;
	public GameObject frame_2OBJ;
	public GameObject frame_3OBJ;
	public GameObject frame_4OBJ;
	public GameObject frame_5OBJ;
	public GameObject frame_5DetailOBJ;
	public GameObject frame_6OBJ;
	public GameObject frame_7OBJ;
	public GameObject frame_8OBJ;
	public GameObject frame_9OBJ;
	public GameObject frame_10OBJ;
	public GameObject frame_11OBJ;

	public GameObject busParentOBJ;
	public GameObject busSpriteOBJ;

	public GameObject cameraParentOBJ;
	public GameObject blobOBJ;
	public GameObject LogoOBJ;
	public GameObject LogoAnimOBJ;
	public GameObject TorraVioMonsterAnimOBJ;

	public GameObject TextGameByOBJ;
	public GameObject TextTorraVioOBJ;
	public GameObject TextThanksForOBJ;
	public GameObject TextHeartOBJ;
	public GameObject TextHeartSmallerOBJ;
	public GameObject TextMoreByIxsafenOBJ;
	public GameObject TextUrlCopiedOBJ;

	public GameObject TextManySound;
	public GameObject TextSoundCreditList;
	public GameObject TextSoundUrl;

	public GameObject catHeartObj;
	public GameObject catBlobLeftObj;
	public GameObject catBlobUpObj;

	public bool canClick;
	public bool canClickSoundCredit;


	private float curMusicVolume;



	// Use this for initialization
	void Start () {
		// GameObject.Find returns only active objects, so every frame and text object has to be
		// active in the scene; they are shown and hidden through their renderers, never
		// deactivated.
		playerObj = GameObject.Find("Player");
		if(playerObj == null){
			Debug.Log("ERROR! didn't find playerTrail!!!");
		}
		player = playerObj.gameObject.GetComponent<PlayerController>();

		EnergyAbsorbObj = GameObject.Find("AbsorbingGraphic");


		frame_1OBJ = GameObject.Find("frame_1");
		frame_2OBJ = GameObject.Find("frame_2");
		frame_3OBJ = GameObject.Find("frame_3");
		frame_4OBJ = GameObject.Find("frame_4");

		frame_5OBJ = GameObject.Find("frame_5");
		frame_5DetailOBJ = GameObject.Find("frame_5_detail");
		frame_6OBJ = GameObject.Find("frame_6");
		frame_7OBJ = GameObject.Find("frame_7");
		frame_8OBJ = GameObject.Find("frame_8");
		frame_9OBJ = GameObject.Find("frame_9");
		frame_10OBJ = GameObject.Find("frame_10");
		frame_11OBJ = GameObject.Find("frame_11");

		busParentOBJ = GameObject.Find("BusParent");
		busSpriteOBJ = GameObject.Find("BusEnd");

		cameraParentOBJ = GameObject.Find("CameraParent");
		blobOBJ = GameObject.Find("endblob");
		LogoOBJ = GameObject.Find("Logo");
		LogoAnimOBJ = GameObject.Find("IntroLogoAnim");
		TorraVioMonsterAnimOBJ = GameObject.Find("MonsterLogoAnim");

		TextGameByOBJ = GameObject.Find("TextGameBy");
		TextTorraVioOBJ = GameObject.Find("TextTorraVio");
		TextThanksForOBJ = GameObject.Find ("TextThanksForPlaying");
		TextHeartOBJ = GameObject.Find ("TextHeart");
		TextHeartSmallerOBJ = GameObject.Find ("TextHeartSmaller");
		TextMoreByIxsafenOBJ = GameObject.Find ("TextClickMoreIxsafen");
		TextUrlCopiedOBJ = GameObject.Find ("TextClickSecretUrl");

		TextManySound = GameObject.Find ("TextManySoundFrom");
		TextSoundCreditList = GameObject.Find ("TextSoundCreditDetail");
		TextSoundUrl = GameObject.Find("TextSoundUrl");

		catHeartObj = GameObject.Find("cat_heart");
		catBlobLeftObj = GameObject.Find("cat_on_blob_left");
		catBlobUpObj = GameObject.Find("cat_on_blob_up");


		AudioController.Play("idle_night_loop");
        // The level music fades out over two seconds while the night loop starts.
        AudioController.Stop("Vegetable Glimpse Alley", 2.0f);

    }
	
	// Update is called once per frame
	void Update () {

        if (canStartEnd && Input.GetKeyDown("z")){
            // The flag is cleared before the facing check, so a Z press while not facing up uses
            // up the chance; the player has to leave and touch again so that OnCollisionEnter
            // re-arms it.
            canStartEnd = false;
            if (player.facing == Direction.Up){
                StartCoroutine(StartEnd());
            }
        }

        // In the shown code these two flags are never true together: the sound-credit flag is only
        // set during a five-second window inside StartEnd, and canClick only once StartEnd has
        // finished.
        if(canClick && Input.GetMouseButtonDown(0)){
            StartCoroutine(Clicked());
        }

        if (canClickSoundCredit && Input.GetMouseButtonDown(0))
        {
            StartCoroutine(ClickedSoundCredit());
        }


	}

	IEnumerator StartEnd() {
		// Every pause below is a WaitForSeconds, which counts scaled game time, so a change to
		// Time.timeScale stretches or shrinks the whole sequence.
		Debug.Log("EPIC END MESSAGE");
		AudioController.Play("End");
		yield return new WaitForSeconds(0.2f);
		playerObj.GetComponent<tk2dAnimatedSprite>().Play("StandUp");
		// Disabling the PlayerController ends player control for the rest of the scene; the
		// absorbing component gets its intro flag set and is disabled before any frame appears.
		player.enabled = false;
		EnergyAbsorbObj.GetComponent<EnergyAbsorbing>().intro = true;
		EnergyAbsorbObj.GetComponent<EnergyAbsorbing>().enabled = false;


		frame_1OBJ.renderer.enabled = true;
		AudioController.Play("monster_talk_01");
		yield return new WaitForSeconds(2.0f);
		frame_1OBJ.renderer.enabled = false;
		frame_2OBJ.renderer.enabled = true;
		frame_2OBJ.GetComponent<tk2dAnimatedSprite>().Play("PlayerTicketNone");
		yield return new WaitForSeconds(0.3f);
		AudioController.Play("end_noticket");
		yield return new WaitForSeconds(2.0f);

		frame_2OBJ.renderer.enabled = false;
		yield return new WaitForSeconds(2.0f);
		// frame_1 is shown a second time, with another line of monster talk.
		frame_1OBJ.renderer.enabled = true;
		AudioController.Play("monster_talk_01");
		yield return new WaitForSeconds(2.0f);
		frame_1OBJ.renderer.enabled = false;
		yield return new WaitForSeconds(1.0f);
		frame_1OBJ.renderer.enabled = false;
		frame_3OBJ.renderer.enabled = true;
		frame_3OBJ.GetComponent<tk2dAnimatedSprite>().Play("PlayerThinking");

		yield return new WaitForSeconds(4.1f);
		frame_3OBJ.renderer.enabled = false;
		frame_4OBJ.renderer.enabled = true;
		AudioController.Play("end_got_idea");
		yield return new WaitForSeconds(1.0f);


		frame_4OBJ.renderer.enabled = false;
		frame_5OBJ.renderer.enabled = true;
		// The Animators on frame_5 and its detail object start only when enabled here; after 1.1
		// seconds frame_5 is hidden and the detail object takes its place.
		frame_5OBJ.GetComponent<Animator>().enabled = true;
		frame_5DetailOBJ.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1.1f);
		AudioController.Play("intro_fart");
		frame_5OBJ.renderer.enabled = false;
		frame_5DetailOBJ.renderer.enabled = true;

		yield return new WaitForSeconds(1.2f);
		frame_6OBJ.renderer.enabled = true;
		frame_6OBJ.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(0.40f);
		frame_7OBJ.renderer.enabled = true;
		AudioController.Play("kiss");
		yield return new WaitForSeconds(2.0f);

		frame_5OBJ.renderer.enabled = false;
		frame_5DetailOBJ.renderer.enabled = false;
		
		frame_6OBJ.renderer.enabled = false;
		frame_7OBJ.renderer.enabled = false;

		yield return new WaitForSeconds(2.0f);
		frame_8OBJ.renderer.enabled = true;
		frame_9OBJ.renderer.enabled = true;
		AudioController.Play("monster_talk_02");
		yield return new WaitForSeconds(2.0f);
		frame_10OBJ.renderer.enabled = true;
		yield return new WaitForSeconds(1.0f);
		frame_9OBJ.renderer.enabled = false;
		frame_10OBJ.renderer.enabled = false;
		frame_11OBJ.renderer.enabled = true;
		yield return new WaitForSeconds(1.0f);
		AudioController.Play("monster_whistle");
		frame_8OBJ.renderer.enabled = false;
		yield return new WaitForSeconds(1.0f);

		// Enabling the bus Animator runs its default state; the named states for leaving and
		// exiting are played later by name.
		busParentOBJ.GetComponent<Animator>().enabled = true;
		AudioController.Play("bus_idle");
		yield return new WaitForSeconds(1.0f);
		playerObj.GetComponent<tk2dAnimatedSprite>().Play("StandRight");

		yield return new WaitForSeconds(1.6f);
		playerObj.GetComponent<tk2dAnimatedSprite>().Play("StandDown");
		yield return new WaitForSeconds(3.0f);
		AudioController.Play("bus_door_open");

		frame_11OBJ.renderer.enabled = false;
		yield return new WaitForSeconds(1.0f);
		busSpriteOBJ.GetComponent<tk2dSprite>().SetSpriteTo("bus_01");
		yield return new WaitForSeconds(0.5f);
		busSpriteOBJ.GetComponent<tk2dSprite>().SetSpriteTo("bus_02");

		yield return new WaitForSeconds(1.0f);
		AudioController.Play("miaow");

		//move bus up away screen
		busParentOBJ.GetComponent<Animator>().Play("end_bus_leaving_to_the_sky");

		// The player sprite is hidden at the moment the bus leaving animation starts.
		playerObj.renderer.enabled = false;
		yield return new WaitForSeconds(1.0f);

		//move camera and cat blob toward cat
		cameraParentOBJ.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(2.0f);

		
		//move blob to around the house
		blobOBJ.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(4.0f);
		// ShowHeart is started without being awaited, so its two seconds of heart run alongside
		// the two-second wait that follows.
		AudioController.Play("purr");

		//cat petting
		StartCoroutine(ShowHeart());
		//wait
		yield return new WaitForSeconds(2.0f);

		busParentOBJ.GetComponent<Animator>().Play("end_bus_exit");
		AudioController.Play("bus_driveaway_end");
		AudioController.Stop("bus_idle");
		// The cat switches from its left pose to its up pose for the two seconds while the bus
		// drives off, then switches back.
		catBlobLeftObj.renderer.enabled = false;
		catBlobUpObj.renderer.enabled = true;
		yield return new WaitForSeconds(2.0f);

		catBlobLeftObj.renderer.enabled = true;
		catBlobUpObj.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);

		//"Game by"
		TextGameByOBJ.renderer.enabled = true;
		// The end loop starts here and nothing in this class stops it.
		AudioController.Play("End_loop");
		yield return new WaitForSeconds(2.0f);
		TextGameByOBJ.renderer.enabled = false;

		//"fart, TorraVio monster" animation
		TorraVioMonsterAnimOBJ.renderer.enabled = true;
		TorraVioMonsterAnimOBJ.GetComponent<Animator>().enabled = true;

		yield return new WaitForSeconds(0.5f);
		TextTorraVioOBJ.renderer.enabled = true;
		AudioController.Play("intro_fart");
		yield return new WaitForSeconds(4.0f);

		TorraVioMonsterAnimOBJ.renderer.enabled = false;
		TextTorraVioOBJ.renderer.enabled = false;

		yield return new WaitForSeconds(1.0f);
		TextManySound.renderer.enabled = true;
		TextSoundCreditList.renderer.enabled = true;
		// Sound-credit clicks count for the next five seconds only; ClickedSoundCredit clears the
		// flag, so at most one click is taken.
		canClickSoundCredit = true;
		AudioController.Play("miaow");
		StartCoroutine(ShowHeart());
		yield return new WaitForSeconds(5.0f);
		canClickSoundCredit = false;
		TextManySound.renderer.enabled = false;
		TextSoundCreditList.renderer.enabled = false;
		// TextSoundUrl is hidden here too, because a click late in the window leaves it showing: a
		// click at 4 of the 5 seconds would only hide it at 7.
		TextSoundUrl.renderer.enabled = false;

		//Logo + text
		LogoOBJ.renderer.enabled = true;
		LogoAnimOBJ.renderer.enabled = true;
		LogoAnimOBJ.GetComponent<tk2dAnimatedSprite>().Play("LogoAnim");
		yield return new WaitForSeconds(2.5f);
		TextThanksForOBJ.renderer.enabled = true;
		yield return new WaitForSeconds(1.0f);
		TextHeartOBJ.renderer.enabled = true;
		yield return new WaitForSeconds(4.0f);
		TextThanksForOBJ.renderer.enabled = false;
		TextHeartOBJ.renderer.enabled = false;
		TextMoreByIxsafenOBJ.renderer.enabled = true;
		// Set only at the very end, so the address click is possible only after the full sequence
		// has run.
		canClick = true;

		yield return null;
	}

	void OnCollisionEnter(Collision collision) {
		// Either of the player's two collider names arms the ending, and a line of monster talk
		// plays on each touch.
		if(collision.gameObject.name=="PlayerPosition" || collision.gameObject.name=="SpeedCollision"){
			AudioController.Play("monster_talk_02");
			canStartEnd = true;
		}
	}

	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.name=="PlayerPosition" || collision.gameObject.name=="SpeedCollision"){
			canStartEnd = false;
		}
	}


	IEnumerator Clicked(){
		// Cleared first so the address is copied once; nothing in the shown code sets canClick
		// again.
		canClick = false;
		TextMoreByIxsafenOBJ.renderer.enabled = false;
		TextUrlCopiedOBJ.renderer.enabled = true;
		TextHeartSmallerOBJ.renderer.enabled = true;
		copyURL();
		AudioController.Play("door_appear");
		yield return new WaitForSeconds(3.0f);
		// The copied-address text goes after three seconds, and the small heart 0.3 seconds after
		// that.
		TextUrlCopiedOBJ.renderer.enabled = false;
		yield return new WaitForSeconds(0.3f);
		TextHeartSmallerOBJ.renderer.enabled = false;
		yield return null;
	}

	IEnumerator ClickedSoundCredit(){
		canClickSoundCredit = false;
		TextSoundCreditList.renderer.enabled = false;
		TextSoundUrl.renderer.enabled = true;
		copyURLSound();
		AudioController.Play("door_appear");
		yield return new WaitForSeconds(3.0f);
		TextSoundUrl.renderer.enabled = false;
		yield return null;
	}

	IEnumerator ShowHeart(){
		// Shows the cat heart for two seconds; StartEnd starts this twice, once during the petting
		// and once with the sound credits.
		catHeartObj.renderer.enabled = true;
		yield return new WaitForSeconds(2.0f);
		catHeartObj.renderer.enabled = false;
		yield return null;
	}


	void copyURL() {
		// Puts text on the system clipboard through a temporary TextEditor; SelectAll is needed
		// because Copy copies only the selected text.
		TextEditor te =  new TextEditor ();
		te.content = new GUIContent("http://creator-site.example/");
		te.SelectAll ();
		te.Copy ();
	}

	void copyURLSound() {
		// Same clipboard steps as copyURL, with the sound-credits address.
		TextEditor te =  new TextEditor ();
		te.content = new GUIContent("http://creator-site.example/LoneSoundCredits.html");
		te.SelectAll ();
		te.Copy ();
	}




}
