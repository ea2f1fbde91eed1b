/*
 * Tests granny in the loaded room, building her with Build as a tree of named objects and
 * components next to the room's player. Place puts the player beside or away from her at a given
 * energy and sets her energy through her energy manager. The tests then step frames or hold keys
 * and check energy values, sprite clips, tags and positions, covering the drain between her and
 * the player, annoying her, her feeding by the cat and whether she blocks the player.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Granny, built as the game's granny is, in the example's room.
/// </summary>
public class GrannyTests : SceneTest {
	readonly PlayerController player;
	readonly GameObject granny;
	readonly EnergyAbsorbDeadGranny energy;

	public GrannyTests() {
		player = LoadRoom();
		granny = Build(240, 200);
		energy = Find<EnergyAbsorbDeadGranny>("GrannyEnergyManager");
	}

	/// <summary>
	/// The objects are found by name, so the names and the parent-child layout here matter as much
	/// as the components.
	/// </summary>
	static GameObject Build(float x, float y) {
		Transform group = Room.Make("GrannyFiles", null, 0, 0).transform;
		GameObject granny = Room.Make("Granny", group, x, y);
		// The ghost sits under its own holder at granny's position, not under granny.
		GameObject ghost = Room.Make("GrannyGhost", Room.Make("GrannyGhostHolder", group, x, y).transform, 0, 0);
		ghost.AddComponent<tk2dAnimatedSprite>();
		ghost.AddComponent<GrannyGhost>().oppacityLimit = 0.4f;
		// Starts as Pushable; the ghost test checks it becomes Trigger.
		granny.tag = "Pushable";
		Room.RayPoints(granny, 8);
		Room.AddBox(granny, 16, 16, false);
		granny.AddComponent<DirectionRaycasting>().rayDistance = 6;
		granny.AddComponent<Pushable>();
		granny.AddComponent<Granny>();
		GameObject sprite = Room.Make("AnimatedSprite", granny.transform, 0, 0);
		sprite.AddComponent<tk2dAnimatedSprite>();
		sprite.AddComponent<Shake>();
		Room.Make("AnimatedSpriteShakePosition", granny.transform, 0, 0);

		Transform files = Room.Make("EnergyAbsorbFiles", granny.transform, 0, 0).transform;
		GameObject glow = Room.Make("AbsorbEffect", files, 0, 0);
		glow.AddComponent<tk2dAnimatedSprite>();
		glow.AddComponent<Animation>();
		glow.AddComponent<EnergyAbsorbingGranny>();
		GameObject manager = Room.Make("GrannyEnergyManager", files, 0, 0);
		manager.AddComponent<tk2dSprite>();
		Room.AddBox(manager, 16, 16, true);
		manager.AddComponent<EnergyAbsorbDeadGranny>();
		manager.AddComponent<GrannyEnergyManager>();
		Room.Make("EnergyParticleCat", files, -2000, 0);
		Room.Make("EnergyParticlePosition", files, 0, 4);
		GameObject effect = Room.Make("GrannyAbsorbEffect", files, 0, 0);
		effect.AddComponent<tk2dSprite>();
		Room.AddBox(effect, 16, 16, true);
		effect.AddComponent<EnergyAbsorbingEffectGranny>();

		// A second group, not under granny, holds the particle that gets a LookAtObjectPlayer and
		// its own EnergyParticlePosition.
		Transform system = Room.Make("EnergyAbsorbeSystem", null, 0, 0).transform;
		Room.Make("EnergyParticleGranny", system, -2000, 0).AddComponent<LookAtObjectPlayer>();
		Room.Make("EnergyParticlePosition", system, 0, 0);
		return granny;
	}

	// Settles the scene for two frames, so the rays have seen what the player touches.
	void Place(float playerX, float playerEnergy, float grannyEnergy) {
		player.transform.position = new Vector3(playerX, 200, 0);
		player.energy = playerEnergy;
		energy.energy = grannyEnergy;
		Host.Frame(2);
	}

	[Fact]
	public void TheTouchingPlayerAndGrannyDrainUntilThePlayerIsAtHalf() {
		// Player at 224 and granny at 240 are 16 apart, so their 16-wide boxes meet.
		Place(224, 0.6f, 0.4f);
		Assert.Equal("StandDown", Find<tk2dAnimatedSprite>("AnimatedSprite").CurrentClip.name);
		Host.Frame(3);
		// Over these 3 frames granny loses 8/60 and the player 4/60, twice the player's loss.
		Assert.Equal(0.4f - 8 / 60f, energy.energy, 3);
		Assert.Equal(0.6f - 4 / 60f, player.energy, 3);
		Host.Frame(10);
		// The player ends just below or at half, which stops the drain short of emptying granny.
		Assert.InRange(player.energy, 0.48f, 0.5f);
		Assert.InRange(energy.energy, 0.15f, 0.2f);
	}

	[Fact]
	public void SpaceAnnoysAndShakesHer() {
		Place(224, 0.5f, 0.2f);
		Transform sprite = GameObject.Find("AnimatedSprite").transform;
		Vector3 rest = sprite.position;
		Host.Press("space");
		Host.Frame(10);
		Assert.Equal(1, Started("annoyed"));
		// The sprite is off its rest position while shaking and back exactly on it 30 frames
		// later.
		Assert.NotEqual(rest, sprite.position);
		Host.Frame(30);
		Assert.Equal(rest, sprite.position);
	}

	[Fact]
	public void TheCatFeedsHerIntoAGhostThePlayerWalksThrough() {
		CatEnergyManager catEnergy = Find<CatEnergyManager>("CatEnergyManager");
		catEnergy.energy = 0.9f;
		// The cat sits 16 above granny, so it feeds her while the player stays far away at 100.
		GameObject.Find("Cat").transform.position = new Vector3(240, 216, -0.35f);
		Place(100, 1, 0.4f);
		Assert.Equal("StandUp", Find<tk2dAnimatedSprite>("AnimatedSprite").CurrentClip.name);
		Host.Frame(30);
		// 31/60 moved from cat to granny across the 32 frames since the placement, taking her to
		// about 0.917.
		Assert.Equal(0.4f + 31 / 60f, energy.energy, 3);
		Assert.Equal(0.9f - 31 / 60f, catEnergy.energy, 3);
		Assert.True(granny.GetComponent<Granny>().isGhost);
		Assert.Equal("Trigger", granny.tag);
		Assert.Equal("Up", Find<tk2dAnimatedSprite>("GrannyGhost").CurrentClip.name);
		Assert.Equal(0.4f, Find<tk2dAnimatedSprite>("GrannyGhost").color.a, 3);
		Assert.Equal(1, Started("star"));

		player.transform.position = new Vector3(224, 200, 0);
		Host.Frame(2);
		// The ghost no longer blocks: 20 frames of walking right from 224 take the player through
		// her position at 240 to between 256 and 264.
		Hold("right", 20);
		Assert.InRange(player.transform.position.x, 256, 264);
	}

	[Fact]
	public void ASolidGrannyStopsThePlayer() {
		// Granny's energy is 0, so she stays solid, and 10 frames of walking right leave the
		// player exactly at 224.
		Place(224, 1, 0);
		Hold("right", 10);
		Assert.Equal(224, player.transform.position.x, 3);
	}
}
