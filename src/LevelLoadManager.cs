/*
 * Holds the chosen floor name and four floor lock flags in static fields, so they survive scene
 * loads, and exposes them through a lazily created singleton. MovePlayer looks up the player,
 * camera, tongue elevator and animation manager by name. It then places them for the floor stored
 * in Floor. The player positions it sets fall inside the bands ElevatorManager watches.
 */
using UnityEngine;

public class LevelLoadManager : MonoBehaviour {

    public PlayerController player;
    public GameObject playerObj;
    public Camera cameraObj;
    public levelSelectCam levelSelectCam;
    public GameObject tongueElevator;
    public animManager animMana;
    public int number;

    /// <summary>
    /// Starts with a value that matches none of floor1 to floor5, so MovePlayer then only sets the
    /// player's facing.
    /// </summary>
    static string floor = "initiate message";
    /// <summary>
    /// Floors 2 to 5 start locked; LevelLockManager reads and clears these through Instance.
    /// </summary>
    public static bool floorLock2 = true;
    public static bool floorLock3 = true;
    public static bool floorLock4 = true;
    public static bool floorLock5 = true;

    private static LevelLoadManager instance;
    public static LevelLoadManager Instance
    {
        get
        {
            // On first access, if no instance is stored, a new GameObject is created with this
            // component. The static flags are shared whichever instance is used.
            return instance ?? (instance = new GameObject("LevelLoadManager").AddComponent<LevelLoadManager>());
        }
    }

    public void PlayAudio(AudioClip clip)
    {
        // Uses the AudioSource on this GameObject; Instance adds none when it creates one.
        audio.clip = clip;
        audio.Play();
    }

    public string Floor
    {
        get { return floor; }
        set { floor = value; }
    }

    public bool FloorLock2
    {
        get { return floorLock2; }
        set { floorLock2 = value; }
    }
    public bool FloorLock3
    {
        get { return floorLock3; }
        set { floorLock3 = value; }
    }
    public bool FloorLock4
    {
        get { return floorLock4; }
        set { floorLock4 = value; }
    }
    public bool FloorLock5
    {
        get { return floorLock5; }
        set { floorLock5 = value; }
    }

    public void LogCurrentFloor()
    {
        Debug.Log("Current floor:  " + floor);
    }

    public void MovePlayer()
    {
        GameObject playerTempObj = GameObject.Find("Player");
        if (playerTempObj == null)
        {
            Debug.Log("ERROR! didn't find Player!!!");
        }
        player = playerTempObj.gameObject.GetComponent<PlayerController>();

        cameraObj = GameObject.Find("tk2dCamera").camera;
        if (cameraObj)
        {
            levelSelectCam = cameraObj.gameObject.GetComponent<levelSelectCam>();
        }

        if (!levelSelectCam)
        {
            Debug.Log("Can't find script");
        }

        GameObject elevatorTemp = GameObject.Find("TongueElevatorParent");
        if (!elevatorTemp)
        {
            Debug.Log("Can't find tongue elevator");
        }

        GameObject animTopManager = GameObject.Find("AnimTopManager");
        animMana = animTopManager.GetComponent<animManager>();

        // Each floor puts the player inside one ElevatorManager band: floor2's Y 123 lies in 118
        // to 127, and floor3's 206 in 201 to 207. Floor names must match exactly, case included.
        player.facing = Direction.Down;

        if (floor == "floor1")
        {
            player.transform.SetX(177);
            player.transform.SetY(40.0f);
            elevatorTemp.gameObject.transform.SetY(207);
        }

        if (floor == "floor2")
        {
            player.transform.SetX(183);
            player.transform.SetY(123.0f);
            elevatorTemp.gameObject.transform.SetY(255);
            // Floors 2 to 5 also set the animation manager's playFakeUp flag, and floors 3 to 5
            // move the select camera as well.
            animMana.playFakeUp = true;
        }

        if (floor == "floor3")
        {
            player.transform.SetX(183);
            player.transform.SetY(206.0f);
            levelSelectCam.transform.SetY(78);
            elevatorTemp.gameObject.transform.SetY(337);
            animMana.playFakeUp = true;
        }

        if (floor == "floor4")
        {
            player.transform.SetX(183);
            player.transform.SetY(284.0f);
            levelSelectCam.transform.SetY(115);
            elevatorTemp.gameObject.transform.SetY(421);
            animMana.playFakeUp = true;
        }

        if (floor == "floor5")
        {
            player.transform.SetX(183);
            player.transform.SetY(367.0f);
            levelSelectCam.transform.SetY(304);
            elevatorTemp.gameObject.transform.SetY(503);
            animMana.playFakeUp = true;
        }
    }
}
