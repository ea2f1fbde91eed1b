/*
 * Runs the player through the jobs of the room that LoadRoom builds and loads: grabbing, pushing
 * and pulling the box, absorbing the dead plant with space, and walking as a ghost. Each test
 * starts from the Player found in that room, and GrabBox sets up the grab that the two box tests
 * share. Positions and energies are checked against per-frame rates, such as 40/30 units of
 * movement at playerSpeed 40 and 1/60 of energy absorbed each frame.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the example's room, run in the room the start builds.
/// </summary>
public class RoomTests : SceneTest {
	readonly PlayerController player;

	public RoomTests() {
		player = LoadRoom();
	}

	// The player beside the box, facing it, holds z until the scripts, a frame behind each other,
	// no longer count the held box as a wall.
	Pushable GrabBox() {
		player.transform.position = new Vector3(182, 160, 0);
		// Full energy gives the push and pull test a known starting point for the drain it checks.
		player.energy = 1;
		player.facing = Direction.Right;
		Host.Press("z");
		Host.Frame(4);
		return Find<Pushable>("Box");
	}

	[Fact]
	public void PushesAndPullsTheBoxItFacesUntilItsEnergyRunsLow() {
		Pushable box = GrabBox();
		Assert.True(box.grabbed);
		Assert.Same(player.transform, box.transform.parent);
		// While the box is held, playerSpeed drops from 60 to 40 and the box rides 18 units ahead
		// as the player's child.
		Assert.Equal(40, player.playerSpeed);

		Host.Press("right");
		Host.Frame(6);
		// Six frames at 40/30 units each give 182 + 8 = 190.
		Assert.Equal(182 + 6 * 40 / 30f, player.transform.position.x, 2);
		Assert.Equal(player.transform.position.x + 18, box.transform.position.x, 2);
		Assert.Equal(1, Started("push_medium"));

		// A wall in front of the box stops the push.
		Room.Wall("Stop", 240, 160, 16, 48);
		Host.Frame(20);
		Assert.True(box.collisionRight);
		// The box's right edge, x + 8, stops between 226 and 232, and the player stops with it.
		Assert.InRange(box.transform.position.x + 8, 226, 232);
		float stopped = player.transform.position.x;
		Host.Frame(3);
		Assert.Equal(stopped, player.transform.position.x);
		Host.Release("right");

		Host.Press("left");
		Host.Frame(4);
		Assert.Equal(stopped - 4 * 40 / 30f, player.transform.position.x, 2);
		Assert.Equal(player.transform.position.x + 18, box.transform.position.x, 2);
		// Pushing and pulling cost energy, so after the push and four frames of pulling it lies
		// between 0.75 and 0.9.
		Assert.InRange(player.energy, 0.75f, 0.9f);

		Host.Frame(60);
		// Energy bottoms out at 0.5, and at that point the box is let go and the speed goes back
		// to 60.
		Assert.Equal(0.5f, player.energy);
		Assert.Null(box.transform.parent);
		Assert.False(box.grabbed);
		Assert.Equal(60, player.playerSpeed);
	}

	[Fact]
	public void ReleasingZLetsTheBoxGo() {
		Pushable box = GrabBox();
		Host.Press("left");
		Host.Frame(3);

		// Letting z go unparents the box within three frames; afterwards it stays put while the
		// player walks left.
		Host.Release("z");
		Host.Frame(3);
		Assert.Null(box.transform.parent);
		Assert.False(box.grabbed);
		Assert.Equal(60, player.playerSpeed);
		float boxX = box.transform.position.x;
		Host.Frame(3);
		Assert.Equal(boxX, box.transform.position.x);
	}

	[Fact]
	public void AbsorbsThePlantWhileSpaceIsHeld() {
		EnergyAbsorbDead plant = Find<EnergyAbsorbDead>("PlantDead");
		GameObject graphic = GameObject.Find("AbsorbingGraphic");
		GameObject hidden = Room.Make("HiddenAtFullEnergy", null, 0, 0);
		hidden.AddComponent<MeshRenderer>().enabled = false;
		hidden.AddComponent<HideObject>();
		Hold("right", 20);
		// The hidden object shows while energy is below full; HideObject hides it again once
		// energy reaches 1, as checked below.
		Assert.True(hidden.renderer.enabled);
		Assert.False(GameObject.Find("PlayerGlow").renderer.enabled);
		Assert.True(player.isGhost);

		Host.Press("space");
		Host.Frame(10);
		// Each frame of space moves 1/60 energy from the plant to the player: ten frames give the
		// player 0.5 + 10/60 and record 10/60 absorbed in plant.energy.
		Assert.Equal(0.5f + 10 / 60f, player.energy, 3);
		Assert.Equal(10 / 60f, plant.energy, 3);
		Assert.True(player.glowOn);
		Assert.True(player.sucking);
		Assert.True(graphic.renderer.enabled);
		Assert.True(GameObject.Find("PlayerGlow").renderer.enabled);
		Assert.Equal("right_01_glow", Find<tk2dSprite>("PlayerGlow").CurrentSpriteName);
		Color tint = graphic.GetComponent<tk2dAnimatedSprite>().color;
		Assert.Equal(196 / 255f, tint.r, 3);
		Assert.Equal(57 / 255f, tint.b, 3);
		Assert.Equal(GameObject.Find("EnergyParticlePosition").transform.position.x, GameObject.Find("EnergyParticlePlayer").transform.position.x);
		Assert.Equal(1, Started("suck"));
		Assert.Equal(1, Started("star"));

		Host.Frame(30);
		// Player energy stops at 1, with half the plant absorbed, and the glow goes off.
		Assert.Equal(1, player.energy);
		Assert.Equal(0.5f, plant.energy, 1);
		Assert.False(player.glowOn);
		Assert.False(hidden.renderer.enabled);

		// Lowering the player's energy lets it absorb the plant's remaining half, after which the
		// plant counts as dead.
		player.energy = 0.5f;
		Host.Frame(40);
		Assert.Equal(1, plant.energy);
		Assert.True(plant.isDead);
		Assert.False(player.glowOn);
	}

	[Fact]
	public void AGhostWalksThroughTheWallAndShowsItsGhostLayers() {
		GameObject trail = Room.Make("GhostTrail", null, 0, 0);
		trail.AddComponent<tk2dAnimatedSprite>();
		trail.AddComponent<GhostTrail>();
		GameObject ghostWall = Room.Wall("GhostWall", 300, 200, 16, 16);
		ghostWall.AddComponent<GhostWalls>();
		Hold("left", 60);
		Assert.True(player.isGhost);
		Assert.Equal(-20, player.transform.position.x, 3);
		// As a ghost the ghost layers show at alpha 0.4 and the ghost wall sits at z -520; at
		// energy 0.8 the player is no longer a ghost, the layers drop to 0.2 and the wall returns
		// to z 0.
		Assert.Equal(0.4f, Find<tk2dAnimatedSprite>("PlayerGhost").color.a, 3);
		Assert.Equal("Left", Find<tk2dAnimatedSprite>("PlayerGhost").CurrentClip.name);
		Assert.Equal(0.4f, trail.GetComponent<tk2dAnimatedSprite>().color.a, 3);
		Assert.Equal(-520, ghostWall.transform.localPosition.z);

		player.energy = 0.8f;
		Host.Frame();
		Assert.False(player.isGhost);
		Assert.Equal(0.2f, Find<tk2dAnimatedSprite>("PlayerGhost").color.a, 3);
		Assert.Equal(0, ghostWall.transform.localPosition.z);
	}
}
