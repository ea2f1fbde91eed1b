/*
 * Runs the title intro. A timed chain of coroutines shows the credit screens and drives the bus
 * animations, then blinks a Z prompt. Pressing Z places the player and plays the logo and fade
 * animations. Start finds every scene object by name, hides the title renderers and begins the
 * chain; each step starts the next with StartCoroutine rather than waiting on it. Update polls
 * input and the public flags callCat, canPressZ and fadeForeground. The fade coroutine writes one
 * shared Color field to five sprites.
 */
using UnityEngine;
using System.Collections;

public class IntroManager : MonoBehaviour
{
    private GameObject volumeOBJ;
    private VolumeControl volume;
    public GameObject busParent;
    public GameObject bus;
    public GameObject cat;
    public GameObject introFade;
    public GameObject logo;
    public GameObject pressZ;
	public GameObject topWall;
	public GameObject windowHighlight;
	public GameObject windowMask;
	public GameObject doorObj;
    public GameObject introMonsterBG;
    public GameObject monsterTorraVioAnim;
    public GameObject title_GameBy;
    public GameObject title_TorraVio;
    public GameObject title_ClickForLolz;
    public GameObject title_SecretUrl;
    public GameObject absorbObj;
    public GameObject player;
    public PlayerController PlayerCrtl;
    public GameObject collisionBottom;
    public GameObject collisionIntro01;
    public GameObject collisionIntro02;
    public GameObject collisionIntro03;
    public GameObject collisionIntro04;
    public GameObject collisionIntro05;
    /// <summary>
    /// This one colour is written to all five faded sprites. Its RGB comes from the top wall sprite
    /// in Start, and FadeOutEffect lowers its alpha.
    /// </summary>
    private Color colorMaterial;

    /// <summary>
    /// Scales the fade rate; Start overwrites it with 0.01 whatever the Inspector holds.
    /// </summary>
    public float spriteAlpha = 1.0f;

    /// <summary>
    /// Seconds the Z prompt stays visible, and then hidden, on each blink.
    /// </summary>
    public float pressZBlinkSpeed = 0.0f;
    public float fadeSpeed = 0.0f;

    public bool canPressZ = false;
    public bool pressedZ = false;

    /// <summary>
    /// True only while the monster screen shows its click prompt. A left click in that window
    /// reveals the second title and sets clickedForInfo.
    /// </summary>
    public bool waitingForMouseClick = false;

    bool clickedForInfo = false;

    public bool fadeForeground = false;
    public bool calledFadeOut = false;

    public bool callCat = false;
    public bool calledCat = false;

    void Start()
    {
        volumeOBJ = GameObject.Find("Volume");
        volume = volumeOBJ.GetComponent<VolumeControl>();
        busParent = GameObject.Find("BusParent");
        bus = GameObject.Find("Bus");
        cat = GameObject.Find("Cat");
        introFade = GameObject.Find("IntroFade");
        logo = GameObject.Find("Logo");
        pressZ = GameObject.Find("PressZ");

		topWall = GameObject.Find("TopWall");
		windowHighlight = GameObject.Find("WindowHighlight");
		windowMask = GameObject.Find("WindowMask");
		doorObj = GameObject.Find("IntroDoorAnim");

        introMonsterBG = GameObject.Find("IntroMonsterBG");
        monsterTorraVioAnim = GameObject.Find("MonsterTorraVioAnim");
        title_GameBy = GameObject.Find("Title_GameBy");
        title_TorraVio = GameObject.Find("Title_TorraVio");
        title_ClickForLolz = GameObject.Find("Title_ClickForLolz");
        title_SecretUrl = GameObject.Find("Title_SecretUrl");
        // The credit screens start hidden and are switched on by the timed coroutines.
        introMonsterBG.GetComponent<MeshRenderer>().enabled = false;
        monsterTorraVioAnim.GetComponent<MeshRenderer>().enabled = false;
        title_GameBy.GetComponent<MeshRenderer>().enabled = false;
        title_TorraVio.GetComponent<MeshRenderer>().enabled = false;
        title_ClickForLolz.GetComponent<MeshRenderer>().enabled = false;
        title_SecretUrl.GetComponent<MeshRenderer>().enabled = false;

        absorbObj = GameObject.Find("AbsorbingGraphic");
        absorbObj.GetComponent<EnergyAbsorbing>().intro = true;

        collisionBottom = GameObject.Find("HorizontalBottom");
        // The bottom collider stays off during the intro. It is turned back on, and the five
        // Intro_ colliders are deactivated, once fadeForeground is set.
        collisionBottom.collider.enabled = false;
        collisionIntro01 = GameObject.Find("Intro_01");
        collisionIntro02 = GameObject.Find("Intro_02");
        collisionIntro03 = GameObject.Find("Intro_03");
        collisionIntro04 = GameObject.Find("Intro_04");
        collisionIntro05 = GameObject.Find("Intro_05");

        player = GameObject.Find("Player");
        PlayerCrtl = player.GetComponent<PlayerController>();

        // Alpha is forced to 1 so the fade always starts fully opaque, whatever alpha the top wall
        // sprite had.
        colorMaterial = topWall.GetComponent<tk2dSprite>().color;
        spriteAlpha = 0.01f;
        colorMaterial.a = 1.0f;

        StartCoroutine(IntroSequenceTorraVio());
        AudioController.PlayMusic("Vegetable Glimpse Alley");
    }

    void copyURL()
    {
        // Puts the fixed text on the system clipboard through a temporary TextEditor. SelectAll
        // comes first so that Copy takes the whole string.
        TextEditor te = new TextEditor();
        te.content = new GUIContent("http://creator-site.example/");
        te.SelectAll();
        te.Copy();
    }

    void Update()
    {
        // A click can repeat within the window; each one copies again and replays the sound.
        if (waitingForMouseClick && Input.GetMouseButtonDown(0))
        {
            title_ClickForLolz.GetComponent<MeshRenderer>().enabled = false;
            copyURL();
            AudioController.Play("door_appear");
            title_SecretUrl.GetComponent<MeshRenderer>().enabled = true;
            clickedForInfo = true;
            Debug.Log("Pressed left click.");
        }

        if (Input.GetKeyDown("i"))
        {
            // Starting the fade again runs a second loop on the same colour field. Both loops then
            // subtract each frame and the fade finishes sooner.
            StartCoroutine(FadeOutEffect());
        }

        if (Input.GetKeyDown("t"))
        {
            monsterTorraVioAnim.GetComponent<Animation>().Play();
        }

        if (callCat)
        {
            cat.animation.Play("intro_cat");
            callCat = false;
        }

        // pressedZ latches the first press so IntroSequence starts once. GetKey means a Z held
        // down from earlier also counts as soon as canPressZ turns true.
        if (canPressZ && !pressedZ)
        {
            if (Input.GetKey("z"))
            {
                pressedZ = true;
                pressZ.GetComponent<MeshRenderer>().enabled = false;
                StartCoroutine(IntroSequence());
                volume.hideIcon = true;
            }
        }

        if (fadeForeground)
        {
            // These lines run every frame while fadeForeground is true. calledFadeOut keeps the
            // fade and the isIntroScene change to a single time.
            collisionBottom.collider.enabled = true;
            collisionIntro01.gameObject.SetActive(false);
            collisionIntro02.gameObject.SetActive(false);
            collisionIntro03.gameObject.SetActive(false);
            collisionIntro04.gameObject.SetActive(false);
            collisionIntro05.gameObject.SetActive(false);
            if (!calledFadeOut)
            {
                PlayerCrtl.isIntroScene = false;
                StartCoroutine(FadeOutEffect());
                calledFadeOut = true;
            }
        }
    }

    /// <summary>
    /// Runs alongside IntroSequenceTorraVio: the arrival sound plays 5 s after Start and the idle
    /// sound at 7 s.
    /// </summary>
    IEnumerator IntroSounds()
    {
        yield return new WaitForSeconds(5f);
        AudioController.Play("bus_arrive");
        yield return new WaitForSeconds(2f);
        AudioController.Play("bus_idle");
        yield return null;
    }

    /// <summary>
    /// First link of the chain. Counting from Start, the credit screen appears at 4 s and the bus
    /// step begins at 7 s. Sound editing is locked while a credit screen is up and unlocked when it
    /// closes.
    /// </summary>
    IEnumerator IntroSequenceTorraVio()
    {
        StartCoroutine(IntroSounds());
        yield return new WaitForSeconds(4);
        volume.canEditSound = false;
        introMonsterBG.GetComponent<MeshRenderer>().enabled = true;
        title_GameBy.GetComponent<MeshRenderer>().enabled = true;
        yield return new WaitForSeconds(3);
        StartCoroutine(IntroSequenceBus());
        yield return null;
    }

    IEnumerator IntroSequenceBus()
    {
        volume.canEditSound = true;
        introMonsterBG.GetComponent<MeshRenderer>().enabled = false;
        title_GameBy.GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(0.3f);
        // With the 0.3 s and 0.5 s waits, the bus animation starts at 7.3 s and the monster step
        // begins at 7.8 s.
        busParent.animation.Play("intro_bus_part1");
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(IntroSequenceShowMonster());
        yield return null;
    }

    IEnumerator IntroSequenceShowMonster()
    {
        // Counting on from 7.8 s: door sound and monster at 8.8 s, name title at 9.8 s, click
        // prompt at 10.8 s. The screen closes at 13.7 s, or at 14.7 s if the player clicked before
        // the 2.9 s wait ended.
        yield return new WaitForSeconds(1);
        AudioController.Play("bus_door_open");
        volume.canEditSound = false;
        introMonsterBG.GetComponent<MeshRenderer>().enabled = true;
        monsterTorraVioAnim.GetComponent<MeshRenderer>().enabled = true;
        monsterTorraVioAnim.GetComponent<Animation>().Play();
        yield return new WaitForSeconds(1);
        title_TorraVio.GetComponent<MeshRenderer>().enabled = true;
        AudioController.Play("intro_fart");
        yield return new WaitForSeconds(1);
        title_ClickForLolz.GetComponent<MeshRenderer>().enabled = true;
        waitingForMouseClick = true;
        yield return new WaitForSeconds(2.9f);
        // clickedForInfo is checked only once, after the 2.9 s wait. waitingForMouseClick is
        // cleared below, so clicks after that do nothing.
        if (clickedForInfo)
        {
            yield return new WaitForSeconds(1f);

        }
        title_ClickForLolz.GetComponent<MeshRenderer>().enabled = false;
        title_SecretUrl.GetComponent<MeshRenderer>().enabled = false;
        waitingForMouseClick = false;
        volume.canEditSound = true;
        introMonsterBG.GetComponent<MeshRenderer>().enabled = false;
        monsterTorraVioAnim.GetComponent<MeshRenderer>().enabled = false;
        title_TorraVio.GetComponent<MeshRenderer>().enabled = false;

        // Stops whatever animation is playing on the bus object before the prompt appears.
        bus.animation.Stop();

        StartCoroutine(ShowPressZ());
        yield return null;
    }

    IEnumerator ShowPressZ()
    {
        yield return new WaitForSeconds(0.2f);
        // Blinking starts before canPressZ is set; both happen 0.2 s after the monster screen
        // closes.
        StartCoroutine(PressZBlink());
        canPressZ = true;
        yield return null;
    }

    IEnumerator IntroSequence()
    {

        // Places the player at a fixed intro spot facing down. It also clears the absorb graphic's
        // intro flag, undoing what Start set.
        player.transform.SetX(381.0f);
        player.transform.SetY(26.3f);
        PlayerCrtl.facing = Direction.Down;
        absorbObj.GetComponent<EnergyAbsorbing>().intro = false;

        busParent.animation.Play("intro_bus_part2");
        bus.animation.Play("bus_bounce");
        AudioController.Play("bus_driveaway");
        AudioController.Stop("bus_idle");

        // One second after Z, the logo and fade animations start together.
        yield return new WaitForSeconds(1);
        logo.animation.Play("intrologo");
        introFade.animation.Play("intro_fadeout");
        yield return new WaitForSeconds(1);
        yield break;
    }

    IEnumerator PressZBlink()
    {
        if (pressedZ)
            yield return null;

        // Each cycle shows the prompt for pressZBlinkSpeed and then hides it for pressZBlinkSpeed.
        // pressedZ is checked only between cycles, and the final hide leaves the prompt hidden
        // when the loop exits.
        while (!pressedZ)
        {
            yield return new WaitForSeconds(pressZBlinkSpeed);

            if (!pressedZ)
                pressZ.GetComponent<MeshRenderer>().enabled = true;
            else
                pressZ.GetComponent<MeshRenderer>().enabled = false;

            yield return new WaitForSeconds(pressZBlinkSpeed);
            pressZ.GetComponent<MeshRenderer>().enabled = false;
        }
    }

	IEnumerator FadeOutEffect()
    {
		// Alpha drops by spriteAlpha * fadeSpeed per second. With spriteAlpha 0.01 and fadeSpeed
		// 50 that is 0.5 per second, so the sprites vanish in about 2 s. The loop ends on the
		// first frame alpha reaches 0 or below.
		while (colorMaterial.a > 0)
        {
            colorMaterial.a -= (spriteAlpha * fadeSpeed) * Time.deltaTime;
            topWall.GetComponent<tk2dSprite>().color = colorMaterial;
            cat.GetComponent<tk2dSprite>().color = colorMaterial;
			windowHighlight.GetComponent<tk2dSprite>().color = colorMaterial;
            windowMask.GetComponent<tk2dSprite>().color = colorMaterial;
			doorObj.GetComponent<tk2dSprite>().color = colorMaterial;
			yield return null;
		}
    }

    IEnumerator FadeOut(float time, Material material)
    {
        // cutoff rises by 1/time each frame, not each second, so time counts frames: time 10
        // reaches 1 after 10 frames. The material's _Cutoff shader float is written at every step.
        float cutoff = 0;
        float rate = 1.0f / time;

        while (cutoff < 1)
        {
            cutoff += rate;
            material.SetFloat("_Cutoff", cutoff);
            yield return null;
        }
    }
}
