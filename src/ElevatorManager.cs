/*
 * Sends the tongue elevator to a set height whenever the player is in one of five vertical bands
 * and is not riding its tip. Start looks up the camera, player, elevator and tip objects by scene
 * name, so all four must exist before Update runs. Update then reads the player's Y each frame and
 * picks a target for tongueElevator.callMove.
 */
using UnityEngine;

public class ElevatorManager : MonoBehaviour
{
    public Camera cameraObj;
    public levelSelectCam levelSelectCam;
    public PlayerController player;
    public GameObject playerObj;
    public tongueElevator tongueElevator;
    public GameObject tongueElevatorObj;
    public tongueElevatorTip tip;


    void Start()
    {
        // The camera's levelSelectCam component is needed only for the top band, where its
        // moveDown flag is cleared.
        cameraObj = GameObject.Find("tk2dCamera").camera;
        if (cameraObj)
        {
            levelSelectCam = cameraObj.gameObject.GetComponent<levelSelectCam>();
        }

        GameObject playerTempObj = GameObject.Find("Player");
        if (playerTempObj == null)
        {
            Debug.Log("ERROR! didn't find Player!!!");
        }
        player = playerTempObj.gameObject.GetComponent<PlayerController>();

        tongueElevatorObj = GameObject.Find ("TongueElevatorParent");
        if (tongueElevatorObj == null)
        {
            Debug.Log("Error collisionSideLeft is not found!");
        }
        tongueElevator = tongueElevatorObj.gameObject.GetComponent<tongueElevator>();

        GameObject tempTip = GameObject.Find ("TipCollision");
        if (tempTip == null)
        {
            Debug.Log("ERROR! didn't find tempTip!!!");
        }
        tip = tempTip.gameObject.GetComponent<tongueElevatorTip>();

    }

    void Update()
    {
        // While the player is on the tip no target is requested, so the elevator is not sent
        // elsewhere mid-ride. Bounds are exclusive and the bands do not overlap, so at most one
        // target is sent per frame. A player at Y 40 falls in 35 to 46 and requests 207, while Y
        // 46 or Y 100 requests nothing.
        if (!tip.playerOn)
        {
            if (player.transform.position.y > 35)
            {
                if (player.transform.position.y < 46)
                {
                    tongueElevator.callMove(207);
                }
            }
            if (player.transform.position.y > 118)
            {
                if (player.transform.position.y < 127)
                {
                    tongueElevator.callMove(287);
                }
            }
            if (player.transform.position.y > 201)
            {
                if (player.transform.position.y < 207)
                {
                    tongueElevator.callMove(369);
                }
            }
            if (player.transform.position.y > 281)
            {
                if (player.transform.position.y < 290)
                {
                    tongueElevator.callMove(451);
                }
            }
            if (player.transform.position.y > 364)
            {
                if (player.transform.position.y < 370)
                {
                    // Only the fifth band, 364 to 370, also clears the camera's moveDown flag.
                    tongueElevator.callMove(532);
                    levelSelectCam.moveDown = false;
                }
            }
        }
    }
}
