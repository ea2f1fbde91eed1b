/*
 * Drives the tongue elevator's animations and sound from the keyboard each frame. Update calls
 * handleAnimation only while the elevator tip reports the player on and the elevator is below its
 * top limit. Up keys (or playFakeUp) set each Unity animation's speed to one sign, down keys set
 * the opposite sign, and the lips and handle tk2d sprites are played and resumed. pauseAnimation
 * then zeroes the speeds and pauses the lips whenever no vertical key is held or the top is
 * reached, saving the lips frame so the next direction starts from the mirrored frame. Start must
 * find all seven scene objects and the elevator parent by name before Update runs.
 */
using UnityEngine;
using System.Collections;
 
public class animManager : MonoBehaviour 
{
	public GameObject tongueInMouth;
	private Animation animTongueInMouth;
	
	public GameObject tongueCircle;
	private Animation animtongueCircle;
	
	public GameObject tongueShape;
	private Animation animtongueShape;
	
	public GameObject PoleParent;
	private Animation animPoleParent;
	
	public GameObject MonsterBody;
	private Animation animMonsterBody;
	
	public GameObject LipsAnim;
	public tk2dAnimatedSprite animLipsAnim;
	
	public GameObject Handle;
	public tk2dAnimatedSprite animHandle;
	
	/// <summary>
	/// Lips frame saved by pauseAnimation on paused frames; handleAnimation mirrors it into the
	/// start frame of the opposite lips clip.
	/// </summary>
	int frame;
	float handleTime;
	
	public tongueElevator tongueElevator;
	public GameObject tongueElevatorObj;
	AudioClip elevatorSound;
	public float elevatorSpeed;
	
	/// <summary>
	/// When set by other code, Update starts playFakeAnimUp and calls handleAnimation, which treats
	/// the flag like a held up key. A new coroutine starts on each frame the flag stays set, and
	/// the earliest one clears it after 0.5 s.
	/// </summary>
	public bool playFakeUp;
	
    // Use this for initialization
    void Start ()
    {
		tongueInMouth = GameObject.Find("tongueinmouth");
  		if (tongueInMouth == null)
  		{
 			Debug.Log("ERROR! didn't find tongueinmouth object!!!");
  		}
		else
  		{
			animTongueInMouth = tongueInMouth.gameObject.GetComponent<Animation>();
  		}
		
		tongueCircle = GameObject.Find("tongueCircle");
  		if (tongueCircle == null)
  		{
 			Debug.Log("ERROR! didn't find tongueCircle object!!!");
  		}
		else
  		{
			animtongueCircle = tongueCircle.gameObject.GetComponent<Animation>();
  		}
		
		tongueShape = GameObject.Find("tongueShape");
  		if (tongueShape == null)
  		{
 			Debug.Log("ERROR! didn't find tongueShape object!!!");
  		}
		else
  		{
			animtongueShape = tongueShape.gameObject.GetComponent<Animation>();
  		}
		
		PoleParent = GameObject.Find("PoleParent");
  		if (PoleParent == null)
  		{
 			Debug.Log("ERROR! didn't find PoleParent object!!!");
  		}
		else
  		{
			animPoleParent = PoleParent.gameObject.GetComponent<Animation>();
  		}
		
		MonsterBody = GameObject.Find("MonsterBody");
  		if (MonsterBody == null)
  		{
 			Debug.Log("ERROR! didn't find MonsterBody object!!!");
  		}
		else
  		{
			animMonsterBody = MonsterBody.gameObject.GetComponent<Animation>();
  		}
		
		LipsAnim = GameObject.Find("LipsAnim");
  		if (LipsAnim == null)
  		{
 			Debug.Log("ERROR! didn't find LipsAnim object!!!");
  		}
		else
  		{
			animLipsAnim = LipsAnim.gameObject.GetComponent<tk2dAnimatedSprite>();
  		}
		
		Handle = GameObject.Find("Handle");
  		if (Handle == null)
  		{
 			Debug.Log("ERROR! didn't find Handle object!!!");
  		}
		else
  		{
			animHandle = Handle.gameObject.GetComponent<tk2dAnimatedSprite>();
  		}
		
		// Keeps the handle sprite frozen until handleAnimation plays and resumes it.
		animHandle.Pause();
		
		GameObject temp;
		temp = GameObject.Find("TongueElevatorParent");
		if (temp == null) 
  		{
 			Debug.Log("ERROR! didn't find player in pushable script!!!");
  		}
		// The elevator component supplies tip.playerOn and topLimit, which Update and
		// pauseAnimation read every frame.
		this.tongueElevator = temp.GetComponent<tongueElevator>();	
		elevatorSound = gameObject.audio.clip;	
    }
	
    // Update is called once per frame
    void Update ()
    {
		if(tongueElevator.tip.playerOn && !tongueElevator.topLimit)
		{
			handleAnimation();
		}
		
		// Runs after handleAnimation, so when no vertical key is held the speeds set there are
		// replaced with zero in the same frame.
		pauseAnimation();
			
		if(playFakeUp)
		{
			StartCoroutine(playFakeAnimUp()); 
			handleAnimation();
		}
	}
	
	IEnumerator playFakeAnimUp()
	{
		handleAnimation();
        yield return new WaitForSeconds(0.5f);
		playFakeUp = false;
	}

	/// <summary>
	/// Each clip is started only if it is not already playing, but its speed is reassigned every
	/// frame, so changing direction flips the sign without restarting the clip. If both up and down
	/// keys are held, both blocks run and the down block's speeds win.
	/// </summary>
	void handleAnimation()
	{
		if(Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow) || playFakeUp)
		{
			if(!AudioController.IsPlaying ("tongue_elevator_sound"))
			{
				AudioController.Play ("tongue_elevator_sound");
			}
			if(!animTongueInMouth.IsPlaying("Tongue_anim_test"))
			{
		   		animTongueInMouth.Play("Tongue_anim_test");
			}
				// This clip runs backwards going up and forwards going down, the reverse of the
				// other clips.
				animTongueInMouth["Tongue_anim_test"].speed = -1;
			
			if(!animtongueCircle.IsPlaying("tongue_side_spinning"))
			{
		   		animtongueCircle.Play("tongue_side_spinning");
			}
				animtongueCircle["tongue_side_spinning"].speed = 1;
			
			if(!animtongueShape.IsPlaying("tongue_shape"))
			{
		   		animtongueShape.Play("tongue_shape");
			}
				animtongueShape["tongue_shape"].speed = 1;
			
			if(!animPoleParent.IsPlaying("poles"))
			{
		   		animPoleParent.Play("poles");
			}
				animPoleParent["poles"].speed = 1;
				// Loop while moving; pauseAnimation switches the poles to Once so the clip ends
				// instead of repeating.
				animPoleParent["poles"].wrapMode = WrapMode.Loop;
			
			if(!animMonsterBody.IsPlaying("monster_shake"))
			{
		   		animMonsterBody.Play("monster_shake");
			}
				animMonsterBody["monster_shake"].speed = 1;
			
			if(!animLipsAnim.AnimPlaying("TongueCircleUp"))
			{
				// Mirrors the saved frame against the length of the sprite's current clip.
				// Example: a 108-frame clip with frame = 30 gives 30 - 108 = -78, negated to 78.
				int invertFrame = frame - (animLipsAnim.CurrentClip.frames.Length); //get the number of frame that the object went down
				invertFrame *= -1; //Get a positive number
				Debug.Log("Frame going up is : " + (invertFrame) + " Frame going down is : " + frame);
				animLipsAnim.PlayFromFrame("TongueCircleUp", invertFrame); //play the up animation from the calculated frame
				animLipsAnim.Resume();	
			}
			if(animLipsAnim.AnimPlaying("TongueCircleUp"))
			{
				animLipsAnim.Resume();
			}
			
			if(!animHandle.AnimPlaying("HandleOnce"))
			{
				animHandle.Play("HandleOnce");
				animHandle.Resume();
			}
			if(animHandle.AnimPlaying("HandleOnce"))
			{
				// Restarts HandleOnce once its clip time reaches 2.366667 s, so the handle keeps
				// cycling while the key is held.
				if((animHandle.ClipTimeSeconds ) >= 2.366667f){
					animHandle.Play("HandleOnce");
				}
				animLipsAnim.Resume();
			}
		}
		
		if(Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow)) //Goes down
		{
			if(!AudioController.IsPlaying ("tongue_elevator_sound"))
			{
				AudioController.Play ("tongue_elevator_sound");
			}
			
			if(!animTongueInMouth.IsPlaying("Tongue_anim_test"))
			{
		   		animTongueInMouth.Play("Tongue_anim_test");
			}
				animTongueInMouth["Tongue_anim_test"].speed = 1;
			
			if(!animtongueCircle.IsPlaying("tongue_side_spinning"))
			{
		   		animtongueCircle.Play("tongue_side_spinning");
			}
				animtongueCircle["tongue_side_spinning"].speed = -1;
			
			if(!animtongueShape.IsPlaying("tongue_shape"))
			{
		   		animtongueShape.Play("tongue_shape");
			}
				animtongueShape["tongue_shape"].speed = -1;
			
			if(!animPoleParent.IsPlaying("poles"))
			{
		   		animPoleParent.Play("poles");
			}
				animPoleParent["poles"].speed = -1;
				animPoleParent["poles"].wrapMode = WrapMode.Loop;
			
			if(!animMonsterBody.IsPlaying("monster_shake"))
			{
		   		animMonsterBody.Play("monster_shake");
			}
				animMonsterBody["monster_shake"].speed = -1;
			
			if(!animLipsAnim.AnimPlaying("TongueCircleDown"))
			{
				// Going down mirrors against a fixed 108 rather than the clip length. Example:
				// frame = 30 starts TongueCircleDown at frame 78.
				int invertFrame = (108 - frame); //get the number of frame that the object went up
				Debug.Log("Frame going up is : " + frame + " Frame going down is : " + invertFrame);
				animLipsAnim.PlayFromFrame("TongueCircleDown", invertFrame); //play the down animation from the calculated frame
				animLipsAnim.Resume();
			}
			if(animLipsAnim.AnimPlaying("TongueCircleDown"))
			{	
				animLipsAnim.Resume();
			}
			
			if(!animHandle.AnimPlaying("HandleOnce"))
			{
				animHandle.Play("HandleOnce");
				animHandle.Resume();
			}
			if(animHandle.AnimPlaying("HandleOnce"))
			{
				Debug.Log("HELLO TIMES SECOND = " + animHandle.ClipTimeSeconds);
				if((animHandle.ClipTimeSeconds ) >= 2.366667f){
					animHandle.Play("HandleOnce");
				}
				animLipsAnim.Resume();
			}
		}
	}
	
	/// <summary>
	/// Freezes the clips by setting their speed to 0 instead of stopping them, so each keeps its
	/// position and resumes from there when handleAnimation sets a speed again.
	/// </summary>
	void pauseAnimation()
	{
		// The && binds tighter than ||, so this pauses either when no up or down key is held or at
		// the top limit.
		if(!Input.GetKey("up") && !Input.GetKey("down") && !Input.GetKey("w") && !Input.GetKey("s") || tongueElevator.topLimit)
		{
			//TONGUE IN MOUTH
			animTongueInMouth["Tongue_anim_test"].speed = 0;
			
			//TONGUE CIRCLE
			animtongueCircle["tongue_side_spinning"].speed = 0;
		
			//TOUNGE SHAPE
			animtongueShape["tongue_shape"].speed = 0;
			
			//POLES
			animPoleParent["poles"].wrapMode = WrapMode.Once;
			
			//MONSTER BODY
			animMonsterBody["monster_shake"].speed = 0;
			
			//MASK
			animLipsAnim.Pause();
			// Updated on every paused frame, so it holds the lips frame from the most recent
			// pause.
			frame = animLipsAnim.FramePlaying();
			
			int handleFrame = animHandle.FramePlaying();
		}
	}
}
