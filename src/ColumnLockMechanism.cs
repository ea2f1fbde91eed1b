/*
 * Controls a lever that opens and closes a column, keeping the lever, its ghost, the column and
 * the column ghost in matching clips. The player toggles it with a z press only when touching it,
 * facing up and holding more than half energy. lockOn and lockOff are kept as opposites after
 * Start. closeColumn lets other code force the closed state without those checks.
 */
using UnityEngine;

public class ColumnLockMechanism : MonoBehaviour
{
	public tk2dAnimatedSprite lockSprite;

	public GameObject columnObj;
	public tk2dAnimatedSprite columnSprite;
	public tk2dAnimatedSprite columnSpriteGhost;

	public tk2dAnimatedSprite lockGhostSprite;

	PlayerController player;

	public bool lockOn;
	public bool lockOff;

	AudioClip doorSound;

	public bool playedRampSound;
	public bool isColumnTutorial;

	public bool playerClose;
	// Use this for initialization
	void Start ()
	{
		// The lever sprite sits on the parent object; the ghost is its child named
		// ColumnLockGhost.
		lockSprite = gameObject.transform.parent.GetComponent<tk2dAnimatedSprite>();
		lockGhostSprite = gameObject.transform.parent.FindChild("ColumnLockGhost").gameObject.GetComponent<tk2dAnimatedSprite>();
		if(lockSprite==null)
		{
			Debug.Log("Cannot find the sprite in the column lockmechanism");
		}

		if(columnObj==null)
		{
			Debug.Log("Cannot find the sprite in the column obj");
		}
		// columnObj must be assigned in the scene; the column ghost is its child named
		// ColumnGhost.
		columnSprite = columnObj.gameObject.GetComponent<tk2dAnimatedSprite>();
		columnSpriteGhost = columnObj.transform.FindChild("ColumnGhost").gameObject.GetComponent<tk2dAnimatedSprite>();

		GameObject playerObj = GameObject.Find("Player");

		if(playerObj == null)
		{
			Debug.Log("Cannot find Player");
		}

		player = playerObj.GetComponent<PlayerController>();

		// lockOn sets the start pose; a lever that starts closed is also lockOff, so the first z
		// press opens the column.
		if(lockOn)
		{
			columnSprite.Play("ColumnOpen");
			columnSpriteGhost.Play("ColumnOpen");
			lockSprite.Play("ColumnMechanism_On");
		}
		else if(!lockOn)
		{
			columnSprite.Play("ColumnClosed");
			columnSpriteGhost.Play("ColumnClosedGhost");
			lockSprite.Play("ColumnMechanism_Off");
			lockOff = true;
		}

		doorSound = gameObject.GetComponent<AudioSource>().clip;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKeyDown fires once per press, so holding z toggles only once.
		if(player.energy > 0.5f && playerClose && Input.GetKeyDown("z") && player.facing == Direction.Up)
		{
			if(lockOff)
			{
				playedRampSound = false;

				columnSprite.Play("ColumnOpening");
				columnSpriteGhost.Play("ColumnOpening");
				lockSprite.Play("ColumnMechanism_On");
				lockGhostSprite.Play("ColumnMechanismGhost_On");
				lockOn = true;
				lockOff = false;

				if(!playedRampSound)
				{
					AudioController.Play("column_action");
				}
				playedRampSound = true;
			}
			else if(lockOn)
			{
				playedRampSound = false;

				columnSprite.Play("ColumnClosing");
				columnSpriteGhost.Play("ColumnClosingGhost");
				lockSprite.Play("ColumnMechanism_Off");
				lockGhostSprite.Play("ColumnMechanismGhost_Off");
				lockOn = false;
				lockOff = true;

				if(!playedRampSound)
				{
					AudioController.Play("column_action");
				}
				playedRampSound = true;
			}
		}
	}

	/// <summary>
	/// Same closing sequence as a player toggle, but without the energy, distance, key or facing
	/// conditions.
	/// </summary>
	public void closeColumn()
	{
		playedRampSound = false;
		
		columnSprite.Play("ColumnClosing");
		columnSpriteGhost.Play("ColumnClosingGhost");
		lockSprite.Play("ColumnMechanism_Off");
		lockGhostSprite.Play("ColumnMechanismGhost_Off");
		lockOn = false;
		lockOff = true;
		
		if(!playedRampSound)
		{
			AudioController.Play("column_action");
		}
		playedRampSound = true;
	}

	void OnCollisionStay(Collision collision)
	{
		// Only the player's PlayerPosition or SpeedCollision objects count; contact with anything
		// else leaves playerClose unchanged.
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
		{
			Debug.Log("collision with player");
			playerClose = true;
		}
		
	}
	
	void OnCollisionExit(Collision collision)
	{
		if(collision.gameObject.name == "PlayerPosition" || collision.gameObject.name == "SpeedCollision")
		{
			Debug.Log("collision with player");
			playerClose = false;
		}
		
	}
}
