/*
 * Tests levers, a scripted tutorial column, the exit door, the level exit and restarting, in the
 * loaded room with a player at full energy. The constructor registers a level named next that
 * builds one NextLevel object, before LoadRoom, so the exit test can load it. Column builds a
 * lever, a column and a hotspot carrying the ColumnLockMechanism that links them, and returns that
 * mechanism. Each test then steps frames or holds keys and checks clips, Started counts for named
 * sounds, positions and the loaded level name.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The column lever and leaving a level, in the example's room.
/// </summary>
public class LevelTests : SceneTest {
	readonly PlayerController player;

	public LevelTests() {
		Host.AddLevel("next", () => new GameObject("NextLevel"));
		player = LoadRoom();
		player.energy = 1;
	}

	static ColumnLockMechanism Column(bool isOpen) {
		GameObject lever = Room.Make("ColumnLever", null, 100, 116);
		lever.AddComponent<tk2dAnimatedSprite>();
		Room.Make("ColumnLockGhost", lever.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		GameObject column = Room.Make("Column", null, 60, 200);
		column.AddComponent<tk2dAnimatedSprite>();
		Room.Make("ColumnGhost", column.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		GameObject hotspot = Room.Make("LockMechanismHotSpot", lever.transform, 0, 0);
		Room.AddBox(hotspot, 16, 16, false);
		hotspot.AddComponent<AudioSource>();
		ColumnLockMechanism mechanism = hotspot.AddComponent<ColumnLockMechanism>();
		mechanism.columnObj = column;
		// Exactly one of lockOn and lockOff is set, matching whether the column starts open.
		mechanism.lockOn = isOpen;
		mechanism.lockOff = !isOpen;
		return mechanism;
	}

	[Fact]
	public void ZFacingUpAtTheLeverOpensAndClosesTheColumn() {
		ColumnLockMechanism mechanism = Column(false);
		tk2dAnimatedSprite column = Find<tk2dAnimatedSprite>("Column");
		tk2dAnimatedSprite lever = Find<tk2dAnimatedSprite>("ColumnLever");
		player.facing = Direction.Up;
		// Two frames let the mechanism notice the player close by before z is pressed.
		Host.Frame(2);
		Assert.True(mechanism.playerClose);
		Assert.Equal("ColumnClosed", column.CurrentClip.name);

		Hold("z", 1);
		Assert.Equal("ColumnOpening", column.CurrentClip.name);
		Assert.Equal("ColumnMechanism_On", lever.CurrentClip.name);
		Assert.Equal(1, Started("column_action"));
		// Frames between the presses so the second z is a fresh key press that closes the column
		// again.
		Host.Frame(2);
		Hold("z", 1);
		Assert.Equal("ColumnClosing", column.CurrentClip.name);
		Assert.Equal("ColumnMechanism_Off", lever.CurrentClip.name);
		Assert.Equal(2, Started("column_action"));

		// Facing left, z no longer works the lever and the column stays closing.
		player.facing = Direction.Left;
		Hold("z", 1);
		Assert.Equal("ColumnClosing", column.CurrentClip.name);
	}

	[Fact]
	public void TheTutorialColumnClosesAsGrannyStandsUp() {
		Column(true);
		Room.Make("GrannyIntro", null, 200, 200).AddComponent<tk2dAnimatedSprite>();
		GameObject intro = Room.Make("TutorialColumn", null, 0, 0);
		Animation anim = intro.AddComponent<Animation>();
		intro.AddComponent<TutorialColumn>();
		// The timings follow the tutorial: annoyed at 21 frames, granny standing by 57 with the
		// column still open, closing by 87 with the animation stopped, and the animation playing
		// again 36 frames later.
		Host.Frame(21);
		Assert.Equal(1, Started("annoyed"));
		Host.Frame(36);
		Assert.Equal("StandUp", Find<tk2dAnimatedSprite>("GrannyIntro").CurrentSpriteName);
		Assert.Equal("ColumnOpen", Find<tk2dAnimatedSprite>("Column").CurrentClip.name);
		Host.Frame(30);
		Assert.Equal("ColumnClosing", Find<tk2dAnimatedSprite>("Column").CurrentClip.name);
		Assert.False(anim.isPlaying);
		Host.Frame(36);
		Assert.True(anim.isPlaying);
	}

	[Fact]
	public void TheExitDoorOpensWithEnergy() {
		GameObject door = Room.Make("ExitDoor", null, 200, 220);
		tk2dAnimatedSprite sprite = door.AddComponent<tk2dAnimatedSprite>();
		// Stop straight after Play leaves Playing false, so the sprite never advances by itself
		// and CurrentFrame changes only when ExitDoor sets it.
		sprite.library.Add(new tk2dSpriteAnimationClip { name = "Door", frames = new int[13] });
		sprite.Play("Door");
		sprite.Stop();
		door.AddComponent<ExitDoor>();
		player.energy = 0.6f;
		Host.Frame();
		// The frame follows the player's energy: 0.6 gives frame 3 and full energy the last frame,
		// 12 of the 13.
		Assert.Equal(3, sprite.CurrentFrame);
		player.energy = 1;
		Host.Frame();
		Assert.Equal(12, sprite.CurrentFrame);
	}

	[Fact]
	public void TheExitTriggerAtFullEnergyMovesOnToTheNextLevel() {
		Room.Make("FadeOut", null, 0, 0);
		GameObject transition = Room.Make("PlayerTransition", null, 0, 0);
		transition.AddComponent<MeshRenderer>().enabled = false;
		transition.AddComponent<TranslateObject>().x = 1;
		Room.Make("StairGhostEffect", null, 0, 0);
		GameObject exit = Room.Make("LevelExitTrigger", null, 130, 100);
		exit.tag = "LevelExitTrigger";
		Room.AddBox(exit, 16, 16, true);
		LoadLevel load = GameObject.Find("PlayerPosition").AddComponent<LoadLevel>();
		load.LevelName = "next";
		load.timeWaitForLevelLoad = 0.5f;
		load.cam = Room.Make("Camera", null, 0, 0).AddComponent<tk2dCamera>();
		player.energy = 0.9f;

		// At 0.9 energy, walking into the exit trigger changes nothing: the stair effect stays and
		// the player is still drawn.
		Hold("right", 10);
		Assert.True(GameObject.Find("StairGhostEffect").activeSelf);
		Assert.True(player.renderer.enabled);
		player.transform.position = new Vector3(100, 100, 0);
		player.energy = 1;
		Host.Frame();
		// Full energy for one frame destroys the stair ghost effect, so Find gives null.
		Assert.Null(GameObject.Find("StairGhostEffect"));

		Hold("right", 8);
		Assert.False(player.renderer.enabled);
		Assert.True(transition.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(115, transition.transform.position.x, 3);
		// The camera has moved 0.6 from -15 after this frame and 0.6 * 11 after ten more, so it
		// moves 0.6 per frame.
		Assert.Equal(-15 + 0.6f, load.cam.transform.position.y, 3);
		Host.Frame(10);
		Assert.Equal(-15 + 0.6f * 11, load.cam.transform.position.y, 3);
		// The level is not loaded yet; 20 more frames are needed before next replaces the room and
		// its Player.
		Assert.Equal(Room.Name, Application.loadedLevelName);
		Host.Frame(20);
		Assert.Equal("next", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("NextLevel"));
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void ReleasingRReloadsTheLevelBetweenTheRestartAnimations() {
		AudioController.PlayMusic("Vegetable Glimpse Alley");
		GameObject before = GameObject.Find("Player");
		Hold("r", 1);
		Host.Frame();
		Assert.Equal(1, Started("restart_sound"));
		Assert.True(LevelRestart.isRestarting);
		// The restart effect and the fading music are checked a frame after the restart sound.
		Host.Frame();
		Animation effect = Find<Animation>("RestartEffect");
		Assert.True(effect.IsPlaying("restart_start"));
		Assert.Equal(WrapMode.Clamp, effect["restart_start"].wrapMode);
		Assert.True(Find<AudioObject>("AudioObject:Vegetable Glimpse Alley").volume < 1);
		Host.Frame(23);
		// After 23 more frames the same Player object remains, and two frames later a new one
		// exists, so the reload falls between them.
		Assert.Same(before, GameObject.Find("Player"));

		Host.Frame(2);
		Assert.NotSame(before, GameObject.Find("Player"));
		Assert.True(Find<Animation>("RestartEffect").IsPlaying("restart_end"));
		Assert.True(LevelRestart.isRestarting);
		// isRestarting stays true through restart_end and is false 12 frames later.
		Host.Frame(12);
		Assert.False(LevelRestart.isRestarting);
		Host.Frame(40);
		Assert.True(AudioController.IsPlaying("Vegetable Glimpse Alley"));
		// The music started once before the restart and once more after it.
		Assert.Equal(2, Started("Vegetable Glimpse Alley"));

		// The music it brought back loops, so a second restart has it to fade and brings it back.
		Host.Frame(70);
		Assert.True(AudioController.IsPlaying("Vegetable Glimpse Alley"));
		Hold("r", 1);
		Host.Frame(2);
		Assert.True(Find<AudioObject>("AudioObject:Vegetable Glimpse Alley").volume < 1);
		Host.Frame(100);
		Assert.True(AudioController.IsPlaying("Vegetable Glimpse Alley"));
		Assert.Equal(3, Started("Vegetable Glimpse Alley"));
	}
}
