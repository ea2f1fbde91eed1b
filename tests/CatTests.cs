/*
 * Tests the cat in the loaded room, each starting from the cat, its energy manager and the player
 * found by name in the constructor. Each test moves objects, steps frames with Host.Frame or held
 * keys, and checks the resulting state, sprite clips and Started counts for named sounds. Objects
 * the room lacks are built in the test before the frames run.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The cat of the example's room: waking and leading it, draining it, its feeding, the cat switch.
/// </summary>
public class CatTests : SceneTest {
	readonly PlayerController player;
	readonly GameObject catObj;
	readonly Cat cat;
	readonly CatEnergyManager catEnergy;

	public CatTests() {
		player = LoadRoom();
		catObj = GameObject.Find("Cat");
		cat = catObj.GetComponent<Cat>();
		catEnergy = Find<CatEnergyManager>("CatEnergyManager");
	}

	/// <summary>
	/// Energy is set to 1 after moving, so a test that needs another player energy sets it after
	/// calling Place and runs a further frame.
	/// </summary>
	void Place(float playerX, float playerY, float catX, float catY) {
		player.transform.position = new Vector3(playerX, playerY, 0);
		catObj.transform.position = new Vector3(catX, catY, 0);
		player.energy = 1;
		Host.Frame();
	}

	[Fact]
	public void GrabbingWakesTheCatWhichFollowsUntilGrabbedAgain() {
		// The player stands 18 to the right of the cat and is turned left to face it, which the
		// grab with z needs.
		Place(78, 60, 60, 60);
		player.facing = Direction.Left;
		GameObject head = Room.Make("CatHead", null, 0, 200);
		head.AddComponent<tk2dAnimatedSprite>();
		head.AddComponent<CatHead>();
		Room.Make("CatSpritePosition", null, 0, 200);
		MeshRenderer love = Find<MeshRenderer>("LoveEffect");

		Hold("z", 1);
		Assert.True(cat.wakeUp);
		Assert.Equal(1, Started("miaow"));
		Assert.True(love.enabled);
		// The love effect is shown on the waking frame and is off again within 90 frames.
		Host.Frame(90);
		Assert.False(love.enabled);

		Host.Press("right");
		Host.Frame(40);
		Assert.Equal("Cat_WalkingRight", Find<tk2dAnimatedSprite>("CatSprite").CurrentClip.name);
		Assert.Equal("Standing_Right", Find<tk2dAnimatedSprite>("CatGhost").CurrentClip.name);
		Assert.Equal("Cat_SittingHeadRight", head.GetComponent<tk2dAnimatedSprite>().CurrentClip.name);
		Host.Release("right");
		float away = Vector3.Distance(player.transform.position, catObj.transform.position);
		// With the key released, the player stays put for 120 frames, so a gap shrunk by more than
		// 20 shows the awake cat follows the player.
		Host.Frame(120);
		Assert.True(Vector3.Distance(player.transform.position, catObj.transform.position) < away - 20);

		// Facing left again, towards the cat that followed from that side, a second grab puts it
		// back to sleep with a purr.
		player.facing = Direction.Left;
		Hold("z", 1);
		Assert.False(cat.wakeUp);
		Assert.Equal(1, Started("purr"));
	}

	[Fact]
	public void DrainingTheCatFillsThePlayerUntilTheCatIsAGhost() {
		Place(78, 60, 60, 60);
		player.energy = 0.5f;
		Host.Frame();
		Host.Press("space");
		Host.Frame(10);
		// The asserted values show the player gaining 1/60 per frame over the 10 frames while the
		// cat is left with 20/60.
		Assert.Equal(20 / 60f, catEnergy.energy, 3);
		Assert.Equal(0.5f + 10 / 60f, player.energy, 3);
		Assert.True(player.glowOn);

		// At that rate the 20/60 left would run out within 20 frames, so 25 more frames are enough
		// for the cat to be dead and a ghost.
		Host.Frame(25);
		Assert.True(catEnergy.isDead);
		Assert.True(cat.isGhost);
		Assert.Equal("Cat", catObj.tag);
		Assert.False(catObj.GetComponent<Pushable>().enabled);
		Assert.Equal(0.4f, Find<tk2dAnimatedSprite>("CatGhost").color.a, 3);
		Assert.Equal(1, Started("star"));
	}

	[Fact]
	public void TheCatFeedsAPlantWithItsOwnEnergy() {
		catEnergy.energy = 0.5f;
		// The cat's energy is set first because Place resets only the player's.
		Place(100, 200, 150, 100);
		EnergyAbsorbDead plant = Find<EnergyAbsorbDead>("PlantDead");
		Animation glow = Find<Animation>("CatAbsorbingGraphic");

		Host.Frame(10);
		// Plant and cat change by the same 10/60 over 10 frames, one for one.
		Assert.Equal(10 / 60f, plant.energy, 3);
		Assert.Equal(0.5f - 10 / 60f, catEnergy.energy, 3);
		Assert.True(cat.sucking);
		Assert.True(glow.renderer.enabled);
		Assert.True(glow.IsPlaying("zoomIn"));
		// After 20 more frames the glow has moved on from zoomIn to grab_effect.
		Host.Frame(20);
		Assert.True(glow.IsPlaying("grab_effect"));
		Assert.Equal(1, Started("star"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheCatOnTheSwitchOpensTheDoorUntilItLeaves(bool ghostSwitch) {
		// The theory runs the same steps with and without the ghost graphic on the switch, and
		// both cases expect the same result.
		Place(100, 200, 240, 60);
		GameObject door = Room.Make("DoorCat", null, 60, 120);
		tk2dAnimatedSprite doorSprite = door.AddComponent<tk2dAnimatedSprite>();
		GameObject lockObj = Room.Make("LockMechanism", null, 60, 200);
		tk2dAnimatedSprite lockSprite = lockObj.AddComponent<tk2dAnimatedSprite>();
		lockObj.AddComponent<AudioSource>();
		Room.AddBox(lockObj, 16, 16, false);
		LockMechanism mechanism = lockObj.AddComponent<LockMechanism>();
		mechanism.DoorMechanism = door;
		mechanism.catMustStayOn = true;
		if (ghostSwitch) Room.Make("LockMechanismGhostGraphic", null, 60, 200).AddComponent<tk2dAnimatedSprite>();
		Host.Frame();

		catObj.transform.position = new Vector3(60, 214, -0.35f);
		Host.Frame(5);
		Assert.Equal("LockMechanism_On", lockSprite.CurrentClip.name);
		Assert.Equal("DoorCatOpen", doorSprite.CurrentClip.name);
		Assert.Equal(1, Started("barriere_ouvre"));
		Assert.True(cat.onSwitch);

		// With catMustStayOn set, the cat leaving the switch closes the door again.
		catObj.transform.position = new Vector3(60, 240, -0.35f);
		Host.Frame();
		Assert.Equal("LockMechanism_Off", lockSprite.CurrentClip.name);
		Assert.Equal("DoorCatClosed", doorSprite.CurrentClip.name);
		Assert.True(cat.wakeUp);
	}
}
