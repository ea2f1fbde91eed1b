/*
 * Restarts the current scene when R is released, with a closing animation before the reload and an
 * opening one after it. The restart spans two instances of this component. isRestarting and
 * isOutro are static and survive Application.LoadLevel, while the instance flags reset to false.
 * The reloaded instance's Update therefore sees isOutro and plays the second half.
 */
using UnityEngine;
using System.Collections;

public class LevelRestart : MonoBehaviour
{
    public GameObject restartEffectObj;
    private Animation animTongueInMouth;
    public static bool isRestarting = false;
    private bool isIntro = false;
    private bool animIntro = false;
    private static bool isOutro = false;
    private bool animOutro = false;

    void Start()
    {
        restartEffectObj = GameObject.Find("RestartEffect");
        if (restartEffectObj == null)
        {
            Debug.Log("Error RestartEffect is not found!");
        }
        else
        {
            animTongueInMouth = restartEffectObj.gameObject.GetComponent<Animation>();
        }
    }

    void Update()
    {
        // These branches start a new coroutine on every frame the flags hold; animIntro and
        // animOutro keep each animation from starting more than once.
        if (isRestarting)
        {
            if (isIntro)
            {
                StartCoroutine(playIntro());
            }
            else if (isOutro)
            {
                StartCoroutine(playOutro());
            }
        }
        if (Input.GetKeyUp("r"))
        {
            // Ignored while a restart is under way, so repeated presses do not stack.
            if (!isRestarting)
            {
                StartCoroutine(restart());
            }
        }
    }

    IEnumerator restart()
    {
        AudioController.Stop("Vegetable Glimpse Alley", 1f);
        AudioController.Play("restart_sound");
        isRestarting = true;
        isIntro = true;
        yield return new WaitForSeconds(2f);
    }

    IEnumerator playIntro()
    {
        if (!animTongueInMouth.IsPlaying("restart_start") && !animIntro)
        {
            // Clamp makes the clip play once instead of looping.
            animTongueInMouth["restart_start"].wrapMode = WrapMode.Clamp;
            animTongueInMouth.Play("restart_start");
            animIntro = true;
        }
        yield return new WaitForSeconds(0.4f);
        // Set before the reload because only static fields carry over into the new scene.
        isOutro = true;
        Application.LoadLevel(Application.loadedLevel);
    }

    IEnumerator playOutro()
    {
        if (!animTongueInMouth.IsPlaying("restart_end") && !animOutro)
        {
            animTongueInMouth["restart_end"].wrapMode = WrapMode.Clamp;
            animTongueInMouth.Play("restart_end");
            animOutro = true;
        }
        yield return new WaitForSeconds(0.2f);
        // Clearing isRestarting 0.2 s after the reload stops new coroutines from starting and
        // allows the next R press.
        isIntro = false;
        animIntro = false;
        isOutro = false;
        animOutro = false;
        isRestarting = false;
        yield return new WaitForSeconds(0.6f);
        // Music restarts only if it is not already playing.
        if (!AudioController.IsPlaying("Vegetable Glimpse Alley"))
        {
            AudioController.Play("Vegetable Glimpse Alley", 1f, 0.0f, 0.0f);
        }
    }
}
