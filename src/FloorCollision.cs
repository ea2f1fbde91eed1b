/*
 * Keeps a floor collider 3 units higher while the player slides down a diagonal. When either of
 * the player's collision objects touches it, the player's diagonal, collision and faked-input
 * flags are reset. mainY is captured once in Start, so any other change to local Y is overwritten
 * each frame.
 */
using UnityEngine;

public class FloorCollision : MonoBehaviour
{
    public PlayerController player;
    public GameObject playerObj;
    public float mainY;

    void Start()
    {
        GameObject tempObject = GameObject.Find("Player");
        if (tempObject == null)
        {
            Debug.Log("ERROR! didn't find playerTrail!!!");
        }
        player = tempObject.gameObject.GetComponent<PlayerController>();

        mainY = transform.localPosition.y;
    }

    void Update()
    {
        if (player.goingDownDiagonal)
        {
            transform.SetLocalY(mainY + 3);
        }
        else
        {
            transform.SetLocalY(mainY);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
        {
            // Clearing goingDownDiagonal here also makes the next Update drop the floor back to
            // mainY.
            player.goingDownDiagonal = false;
            player.disableCollisions = false;
            player.fakeLeftKeypress = false;
            player.fakeRightKeypress = false;
        }
    }
}
