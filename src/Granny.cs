/*
 * Drives a granny built from child objects: an AnimatedSprite, and an AbsorbEffect glow and
 * GrannyEnergyManager under EnergyAbsorbFiles. Each frame it turns the sprite and glow toward the
 * cat or the player. When playerFollow is set, it also eases toward the player while honouring
 * Pushable's collision flags. Transparency and ghost state come from the energy manager, and once
 * alpha reaches its 0.5 floor the tag switches from Pushable to Trigger. GrannyGhost reads the
 * resulting spriteAlpha.
 */
using UnityEngine;

public class Granny : MonoBehaviour
{
	public GameObject grannyObj;
	tk2dAnimatedSprite sprite;
	
	public GameObject grannyGlowObj;
	tk2dAnimatedSprite spriteGlow;
	
	public GameObject playerObj;
	PlayerController player;
	
	public GameObject catObj;
	
	public GameObject grannyEnergyManager;
	public GrannyEnergyManager energyStatus;
	
	public bool lookAtPlayer;
	
	Color c;
	public float spriteAlpha = 1;
	
	public Pushable pushCollision;
	
	public bool isGhost;
	public bool isDead;
	
	public bool playerFollow;
	
	bool lookDirX;
	bool lookDirY;
	GameObject lookAtObj;
	
	public float xOffset = 1;
	public float yOffset = 1;
	public float smoothTime = 0.3f;
	
	public float distanceLimit;
    private float curDist;
	
	private float tempX;
	private float tempY;
	

	void Start()
	{
		//get the Prefab object children
		grannyObj = gameObject.transform.FindChild("AnimatedSprite").gameObject;
		if (!grannyObj)
		{
			Debug.Log("ERROR! didn't find grannyObj object in scene!!!");
		}
		sprite = grannyObj.gameObject.GetComponent<tk2dAnimatedSprite>();
		
		//get the Prefab object children
		GameObject energyAbsorbFiles = gameObject.transform.FindChild("EnergyAbsorbFiles").gameObject;
		grannyGlowObj = energyAbsorbFiles.gameObject.transform.FindChild("AbsorbEffect").gameObject;
		if (!grannyGlowObj)
		{
			Debug.Log("ERROR! didn't find grannyGlowObj object in scene!!!");
		}
		spriteGlow = grannyGlowObj.gameObject.GetComponent<tk2dAnimatedSprite>();
		
		// Starts facing down. lookAt keeps the sprite clip and glow clip paired by name, with the
		// glow using a Glow_ prefix.
		sprite.Play("StandDown");
		spriteGlow.Play("Glow_StandDown");
		
		playerObj = GameObject.Find("Player");
		player = playerObj.GetComponent<PlayerController>();
		if (!player)
		{
			Debug.Log("ERROR! didn't find player !!!");
		}
		
		// The cat is the look target whenever lookAtPlayer is false.
		catObj = GameObject.Find("Cat");
		
		//get the Prefab object children
		grannyEnergyManager = energyAbsorbFiles.gameObject.transform.FindChild("GrannyEnergyManager").gameObject;
		if (!grannyEnergyManager)
		{
			Debug.Log("ERROR! didn't find cat sprite obj !!!");
		}
		energyStatus = grannyEnergyManager.GetComponent<GrannyEnergyManager>();
		
		c = sprite.color;
		// Alpha is the inverse of energy: full energy makes the sprite invisible, and zero energy
		// makes it fully opaque.
		spriteAlpha = 1.0f - energyStatus.energy;
		c.a = spriteAlpha;
		
		pushCollision = GetComponent<Pushable>();
	}
	
	
	void Update ()
	{
		lookAt();
		
		if (playerFollow)
		{
			followPlayer();
		}
		
		spriteAlpha = 1.0f - energyStatus.energy;
		
		// Alpha is floored at 0.5, and reaching the floor marks her dead and a ghost. Energy 0.7
		// gives 0.3, which is raised to 0.5 with ghost state on. Energy 0.2 gives 0.8, and she
		// stays solid. At exactly 0.5 she is not a ghost.
		if (spriteAlpha < 0.5f)
		{
			spriteAlpha = 0.5f;
			
			isDead = true;
			isGhost = true;
			
			gameObject.tag = ("Trigger");
		}
		else
		{
			// State and tag are recomputed every frame, so a drop in energy restores the Pushable
			// tag.
			isDead = false;
			isGhost = false;
			
			gameObject.tag = ("Pushable");
		}
		
		// c holds the sprite colour copied in Start, so only its alpha changes here.
		c.a = spriteAlpha;
		sprite.color = c;
	}

	void lookAt()
	{
		if (!lookAtPlayer)
		{
			lookAtObj = catObj.gameObject;
		}
		else
		{
			lookAtObj = playerObj.gameObject;
		}

		// Absolute distances choose the axis: the larger gap picks vertical or horizontal facing.
		// When the gaps are equal neither flag changes, and the previous axis is kept.
		float yDistance = gameObject.transform.position.y - lookAtObj.gameObject.transform.position.y;
		float xDistance = gameObject.transform.position.x - lookAtObj.gameObject.transform.position.x;
		
		if (xDistance < 0)
			xDistance = xDistance * -1;
		if (yDistance < 0)
			yDistance = yDistance * -1;		
		
		if (yDistance > xDistance)
		{
			lookDirY = true;
			lookDirX = false;
		}
		
		if (yDistance < xDistance)
		{
			lookDirY = false;
			lookDirX = true;
		}
		
		//look at the Y distance
		if (lookDirY)
		{
			//look up
			if (gameObject.transform.position.y < lookAtObj.gameObject.transform.position.y)
			{
				// Play runs only on a clip change, so the clip isn't restarted every frame, and
				// the glow switches together with it. Resume runs regardless.
				if (!sprite.AnimPlaying("StandUp"))
				{
					sprite.Play("StandUp");
					spriteGlow.Play("Glow_StandUp");
				}
				sprite.Resume();
			}
			
			//look down
			if (gameObject.transform.position.y > lookAtObj.gameObject.transform.position.y)
			{
				if (!sprite.AnimPlaying("StandDown"))
				{
					sprite.Play("StandDown");
					spriteGlow.Play("Glow_StandDown");
				}
				sprite.Resume();
			}
		}
		
		// When the two are level on the chosen axis, neither branch plays and the current clip
		// stays.
		if (lookDirX)
		{
			//look left
			if (gameObject.transform.position.x > lookAtObj.gameObject.transform.position.x)
			{
				if (!sprite.AnimPlaying("StandLeft"))
				{
					sprite.Play("StandLeft");
					spriteGlow.Play("Glow_StandLeft");
				}
				sprite.Resume();
			}
			
			//look right
			else if (gameObject.transform.position.x < lookAtObj.gameObject.transform.position.x)
			{
				if (!sprite.AnimPlaying("StandRight"))
				{
					sprite.Play("StandRight");
					spriteGlow.Play("Glow_StandRight");
				}
				sprite.Resume();				
			}
		}
	}
	
	void followPlayer()
	{
		// Eases toward the player's position plus the offsets, closing a fraction deltaTime *
		// smoothTime of the gap each frame.
		tempX = Mathf.Lerp(transform.position.x, playerObj.gameObject.transform.position.x + xOffset, Time.deltaTime * smoothTime);
		tempY = Mathf.Lerp(transform.position.y, playerObj.gameObject.transform.position.y + yOffset, Time.deltaTime * smoothTime);

		// A solid granny holds an axis when Pushable reports a collision on the side facing the
		// player. For example, with collisionUp set and the player above, tempY resets to the
		// current y and only x moves. Ghosts skip these checks.
		if (!isGhost)
		{
			if(pushCollision.collisionUp)
			{
				if (transform.position.y < playerObj.gameObject.transform.position.y)
				{
					tempY = transform.position.y;
				}
			}
			
			if(pushCollision.collisionDown)
			{
				if (transform.position.y > playerObj.gameObject.transform.position.y)
				{
					tempY = transform.position.y;
				}
			}
			
			if(pushCollision.collisionRight)
			{
				if (transform.position.x < playerObj.gameObject.transform.position.x)
				{
					tempX = transform.position.x;
				}
			}
			
			if(pushCollision.collisionLeft)
			{
				if (transform.position.x > playerObj.gameObject.transform.position.x)
				{
					tempX = transform.position.x;
				}
			}
		}

		transform.position = new Vector3(tempX, tempY, transform.position.z);
	}
}
