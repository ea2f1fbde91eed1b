/*
 * Checks the player's walk against a wall, its depth from height, its animation clips, and the
 * debug keys that typing p, o, o, p turns on in the tower level.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest {
	[Fact]
	public void WalksRightUntilTheWallStopsIt() {
		GameObject player = Room.Player(100, 100, 1);
		Room.Wall("Wall", 140, 100, 16, 64);
		PlayerController controller = player.GetComponent<PlayerController>();
		tk2dAnimatedSprite sprite = player.GetComponent<tk2dAnimatedSprite>();

		Host.Press("right");
		Host.Frame();
		// One frame of right moves 2 units; the z check works the depth formula through for y 100:
		// (1 - 100/290) × 40/1000 + 0.0005 ≈ 0.0267, negated.
		Assert.Equal(102, player.transform.position.x, 3);
		Assert.Equal(Direction.Right, controller.facing);
		Assert.Equal("WalkingRight", sprite.CurrentClip.name);
		Assert.Equal(-((1 - 100 / 290f) * 40 / 1000 + 0.0005f), player.transform.position.z, 5);

		Host.Frame(30);
		Assert.True(player.GetComponent<DirectionRaycastingPlayer>().collisionRight);
		float stopped = player.transform.position.x;
		// The wall at x 140 stops the player between 120 and 124, and five more frames leave it
		// exactly there.
		Assert.InRange(stopped, 120, 124);
		Host.Frame(5);
		Assert.Equal(stopped, player.transform.position.x);

		Host.Release("right");
		Host.Frame();
		Assert.Equal("StandRight", sprite.CurrentClip.name);
		Assert.False(sprite.Playing);
	}

	[Fact]
	public void ReleasingPOOPTurnsOnTheDebugKeys() {
		Host.AddLevel("tower", TowerTests.Tower);
		Host.LoadLevel("tower");
		PlayerController player = Find<PlayerController>("Player");
		player.transform.position = new Vector3(100, 100, 0);
		Room.Wall("Wall", 140, 100, 16, 64);
		player.energy = 0.8f;
		// Before debug mode, h and 1 change neither energy nor the floor 2 lock.
		Hold("h", 1);
		Hold("1", 1);
		Assert.Equal(0.8f, player.energy);
		Assert.True(LevelLoadManager.Instance.FloorLock2);

		foreach (string key in new[] { "p", "o", "o", "p" }) {
			Hold(key, 1);
			Assert.False(EnableDebug.isDebugMode);
		}
		// The mode turns on only on the frame after the last p, and intro_fart plays once.
		Host.Frame();
		Assert.True(EnableDebug.isDebugMode);
		Assert.Equal(1, Started("intro_fart"));

		Hold("h", 1);
		Assert.Equal(1, player.energy);
		Hold("1", 1);
		Assert.False(LevelLoadManager.Instance.FloorLock2);
		Assert.False(LevelLoadManager.Instance.FloorLock5);
		Assert.True(LevelLockManager.floor5Unlocked);

		Hold("right", 30);
		Assert.Equal(124, player.transform.position.x, 3);
		// With left shift added, 20 frames take the player from 124 to 162, past the wall that
		// stopped it before.
		Hold("left shift+right", 20);
		Assert.Equal(162, player.transform.position.x, 3);
	}
}
