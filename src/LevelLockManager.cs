/*
 * Shows which tower floors are open. For each of floors 2 to 5 it turns off a dark overlay, moves
 * a door forward, disables a blocking collider and swaps the background sprite. Lock state comes
 * from LevelLoadManager's static FloorLock flags. The static floorNUnlocked flags record that the
 * animated unlock has played, so after a scene reload an open floor appears at once without the
 * flicker. Start finds all sixteen objects by name before the first unlockFloors call, which needs
 * them.
 */
using UnityEngine;
using System.Collections;

public class LevelLockManager : MonoBehaviour
{
    public GameObject darkGraphicF2;
    public GameObject darkGraphicF3;
    public GameObject darkGraphicF4;
    public GameObject darkGraphicF5;
    public GameObject bgGraphicF2;
    public GameObject bgGraphicF3;
    public GameObject bgGraphicF4;
    public GameObject bgGraphicF5;
    public GameObject doorF2;
    public GameObject doorF3;
    public GameObject doorF4;
    public GameObject doorF5;
    public GameObject doorColF2;
    public GameObject doorColF3;
    public GameObject doorColF4;
    public GameObject doorColF5;

    /// <summary>
    /// Static, so they persist across scene loads. Each is set true as soon as that floor's
    /// animated unlock is started.
    /// </summary>
    public static bool floor2Unlocked = false;
    public static bool floor3Unlocked = false;
    public static bool floor4Unlocked = false;
    public static bool floor5Unlocked = false;

    void Start()
    {
        darkGraphicF2 = GameObject.Find("MiddleDarkFloor2");
        darkGraphicF3 = GameObject.Find("MiddleDarkFloor3");
        darkGraphicF4 = GameObject.Find("MiddleDarkFloor4");
        darkGraphicF5 = GameObject.Find("MiddleDarkFloor5");
        bgGraphicF2 = GameObject.Find("MiddleFloor2");
        bgGraphicF3 = GameObject.Find("MiddleFloor3");
        bgGraphicF4 = GameObject.Find("MiddleFloor4");
        bgGraphicF5 = GameObject.Find("MiddleFloor5");
        doorF2 = GameObject.Find("Door2");
        doorF3 = GameObject.Find("Door3");
        doorF4 = GameObject.Find("Door4");
        doorF5 = GameObject.Find("Door5");
        doorColF2 = GameObject.Find("HorizontalFloor2Lock");
        doorColF3 = GameObject.Find("HorizontalFloor3Lock");
        doorColF4 = GameObject.Find("HorizontalFloor4Lock");
        doorColF5 = GameObject.Find("HorizontalFloor5Lock");
        unlockFloors();
    }

    void Update()
    {
        // GetKey fires on every frame the key is held, so unlockFloors can run many times. The
        // floorNUnlocked flags send every run after the first down the instant path.
        if (Input.GetKey("1") && EnableDebug.isDebugMode)
        {
            LevelLoadManager.Instance.FloorLock2 = false;
            LevelLoadManager.Instance.FloorLock3 = false;
            LevelLoadManager.Instance.FloorLock4 = false;
            LevelLoadManager.Instance.FloorLock5 = false;
            unlockFloors();
        }
        if (Input.GetKey("2") && EnableDebug.isDebugMode)
        {
            LevelLoadManager.Instance.FloorLock2 = false;
            unlockFloors();
        }
        if (Input.GetKey("3") && EnableDebug.isDebugMode)
        {
            LevelLoadManager.Instance.FloorLock3 = false;
            unlockFloors();
        }
        if (Input.GetKey("4") && EnableDebug.isDebugMode)
        {
            LevelLoadManager.Instance.FloorLock4 = false;
            unlockFloors();
        }
        if (Input.GetKey("5") && EnableDebug.isDebugMode)
        {
            LevelLoadManager.Instance.FloorLock5 = false;
            unlockFloors();
        }
        if (Input.GetKey("6") && EnableDebug.isDebugMode)
        {
            // Shows floor 2 as open without clearing its lock or setting floor2Unlocked.
            StartCoroutine(InstantUnlockFloor(darkGraphicF2, doorF2, doorColF2, bgGraphicF2));
        }
    }

    void unlockFloors()
    {
        // For each floor, already recorded as unlocked means an instant unlock. Not recorded with
        // the lock cleared means an animated unlock, which is then recorded. Otherwise the floor
        // stays dark. The four floors are checked independently, so any mix can be open.
        if (!floor2Unlocked)
        {
            if (!LevelLoadManager.Instance.FloorLock2)
            {
                StartCoroutine(UnlockFloor(darkGraphicF2, doorF2, doorColF2, bgGraphicF2));
                // Set at once, before the coroutine finishes, so a second call during the 2.5 s
                // animation takes the instant path.
                floor2Unlocked = true;
            }
        }
        else
        {
            StartCoroutine(InstantUnlockFloor(darkGraphicF2, doorF2, doorColF2, bgGraphicF2));
        }

        if (!floor3Unlocked)
        {
            if (!LevelLoadManager.Instance.FloorLock3)
            {
                StartCoroutine(UnlockFloor(darkGraphicF3, doorF3, doorColF3, bgGraphicF3));
                floor3Unlocked = true;
            }
        }
        else
        {
            StartCoroutine(InstantUnlockFloor(darkGraphicF3, doorF3, doorColF3, bgGraphicF3));
        }
        if (!floor4Unlocked)
        {
            if (!LevelLoadManager.Instance.FloorLock4)
            {
                StartCoroutine(UnlockFloor(darkGraphicF4, doorF4, doorColF4, bgGraphicF4));
                floor4Unlocked = true;
            }
        }
        else
        {
            StartCoroutine(InstantUnlockFloor(darkGraphicF4, doorF4, doorColF4, bgGraphicF4));
        }

        if (!floor5Unlocked)
        {
            if (!LevelLoadManager.Instance.FloorLock5)
            {
                StartCoroutine(UnlockFloor(darkGraphicF5, doorF5, doorColF5, bgGraphicF5));
                floor5Unlocked = true;
            }
        }
        else
        {
            StartCoroutine(InstantUnlockFloor(darkGraphicF5, doorF5, doorColF5, bgGraphicF5));
        }
    }

    void instantUnlockFloors()
    {
        if (floor2Unlocked)
        {
            StartCoroutine(InstantUnlockFloor(darkGraphicF2, doorF2, doorColF2, bgGraphicF2));
        }
    }

    IEnumerator startUnlockCheck()
    {
        // Reruns the floor check 0.1 s after it is started.
        yield return new WaitForSeconds(0.1f);
        unlockFloors();
    }

    IEnumerator UnlockFloor(GameObject darkLayer, GameObject doorToShow, GameObject doorCol, GameObject bgGraphic)
    {
        // Timeline: overlay off at 0 s, back on at 0.8 s and off again at 1.0 s. At 2.5 s the door
        // sound plays and the door, collider and background change.
        AudioController.Play("lights_on");
        AudioController.Play("lights_loop");
        darkLayer.GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(0.8f);
        darkLayer.GetComponent<MeshRenderer>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        darkLayer.GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(1.5f);
        AudioController.Play("door_appear");
        // The door, collider and background end in the same state as in InstantUnlockFloor, which
        // uses the same local Z and sprite name.
        doorToShow.transform.SetLocalZ(69.94678f);
        doorCol.SetActive(false);
        bgGraphic.GetComponent<tk2dSprite>().SetSpriteTo("tower_middle");
    }

    IEnumerator InstantUnlockFloor(GameObject darkLayer, GameObject doorToShow, GameObject doorCol, GameObject bgGraphic)
    {
        // Applies the final state in a single frame with no sound; the trailing wait does not
        // change the result.
        darkLayer.GetComponent<MeshRenderer>().enabled = false;
        doorToShow.transform.SetLocalZ(69.94678f);
        doorCol.SetActive(false);
        bgGraphic.GetComponent<tk2dSprite>().SetSpriteTo("tower_middle");
        yield return new WaitForSeconds(0.1f);
    }
}
