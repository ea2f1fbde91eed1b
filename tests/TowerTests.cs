using UnityEngine;
using Xunit;

/// <summary>
/// The tower: reaching it from a floor's exit, its floors, doors and the tongue elevator.
/// </summary>
public class TowerTests : SceneTest {
	public TowerTests() {
		Host.AddLevel("tower", Tower);
		Host.AddLevel("floor3", Floor3);
	}

	static void Tower() {
		Room.Player(183, 40, 1);
		GameObject cam = Room.Make("tk2dCamera", null, 0, 40);
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		levelSelectCam follow = cam.AddComponent<levelSelectCam>();
		follow.minLimitY = 40;
		follow.maxLimitY = 304;
		follow.camSpeed = follow.camSpeedMax = 40;
		follow.camSpeedMin = 20;
		GameObject elevator = Room.Make("TongueElevatorParent", null, 183, 207);
		elevator.AddComponent<tongueElevator>().elevatorSpeed = 60;
		GameObject tip = Room.Make("TipCollision", elevator.transform, 0, -159);
		Room.AddBox(tip, 16, 16, false);
		tip.AddComponent<tongueElevatorTip>();
		GameObject top = Room.Make("AnimTopManager", null, 0, 400);
		top.AddComponent<AudioSource>();
		foreach (string name in new[] { "tongueinmouth", "tongueCircle", "tongueShape", "PoleParent", "MonsterBody" })
			Room.Make(name, top.transform, 0, 0).AddComponent<Animation>();
		Room.Make("LipsAnim", top.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		Room.Make("Handle", top.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		top.AddComponent<animManager>();
		for (int floor = 2; floor <= 5; floor++) {
			Room.Make("MiddleDarkFloor" + floor, null, 1000, 0).AddComponent<MeshRenderer>();
			Room.Make("MiddleFloor" + floor, null, 1000, 0).AddComponent<tk2dSprite>();
			Room.Make("Door" + floor, null, 1000, 0);
			Room.Make("HorizontalFloor" + floor + "Lock", null, 1000, 0);
		}
		Room.Make("LevelLockManager", null, 0, 0).AddComponent<LevelLockManager>();
		Room.Make("SpawnManagers", null, 0, 0).AddComponent<SpawnManagers>();
	}

	// A floor whose exit unlocks floor 3 and leads to the tower.
	static void Floor3() {
		Room.Player(100, 100, 1);
		GameObject fade = Room.Make("FadeOut", null, 0, 0);
		fade.AddComponent<MeshRenderer>();
		fade.AddComponent<FadeOutEffect>().enabled = false;
		GameObject exit = Room.Make("Exit", null, 100, 116);
		Room.AddBox(exit, 16, 16, false);
		levelSelectLoad load = exit.AddComponent<levelSelectLoad>();
		load.floor = "floor3";
		load.unlockFloor3 = true;
		load.levelName = "tower";
		load.doorFrameObj = Room.Make("DoorFrame", null, 100, 130);
	}

	[Fact]
	public void AFloorsExitAtFullEnergyUnlocksItAndPlacesThePlayerInTheTower() {
		Host.LoadLevel("floor3");
		AudioController.PlayMusic("lights_loop");
		Host.Frame(2);
		Assert.Equal("floor3", LevelLoadManager.Instance.Floor);
		Assert.False(LevelLoadManager.Instance.FloorLock3);
		Assert.True(LevelLoadManager.Instance.FloorLock2);
		Assert.True(Find<FadeOutEffect>("FadeOut").enabled);
		Host.Frame(5);
		Assert.InRange(Find<AudioObject>("AudioObject:lights_loop").volume, 0.85f, 0.95f);
		Assert.Equal("floor3", Application.loadedLevelName);
		Host.Frame(12);
		Assert.Equal("tower", Application.loadedLevelName);

		Host.Frame();
		Assert.Equal(183, Find<Transform>("Player").position.x);
		Assert.Equal(206, Find<Transform>("Player").position.y);
		Assert.Equal(Direction.Down, Find<PlayerController>("Player").facing);
		Assert.Equal(78, Find<Transform>("tk2dCamera").position.y);
		Assert.Equal(337, Find<Transform>("TongueElevatorParent").position.y);
		Assert.True(Find<animManager>("AnimTopManager").playFakeUp);
	}

	[Fact]
	public void AnUnlockedFloorLightsUpAndShowsItsDoorThenAtOnceOnTheNextVisit() {
		LevelLoadManager.floorLock3 = false;
		Host.LoadLevel("tower");
		MeshRenderer dark = Find<MeshRenderer>("MiddleDarkFloor3");
		Host.Frame();
		Assert.Equal(1, Started("lights_on"));
		Assert.False(dark.enabled);
		Host.Frame(48);
		Assert.True(dark.enabled);
		Host.Frame(12);
		Assert.False(dark.enabled);
		Assert.Equal(0, Find<Transform>("Door3").localPosition.z);
		Host.Frame(90);
		Assert.Equal(1, Started("door_appear"));
		Assert.Equal(69.94678f, Find<Transform>("Door3").localPosition.z);
		Assert.Null(GameObject.Find("HorizontalFloor3Lock"));
		Assert.Equal("tower_middle", Find<tk2dSprite>("MiddleFloor3").CurrentSpriteName);
		Assert.NotNull(GameObject.Find("HorizontalFloor2Lock"));

		Host.LoadLevel("tower");
		Host.Frame();
		Assert.Equal(69.94678f, Find<Transform>("Door3").localPosition.z);
		Assert.Null(GameObject.Find("HorizontalFloor3Lock"));
		Assert.Equal(1, Started("lights_on"));
	}

	[Fact]
	public void ADoorOpensForThePlayerFacingUp() {
		LevelLoadManager.Instance.Floor = "floor3";
		Host.LoadLevel("tower");
		GameObject doorway = Room.Make("Doorway", null, 183, 222);
		Room.AddBox(doorway, 16, 16, false);
		doorway.AddComponent<AudioSource>();
		door script = doorway.AddComponent<door>();
		script.doorsObj = Room.Make("Doors", null, 183, 230);
		script.doorsObj.AddComponent<tk2dSprite>();
		Host.Frame(2);
		Assert.True(doorway.activeSelf);
		Hold("up", 1);
		Assert.Equal("door_open", Find<tk2dSprite>("Doors").CurrentSpriteName);
		Assert.Equal(1, Started("barriere_ouvre"));
		Host.Frame(5);
		Assert.True(doorway.activeSelf);
		Host.Frame(1);
		Assert.False(doorway.activeSelf);
	}
}
