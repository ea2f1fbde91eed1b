/*
 * Moves the elevator object vertically. While the tip reports the player on, the player is
 * parented to it with Y locked, and w/s or the arrow keys move it at elevatorSpeed units per
 * second; otherwise the player is released. Y is clamped to 207..540 every frame, and topLimit is
 * set at the top. callMove and moveTo add an automatic move of one unit per frame toward a target
 * height, which Update continues while moveing is true.
 */
using UnityEngine;

public class tongueElevator : MonoBehaviour 
{
	public GameObject TongueElevatorParent;
	
	public float elevatorSpeed;
	
	public bool playerOn;
	
	public PlayerController player;
	public tongueElevatorTip tip;
	
	public bool topLimit;
	public bool moveing;
	public float position;
	float tempY;
	public bool goingUp;
	public bool goingDown;
	
    // Use this for initialization
    void Start()
    {
		TongueElevatorParent = this.gameObject;
		
  		GameObject temp;
		temp = GameObject.Find("Player");
		if (temp == null) 
  		{
 			Debug.Log("ERROR! didn't find player in pushable script!!!");
  		}
		player = temp.GetComponent<PlayerController>();
		
		temp = GameObject.Find("TipCollision");
		if (temp == null)
  		{
 			Debug.Log("ERROR! didn't find tempTip!!!");
  		}
		tip = temp.gameObject.GetComponent<tongueElevatorTip>();
    }
    
	// Update is called once per frame
    void Update()
    {
		if(tip.playerOn)
		{
			player.lockY = true; //Lock the position when you grab the core
			
			player.transform.parent = transform;
			
			//Go UP
			if(Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow))
			{
				TongueElevatorParent.transform.SetY(TongueElevatorParent.transform.position.y + elevatorSpeed * Time.deltaTime);
			}
			
			//Go Down
			if(Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow))
			{
				TongueElevatorParent.transform.SetY(TongueElevatorParent.transform.position.y - elevatorSpeed * Time.deltaTime);
			}
			
			if(Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow))
			{
				player.facing = Direction.Down;
			}
		}
		else
		{
			player.lockY = false; //Don't lock the position anymore when you release the core
			player.transform.parent = null;
		}
		
		// At the bottom stop the player is released even while still on the tip. The tip block
		// re-parents the player at the start of the next frame, so the release lasts only for the
		// rest of this frame.
		if(this.transform.position.y <= 207f)
		{
			gameObject.transform.SetY(207f);
			player.lockY = false; //Don't lock the position anymore when you release the core
			player.transform.parent = null;
		}
		
		if(this.transform.position.y >= 540)
		{
			gameObject.transform.SetY(540f);
			topLimit = true;
		}
		else
		{
			topLimit = false;
		}
		
		if(moveing)
		{
			moveTo();
		}
    }
	
	/// <summary>
	/// If a move is already running, only the target changes; the direction flags chosen at the
	/// start are kept.
	/// </summary>
	public void callMove(float value)
	{
		position = value;
		moveTo();
	}
	
	/// <summary>
	/// The first call picks a direction by comparing the current Y with the target, and an equal Y
	/// counts as down. Each call then steps one unit and snaps to the target once it reaches or
	/// passes it. Example: Y = 300 and target 297.5 gives 299, then 298, then 297 snapped to 297.5,
	/// and the move stops.
	/// </summary>
	public void moveTo()
	{
		if(!moveing)
		{
			if(transform.position.y < position)
			{
				goingUp = true;
			}
			else
			{
				goingDown = true;
			}
			moveing = true;
		}
		
		if(moveing)
		{
			tempY = transform.position.y;
			
			if(goingDown)
			{
				if(transform.position.y > position)
				{
					tempY --;
				}
				if(tempY <= position)
				{
					tempY = position;
				}
			}
			
			if(goingUp)
			{
				if(transform.position.y < position)
				{
					tempY ++;
				}
				if(tempY >= position)
				{
					tempY = position;
				}
			}
			
			transform.SetY(tempY);
			
			// Exact equality works because tempY is assigned position itself on arrival.
			if(tempY == position)
			{
				moveing = false;
				goingUp = false;
				goingDown = false;
			}
		}
	}
}
