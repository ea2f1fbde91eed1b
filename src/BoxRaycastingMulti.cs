/*
 * Detects contact on each side of an object by casting short rays from tagged child points, and
 * exposes four public flags other scripts can read. Start collects the points once, from the
 * children of the first child. Every Update then rebuilds the rays from the points' current
 * positions, casts them, and draws them when showRays is set. Each point's tag (raycastBottom,
 * raycastTop, raycastLeft or raycastRight) picks its ray's direction, and hits on objects that
 * isNoContact accepts are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

/*------------------------------------
 * BoxRaycastingMulti
 * -----------------------------------
 * 2D Raycasting for AABB Collisions
 * -----------------------------------
 */

public class BoxRaycastingMulti : MonoBehaviour {
    //CollisionDetection Variables
    [HideInInspector]
    public bool collisionUp, collisionDown, collisionLeft, collisionRight;
    [HideInInspector]
    public bool showRays;
    /// <summary>
    /// Length of every ray in world units; checkCollision adds 0.001 to it when casting, but
    /// drawRaycast does not.
    /// </summary>
    [HideInInspector]
    public float rayDistance;
    /// <summary>
    /// Reset at the start of each checkCollision and then written by each cast in turn.
    /// </summary>
    [HideInInspector]
    public RaycastHit TileHit;
    [HideInInspector]
    public List<GameObject> rayPoints;
    [HideInInspector]
    public List<Ray> rays, raysBottom, raysTop, raysLeft, raysRight;

    void Start () {
        // The list must exist before getRays appends to it.
        rayPoints = new List<GameObject>();
        getRays();
    }

    void Update()
    {
        // Collision runs first, so the debug lines use the same point positions as that frame's
        // casts.
        checkCollision();
        if (showRays)
        {
            drawRaycast();
        }
    }

    /// <summary>
    /// Draws a red line from each point for rayDistance in its tag's direction. Points with any
    /// other tag are skipped, and the lines leave out the 0.001 margin used in the casts.
    /// </summary>
    void drawRaycast()// An update method, used when debug mode is on
    {
        for(int i = 0; i < rayPoints.Count; i++)
        {
            if(rayPoints[i].gameObject.tag == "raycastBottom")
                Debug.DrawLine(rayPoints[i].gameObject.transform.position, new Vector3(rayPoints[i].gameObject.transform.position.x, (rayPoints[i].gameObject.transform.position.y - rayDistance), rayPoints[i].gameObject.transform.position.z), Color.red);
            if (rayPoints[i].gameObject.tag == "raycastTop")
                Debug.DrawLine(rayPoints[i].gameObject.transform.position, new Vector3(rayPoints[i].gameObject.transform.position.x, (rayPoints[i].gameObject.transform.position.y + rayDistance), rayPoints[i].gameObject.transform.position.z), Color.red);
            if (rayPoints[i].gameObject.tag == "raycastLeft")
                Debug.DrawLine(rayPoints[i].gameObject.transform.position, new Vector3((rayPoints[i].gameObject.transform.position.x - rayDistance), rayPoints[i].gameObject.transform.position.y, rayPoints[i].gameObject.transform.position.z), Color.red);
            if (rayPoints[i].gameObject.tag == "raycastRight")
                Debug.DrawLine(rayPoints[i].gameObject.transform.position, new Vector3((rayPoints[i].gameObject.transform.position.x + rayDistance), rayPoints[i].gameObject.transform.position.y, rayPoints[i].gameObject.transform.position.z), Color.red);
        }
    }
    
    void getRays()
    {  
        //Goes through all the children of the BoxRayCasting Object, and adds them to a list of GameObjects, this is then used to calculate ray starting positions and directions
        List<GameObject> rayPointHolder = gameObject.GetChildren();
        // Only the first entry from gameObject.GetChildren is used, and its own children become
        // the ray points; an empty result makes the [0] index throw.
        List<GameObject> ObjectList = rayPointHolder[0].GetChildren();
   
        for (int i = 0; i < ObjectList.Count; i++)
        {
            // Logs each point's index and name once, at startup.
            Debug.Log(i + " " + ObjectList[i].gameObject.name);
            rayPoints.Add(ObjectList[i]);
        }     
    }
    
    /// <summary>
    /// Objects with these tags never count as contact, so a ray that hits the player or a
    /// level-exit trigger clears its side's flag. It is virtual, so subclasses can change this set.
    /// </summary>
    protected virtual bool isNoContact(GameObject hit)
    {
        return hit.CompareTag("Player") || hit.CompareTag("LevelExitTrigger");
    }

    void checkCollision()
    {
        //checks is any of the raypoints are currently touching any game objects

        List<Ray> tempListBottom = new List<Ray>(); //temporary lists, used to reduce clutter of the original list
        List<Ray> tempListTop = new List<Ray>();
        List<Ray> tempListLeft = new List<Ray>();
        List<Ray> tempListRight = new List<Ray>();

        // Starts each frame from an empty hit; each cast below writes into it.
        TileHit = new RaycastHit();

        for (int i = 0; i < rayPoints.Count; i++)
        {       
            if (rayPoints[i].gameObject.tag == "raycastBottom")
            {
                // The origin takes x and y from the point but z from this object, so every ray
                // lies in this object's z plane.
                tempListBottom.Add(new Ray(new Vector3(rayPoints[i].gameObject.transform.position.x,rayPoints[i].gameObject.transform.position.y, gameObject.transform.position.z), Vector3.down));
            }

            if (rayPoints[i].gameObject.tag == "raycastTop")
            {
                tempListTop.Add(new Ray(new Vector3(rayPoints[i].gameObject.transform.position.x, rayPoints[i].gameObject.transform.position.y, gameObject.transform.position.z), Vector3.up));

            }

            if (rayPoints[i].gameObject.tag == "raycastLeft")
            {
                tempListLeft.Add(new Ray(new Vector3(rayPoints[i].gameObject.transform.position.x, rayPoints[i].gameObject.transform.position.y, gameObject.transform.position.z), Vector3.left));
 

            }

            if (rayPoints[i].gameObject.tag == "raycastRight")
            {
                tempListRight.Add(new Ray(new Vector3(rayPoints[i].gameObject.transform.position.x, rayPoints[i].gameObject.transform.position.y, gameObject.transform.position.z), Vector3.right));


            }
        }

        // A side's flag ends true only if some ray hits an object that isNoContact rejects, and
        // the loop stops at the first such ray. A hit on an excluded object sets the flag false,
        // but scanning continues. A side with no points keeps the previous frame's value.
        for (int i = 0; i < tempListBottom.Count; i++)
        {       
            // The extra 0.001 lets a surface exactly rayDistance away still count. For example, a
            // rayDistance of 0.5 casts 0.501 units.
            if (Physics.Raycast(tempListBottom[i], out TileHit, (rayDistance + 0.001f)))
            {
                collisionDown = true;
                if(isNoContact(TileHit.collider.gameObject))
                {
                    collisionDown = false;
                }
            }
            else
            {
                collisionDown = false;
            }

            if(collisionDown == true)
            {
                break;
            }            
        }

        // Top, left and right follow the same rule as bottom, each with its own list and flag.
        for (int i = 0; i < tempListTop.Count; i++)
        {
            if (Physics.Raycast(tempListTop[i], out TileHit, (rayDistance + 0.001f)))
            {
                collisionUp = true;
                if(isNoContact(TileHit.collider.gameObject))
                {
                    collisionUp = false;
                }
            }
            else
            {
                collisionUp = false;
            }

            if(collisionUp == true)
            {
                break;
            }
        }

        for (int i = 0; i < tempListLeft.Count; i++)
        {
            if (Physics.Raycast(tempListLeft[i], out TileHit, (rayDistance + 0.001f)))
            {
                collisionLeft = true;
                if(isNoContact(TileHit.collider.gameObject))
                {
                    collisionLeft = false;
                }
            }
            else
            {
                collisionLeft = false;
            }

            if(collisionLeft == true)
            {
                break;
            }
        }

        for (int i = 0; i < tempListRight.Count; i++)
        {
            if (Physics.Raycast(tempListRight[i], out TileHit, (rayDistance + 0.001f)))
            {
                collisionRight = true;
                if(isNoContact(TileHit.collider.gameObject))
                {
                    collisionRight = false;
                }
            }
            else
            {
                collisionRight = false;
            }

            if(collisionRight == true)
            {
                break;
            }
        }
    }
}
