/*
 * Scrolls this camera vertically. Each frame it starts from the current Y and applies manual
 * scrolling while the player rides the elevator tip and lockCam is false. It then runs any pending
 * speed ramps and automatic moves to the bottom or top, rounds Y to a whole unit, and clamps it
 * between minLimitY and maxLimitY before writing it back. Other scripts drive it by setting
 * moveUp, moveDown and lockCam.
 */
using UnityEngine;
 
public class levelSelectCam : MonoBehaviour 
{
	public PlayerController player;
	tongueElevatorTip tip;
	float x;
	float y;
	
    public float maxLimitY;
    public float minLimitY;
    
	public bool moveDown;
	public bool moveUp;
	public bool slowDown;
	public bool speedUp;
	public float camSpeed;
	public float camSpeedMax;
	public float camSpeedMin;
	
	public int camElevatorFollowSpeed;
	public bool lockCam;
	
	public tongueElevator tongueElevator;
	public GameObject tongueElevatorObj;
	
	bool moveingBottom;
	bool moveingTop;
	
	void Start ()
    {
		GameObject temp;
		temp = GameObject.Find("TipCollision");
		if (temp == null)
  		{
 			Debug.Log("ERROR! didn't find tempTip!!!");
  		}
		tip = temp.gameObject.GetComponent<tongueElevatorTip>();
		
		
		temp = GameObject.Find("TongueElevatorParent");
		if (temp == null) 
  		{
 			Debug.Log("ERROR! didn't find player in pushable script!!!");
  		}
		this.tongueElevator = temp.GetComponent<tongueElevator>();	
	}
	
	
	void Update ()
	{
        y = transform.position.y;
		
		if(tip.playerOn && !lockCam)
		{
			if(Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow))
			{
				y += camSpeed * Time.deltaTime;
				// Pressing up cancels a pending automatic move down without changing the speed,
				// while pressing down cancels a move up and restores camSpeedMax.
				if(moveDown)
				{
					moveDown = false;
				}
			}
			
			if(Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow))
			{
				y -= camSpeed * Time.deltaTime;
				if(moveUp)
				{
					moveUp = false;
					camSpeed = camSpeedMax;
				}
			}
		}
		
		if(slowDown)
		{
			slowDownSpeed();
		}
		
		if(speedUp)
		{
			speedUpSpeed();
		}
		
		if(moveDown)
		{
			moveBottom();
		}
		
		if(moveUp)
		{
			moveTop();
		}
		
		//Round
		y = Mathf.Round( y );
		
		//Limit
		if(y >= (maxLimitY))
		{
			y  = maxLimitY;
		}
		
		if(y <= minLimitY)
		{
			y = minLimitY;
		}
		
			
		
		transform.SetY(y);
	}
	
	
	/// <summary>
	/// Steps down at camSpeedMin until minLimitY, then clears moveDown and the latch, leaving the
	/// speed at camSpeedMin.
	/// </summary>
	void moveBottom()
	{
		if(tip.playerOn || moveingBottom)
		{
			// Latches so the move to the bottom finishes even after the player leaves the tip.
			moveingBottom = true;
			camSpeed = camSpeedMin;
			
			if(y >= (minLimitY))
			{
				y -= camSpeed * Time.deltaTime;
			}
			
			if(y <= minLimitY)
			{
				moveDown = false;
				camSpeed = camSpeedMin;
				moveingBottom = false;
			}
		}
	}
	
	void moveTop()
	{
		if(tip.playerOn || moveingTop)
		{
			moveingTop = true;
			camSpeed = camSpeedMin;
			
			if(y <= (maxLimitY))
			{
				y += camSpeed * Time.deltaTime;
			}
			
			if(y >= maxLimitY)
			{
				moveUp = false;
				// Unlike moveBottom, finishing at the top restores camSpeedMax.
				camSpeed = camSpeedMax;
				moveingTop = false;
			}
		}
	}
	
	void slowDownSpeed()
	{
		if(Input.GetKey("up") || Input.GetKey("down"))
		{
			// Lowers the speed by 30 units per second, but only while an arrow key is held, then
			// clamps at camSpeedMin and ends the ramp.
			camSpeed -= 30 * Time.deltaTime;
		}
		if(camSpeed <= camSpeedMin)
		{
			camSpeed = camSpeedMin;
			slowDown = false;
		}
	}
	
	void speedUpSpeed()
	{
		if(Input.GetKey("up") || Input.GetKey("down"))
		{
			// Raises the speed by 100 units per second up to a fixed 64. Example: from 20,
			// reaching 64 takes 0.44 s of held key.
			camSpeed += 100 * Time.deltaTime;
		}
		if(camSpeed >= 64f)
		{
			camSpeed = 64f;
			speedUp = false;
		}
	}
}
