/*
 * Drives a companion cat that sleeps until the player, with more than half energy, grabs it, and
 * then follows the player while picking facing and gait animations. Start finds the player, the
 * cat sprite, its energy-glow twin, the love effect and the energy manager by scene name. Each
 * frame, Update reads the manager's energy and death state to set transparency, ghost mode and
 * animation speed. It also toggles wakeUp on each new grab, moves the cat toward an offset from
 * the player, and calls lookAtPlayer to choose clips. Coroutines time the love effect, the running
 * spell, the sitting delay and the start-up hold.
 */
using UnityEngine;
using System.Collections;

public class Cat : MonoBehaviour
{
	public GameObject objTarget;

	private Transform target;
	private Transform thisTransform;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the Lerp fraction per frame, so larger values close the
	/// gap to the player faster.
	/// </summary>
	public float smoothTime = 0.3F;
	private Vector2 velocity;

	public GameObject playerObj;
	private PlayerController player;

	public bool onSwitch;
	public bool wakeUp;

	public GameObject catObj;
	private tk2dAnimatedSprite sprite;
	/// <summary>
	/// Base clip frame rate before energy slows it; see the end of lookAtPlayer.
	/// </summary>
	public float maxAnimSpeed;
	public float animSpeed;

	public GameObject catEnergyGlowObj;
	private tk2dAnimatedSprite spriteEnergyGlow;

	public GameObject loveFXObj;

	public Pushable pushCollision;

	public AudioClip purrSound;
	public AudioClip miaowSound;

	public float catSpeed;
	CalculateVelocity catVelocityComponent;

	public GameObject catEnergyManager;
	public CatEnergyManager energyStatus;

	/// <summary>
	/// Working copy of the sprite color; only its alpha is changed before it is written back to the
	/// sprite.
	/// </summary>
	Color c;
	public float spriteAlpha = 1f;

	public bool sucking;
	public bool miaow_human;
	public bool switchWake;
	/// <summary>
	/// When set in the scene, the cat wakes by itself once the 0.7 second hold started in Start has
	/// ended.
	/// </summary>
	public bool switchWakeStart;
	public bool wait;
	public bool playedPurrSound;
	public bool playedMiaowSound;

	private float tempX;
	private float tempY;
	/// <summary>
	/// The cat only moves while it is farther than this from the player.
	/// </summary>
	public float distanceLimit;
	private float curDist;
	public float xOffset = 1f;
	public float yOffset = 1f;

	public bool catRunning;
	public bool isGhost;
	public bool isMaxEnergy;
	private bool lookDirX;
	private bool lookDirY;
	private bool close;
	/// <summary>
	/// While asleep, a player inside this distance makes the cat stand instead of sit.
	/// </summary>
	public float catRadius;
	private float catDistance;
	public float catEnergy;

	public bool sitting;
	
	// Use this for initialization
	void Start ()
	{
		//PLAYER
		playerObj = GameObject.Find("Player");
		player = playerObj.GetComponent<PlayerController>();
		
		if(player==null)
		{
			Debug.Log("ERROR! didn't find player !!!");
		}

		//CAT
		catObj = GameObject.Find("CatSprite");
		if(catObj==null)
		{
			Debug.Log("ERROR! didn't find cat sprite obj !!!");
		}

		sprite = catObj.GetComponent<tk2dAnimatedSprite>();

		catEnergyGlowObj = GameObject.Find("CatSpriteEnergy");
		if(catEnergyGlowObj==null)
		{
			Debug.Log("ERROR! didn't find cat sprite glow energy obj !!!");
		}
		
		spriteEnergyGlow = catEnergyGlowObj.GetComponent<tk2dAnimatedSprite>();

		loveFXObj = GameObject.Find("LoveEffect");
		if(loveFXObj==null)
		{
			Debug.Log("ERROR! didn't find cat loveFXObj !!!");
		}

	    sprite.Play("Cat_StandingLeft");
		spriteEnergyGlow.Play("Cat_SittingDown_Energy");
	    
	    thisTransform = transform;
		target = playerObj.transform;

		transform.position = new Vector3(transform.position.x, transform.position.y, -0.35f);

		pushCollision = GetComponent<Pushable>();

		catVelocityComponent = GetComponent<CalculateVelocity>();
		catSpeed = catVelocityComponent.speed;

		catEnergyManager = GameObject.Find("CatEnergyManager");
		if(catEnergyManager==null)
		{
			Debug.Log("ERROR! didn't find cat sprite obj !!!");
		}
		
		energyStatus = catEnergyManager.GetComponent<CatEnergyManager>();

		c = sprite.color;
		spriteAlpha = 1f - energyStatus.energy;
		c.a = spriteAlpha;
		
		if(switchWakeStart)
		{
			StartCoroutine(Wait());
		}
	}

	void Update () 
	{
		// Wait() holds this true for 0.7 seconds after Start, freezing all of the logic below.
		if(!wait)
		{
				// At dead energy the cat becomes a ghost: it is retagged, stops being pushable,
				// and its movement below ignores the collision flags.
				if(energyStatus.isDead)
				{ 
					isGhost = true;
					gameObject.tag = "Cat";
					gameObject.GetComponent<Pushable>().enabled = false;
				}
				else
				{
					isGhost = false;
					gameObject.tag = "Pushable";
					gameObject.GetComponent<Pushable>().enabled = true;
				}

				if(energyStatus.isMaxEnergy)
				{ 
					isMaxEnergy = true;
				}
				else
				{
					isMaxEnergy = false;
				}

				if(wakeUp)
				{
					catSpeed = catVelocityComponent.speed;

					// Running latches once the measured speed reaches 3.5 and is cleared only by
					// the Running coroutine a second later.
					if(catSpeed >= 3.5f && !catRunning)
					{
						catRunning = true;
					}

					if(catRunning)
					{
						// Started on every frame that catRunning holds, so several Running
						// coroutines can overlap; each clears catRunning after its own second.
						StartCoroutine(Running());
					}
				}

				// switchWake is consumed here and re-armed below only once the cat is released, so
				// one grab flips wakeUp exactly once. Waking plays a miaow and sleeping plays a
				// purr.
				if(player.energy > 0.5f && pushCollision.grabbed && switchWake)
				{
					if(wakeUp == false)
					{
						wakeUp = true;
						switchWake = false;
						if(!AudioController.IsPlaying("miaow") && !catRunning)
						{
							if(!miaow_human)
							{
								AudioController.Play("miaow");
							}
							else
							{
								AudioController.Play("miaow_human");
							}
						}
						// Marks the purr as played until ShowLove ends 1.5 s later, so putting the
						// cat back to sleep within that time stays silent.
						playedPurrSound = true;

						StartCoroutine(ShowLove());
					}
					else
					{
						wakeUp = false;
						switchWake = false;
						
						if(!playedPurrSound)
						{
							AudioController.Play("purr");
						}
						playedMiaowSound = true;

						StartCoroutine(ShowLove());
					}
				}

				// Runs once after the start-up hold: it forces the cat awake with the same miaow
				// and love effect as a grab, then clears its own flag.
				if(switchWakeStart)
				{
					wakeUp = true;
					switchWake = false;
					
					if(!AudioController.IsPlaying("miaow") && !catRunning)
					{
						AudioController.Play("miaow");
					}
					playedPurrSound = true;
					
					StartCoroutine(ShowLove());
					
					switchWakeStart = false;			
				}
				
				if (!pushCollision.grabbed && !switchWakeStart)
				{
					switchWake = true;	
				}
				
				// Holding z re-arms both sound flags, but the miaow flag is re-armed only when the
				// cat is not mid-run.
				if (Input.GetKey("z"))
				{
					playedPurrSound = false;
					if(!catRunning)
					{
						playedMiaowSound = false;
					}
				}

				//MOVEMENT
				curDist = Vector3.Distance(target.position, transform.position);

				lookAtPlayer();

				// Lerp toward the player plus offset. For example, with deltaTime 0.02 and
				// smoothTime 0.3 the fraction is 0.006, so each frame covers 0.6% of the remaining
				// gap.
				if(curDist > distanceLimit && wakeUp)
				{
					
					tempX = Mathf.Lerp(thisTransform.position.x, target.position.x+xOffset, Time.deltaTime * smoothTime);
					tempY = Mathf.Lerp(thisTransform.position.y, target.position.y+yOffset, Time.deltaTime * smoothTime);
					
					
				
					// A collision flag on a side freezes that axis only when the player lies
					// beyond that side, so the cat does not push into a wall while chasing.
					if(!isGhost)
					{
					
						if(pushCollision.collisionUp)
						{
							if(thisTransform.position.y < playerObj.gameObject.transform.position.y)
							{
								tempY = thisTransform.position.y;
							}
						}
						
						if(pushCollision.collisionDown)
						{
							if(thisTransform.position.y > playerObj.gameObject.transform.position.y)
							{
								tempY = thisTransform.position.y;
							}
						}
						
						if(pushCollision.collisionRight)
						{
							if(thisTransform.position.x < playerObj.gameObject.transform.position.x)
							{
								tempX = thisTransform.position.x;
							}
						}
						
						if(pushCollision.collisionLeft)
						{
							if(thisTransform.position.x > playerObj.gameObject.transform.position.x)
							{
								tempX = thisTransform.position.x;
							}
						}
					
					}
				
					transform.position = new Vector3(tempX, tempY, transform.localPosition.z);
				}

				// Alpha falls as energy rises but is floored at 0.5. For example, energy 0.3 gives
				// 0.7, and energy 0.8 gives 0.2, raised to 0.5.
				spriteAlpha = 1f-energyStatus.energy;
				
				if(spriteAlpha < 0.5f)
				{
					spriteAlpha = 0.5f;
				}
				
				c.a = spriteAlpha;
				sprite.color = c;

		}
	}

	/// <summary>
	/// Chooses the cat's facing and clip from where the player is, updates the close and sitting
	/// state while asleep, pauses the sprite in ghost mode, and scales clip speed by energy.
	/// </summary>
	void lookAtPlayer()
	{
		float dif_Y = thisTransform.position.y - playerObj.gameObject.transform.position.y;
		float dif_X = thisTransform.position.x - playerObj.gameObject.transform.position.x;

		// Both differences are made absolute so the dominant axis can be compared below.
		if(dif_X < 0)
		{
			dif_X = dif_X*-1;
		}
		if(dif_Y < 0)
		{
			dif_Y = dif_Y*-1;
		}
		
		if(!wakeUp)
		{
			catDistance = Vector3.Distance(thisTransform.position, playerObj.gameObject.transform.position);
			
			// Close only ever becomes true here; it is cleared by Sit() after a delay or at once
			// when awake.
			if(catDistance <= catRadius)
			{
				close = true;
			}
			else
			{
				if(!sitting)
				{
					StartCoroutine(Sit());
				}
			}
		}

		if(wakeUp)
		{
			close = false;
		}
		
		// The larger offset picks the axis. On an exact tie neither branch runs, so the previous
		// axis is kept.
		if(dif_Y > dif_X)
		{
			lookDirY = true;
			lookDirX = false;
		}
		
		if(dif_Y < dif_X)
		{
			lookDirY = false;
			lookDirX = true;
		}

		// Within each direction the clips are tried in order awake, asleep, then close, so a later
		// Play replaces an earlier one; standing wins while the cat is asleep and the player is
		// near.
		if(lookDirY)
		{
			if(thisTransform.position.y < playerObj.gameObject.transform.position.y)//up
			{
				if(wakeUp)
				{
					if(catRunning)
					{
						if(!sprite.AnimPlaying("Cat_RunningUp")) sprite.Play("Cat_RunningUp");
						if(!spriteEnergyGlow.AnimPlaying("Cat_RunningUp_Energy")) spriteEnergyGlow.Play("Cat_RunningUp_Energy");
					}
					else
					{
						if(!sprite.AnimPlaying("Cat_WalkingUp")) sprite.Play("Cat_WalkingUp");
						if(!spriteEnergyGlow.AnimPlaying("Cat_WalkingUp_Energy")) spriteEnergyGlow.Play("Cat_WalkingUp_Energy");
					}
				}
				
				if(!wakeUp)
				{
						if(!sprite.AnimPlaying("Cat_SittingUp")) sprite.Play("Cat_SittingUp");
						if(!spriteEnergyGlow.AnimPlaying("Cat_SittingUp_Energy")) spriteEnergyGlow.Play("Cat_SittingUp_Energy");
				}
				
				if(close)
				{
					if(!sprite.AnimPlaying("Cat_StandingUp")) sprite.Play("Cat_StandingUp");
					if(!spriteEnergyGlow.AnimPlaying("Cat_StandingUp_Energy")) spriteEnergyGlow.Play("Cat_StandingUp_Energy");
				}
				
				sprite.Resume();
			}
			
			if(thisTransform.position.y > playerObj.gameObject.transform.position.y)//down
			{	
				if(wakeUp)
				{
					if(catRunning)
					{
						if(!sprite.AnimPlaying("Cat_RunningDown")) sprite.Play("Cat_RunningDown");
						if(!spriteEnergyGlow.AnimPlaying("Cat_RunningDown_Energy")) spriteEnergyGlow.Play("Cat_RunningDown_Energy");
					}
					else
					{
						if(!sprite.AnimPlaying("Cat_WalkingDown")) sprite.Play("Cat_WalkingDown");
						if(!spriteEnergyGlow.AnimPlaying("Cat_WalkingDown_Energy")) spriteEnergyGlow.Play("Cat_WalkingDown_Energy");	
					}
				}
				
				if(!wakeUp)
				{
						if(!sprite.AnimPlaying("Cat_SittingDown")) sprite.Play("Cat_SittingDown");
						if(!spriteEnergyGlow.AnimPlaying("Cat_SittingDown_Energy")) spriteEnergyGlow.Play("Cat_SittingDown_Energy");
				}
				
				if(close)
				{
					if(!sprite.AnimPlaying("Cat_StandingDown")) sprite.Play("Cat_StandingDown");
					if(!spriteEnergyGlow.AnimPlaying("Cat_StandingDown_Energy")) spriteEnergyGlow.Play("Cat_StandingDown_Energy");
				}
				
				sprite.Resume();
			}
		}
		
		if(lookDirX)
		{
			if(thisTransform.position.x > playerObj.gameObject.transform.position.x)//left
			{
				if(wakeUp)
				{
					if(catRunning)
					{
						if(!sprite.AnimPlaying("Cat_RunningLeft")) sprite.Play("Cat_RunningLeft");
						if(!spriteEnergyGlow.AnimPlaying("Cat_RunningLeft_Energy")) spriteEnergyGlow.Play("Cat_RunningLeft_Energy");
					}
					else
					{
						if(!sprite.AnimPlaying("Cat_WalkingLeft")) sprite.Play("Cat_WalkingLeft");
						if(!spriteEnergyGlow.AnimPlaying("Cat_WalkingLeft_Energy")) spriteEnergyGlow.Play("Cat_WalkingLeft_Energy");
					}
				}
				
				if(!wakeUp)
				{
						if(!sprite.AnimPlaying("Cat_SittingLeft")) sprite.Play("Cat_SittingLeft");
						if(!spriteEnergyGlow.AnimPlaying("Cat_SittingLeft_Energy")) spriteEnergyGlow.Play("Cat_SittingLeft_Energy");
				}
				
				if(close)
				{
					if(!sprite.AnimPlaying("Cat_StandingLeft")) sprite.Play("Cat_StandingLeft");
					if(!spriteEnergyGlow.AnimPlaying("Cat_StandingLeft_Energy")) spriteEnergyGlow.Play("Cat_StandingLeft_Energy");
				}
				
				sprite.Resume();
			}
			else if(thisTransform.position.x < playerObj.gameObject.transform.position.x)//right
			{
				if(wakeUp)
				{
					if(catRunning)
					{
						if(!sprite.AnimPlaying("Cat_RunningRight")) sprite.Play("Cat_RunningRight");
						if(!spriteEnergyGlow.AnimPlaying("Cat_RunningRight_Energy")) spriteEnergyGlow.Play("Cat_RunningRight_Energy");
					}
					else
					{
						if(!sprite.AnimPlaying("Cat_WalkingRight")) sprite.Play("Cat_WalkingRight");
						if(!spriteEnergyGlow.AnimPlaying("Cat_WalkingRight_Energy")) spriteEnergyGlow.Play("Cat_WalkingRight_Energy");
					}
				}
				
				if(!wakeUp)
				{
						if(!sprite.AnimPlaying("Cat_SittingRight")) sprite.Play("Cat_SittingRight");
						if(!spriteEnergyGlow.AnimPlaying("Cat_SittingRight_Energy")) spriteEnergyGlow.Play("Cat_SittingRight_Energy");
				}
				
				if(close)
				{
					if(!sprite.AnimPlaying("Cat_StandingRight")) sprite.Play("Cat_StandingRight");
					if(!spriteEnergyGlow.AnimPlaying("Cat_StandingRight_Energy")) spriteEnergyGlow.Play("Cat_StandingRight_Energy");
				}
				
				sprite.Resume();
			}
		}

		// Overrides the Resume calls above, so a ghost cat is frozen on its current frame.
		if(isGhost)
		{
			sprite.Pause();
		}
		else
		{
			sprite.Resume();
		}

		catEnergy = energyStatus.energy;
		
		if(catRunning)
		{
			// For example, with maxAnimSpeed 10 and energy 0.5, walking runs at 10 - 2.25 = 7.75
			// fps and running at 7.75 × 2.5 = 19.375 fps.
			sprite.ClipFps = (maxAnimSpeed - energyStatus.energy*4.5f)*2.5f;
		}
		else
		{
			sprite.ClipFps = maxAnimSpeed - energyStatus.energy*4.5f;
		}

		animSpeed = sprite.ClipFps;
	}

	/// <summary>
	/// With integer arguments, Random.Range excludes the maximum, so the delay is 0 or 1 second.
	/// The sitting flag stops new Sit coroutines from starting meanwhile.
	/// </summary>
	IEnumerator Sit()
	{
		print("wait to sit");
		sitting = true;
		yield return new WaitForSeconds(Random.Range(0,2));
		close = false;
		sitting = false;
	}

	/// <summary>
	/// Shows the love effect mesh for 1.5 seconds, then frees the purr for the next sleep.
	/// </summary>
	IEnumerator ShowLove()
	{
		print("showing love");
		loveFXObj.GetComponent<MeshRenderer>().enabled = true;
		yield return new WaitForSeconds(1.5f);
		loveFXObj.GetComponent<MeshRenderer>().enabled = false;
		playedPurrSound = false;
	}

	/// <summary>
	/// Plays at most one miaow per run, then ends the run after one second and re-arms the miaow.
	/// </summary>
	IEnumerator Running()
	{
		if(!playedMiaowSound)
		{
			if(!AudioController.IsPlaying("miaow"))
			{
				AudioController.Play("miaow");
			}
			playedMiaowSound = true;
		}
		yield return new WaitForSeconds(1f);
		catRunning = false;
		playedMiaowSound = false;
	}

	/// <summary>
	/// Sets the hold flag that Update checks, and clears it after 0.7 seconds.
	/// </summary>
	IEnumerator Wait()
	{
		wait = true;
		yield return new WaitForSeconds(0.7f);
		wait = false;
	}
}
