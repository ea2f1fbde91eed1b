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
		Assert.Equal(102, player.transform.position.x, 3);
		Assert.Equal(Direction.Right, controller.facing);
		Assert.Equal("WalkingRight", sprite.CurrentClip.name);
		Assert.Equal(-((1 - 100 / 290f) * 40 / 1000 + 0.0005f), player.transform.position.z, 5);

		Host.Frame(30);
		Assert.True(player.GetComponent<DirectionRaycastingPlayer>().collisionRight);
		float stopped = player.transform.position.x;
		Assert.InRange(stopped, 120, 124);
		Host.Frame(5);
		Assert.Equal(stopped, player.transform.position.x);

		Host.Release("right");
		Host.Frame();
		Assert.Equal("StandRight", sprite.CurrentClip.name);
		Assert.False(sprite.Playing);
	}
}
