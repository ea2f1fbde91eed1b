/*
 * Each frame reads the player trail's local Y and steers levelSelectCam. At or above 324 it
 * requests an automatic move up and locks manual scrolling. At or below 134 it requests a move
 * down and locks. Strictly between the two, it unlocks the camera so manual scrolling resumes.
 */
using UnityEngine;

public class camSelectController : MonoBehaviour
{
	public Camera cameraObj;
	public levelSelectCam levelSelectCam;
	
	public bool goingDown;
	public bool goingUp;
	
	public GameObject playerTrail;
	public float playerY;
	
    // Use this for initialization
    void Start()
    {
        cameraObj = GameObject.Find("tk2dCamera").camera;
        if(cameraObj){
            levelSelectCam = cameraObj.gameObject.GetComponent<levelSelectCam>();
        }
        if(!levelSelectCam){
            Debug.Log("Can't find script");
        }
		
		GameObject temp;
		temp = GameObject.Find("PlayerTrail");
		if (temp == null) 
  		{
 			Debug.Log("ERROR! didn't find playerTrail!!!");
  		}
    }
    
    // Update is called once per frame
    void Update()
    {
		playerY = playerTrail.transform.localPosition.y;
		
		if(playerY >= 324)
		{
            levelSelectCam.moveUp = true;
            levelSelectCam.lockCam = true;
        }
		
        if(playerY <= 134)
		{    
            levelSelectCam.moveDown = true;
            levelSelectCam.lockCam = true;
        }
		
		// Strict bounds, so Y exactly 134 or 324 keeps the camera locked.
		if(playerY > 134 && playerY < 324)
		{
			levelSelectCam.lockCam = false;
		}
    }
}
