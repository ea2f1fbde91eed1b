/*
 * Builds two levels, a tower and a floor whose exit leads there, and plays through them: unlocking
 * and lighting floors, a door, the tongue elevator's ride, calls and ramp exit, and the camera
 * lock. The constructor registers both builders with Host so that LoadLevel can build them again
 * on every load; Tower is also used by PlayerTests. Floor locks and the current floor are static
 * on LevelLoadManager and reset by SceneTest, and each test sets them before LoadLevel. Positions
 * are checked against the layout in Tower, with elevator, player and camera moving about a unit a
 * frame.
 */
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

	internal static void Tower() {
		// The player starts at (183, 40), on the elevator tip, which hangs 159 below the parent at
		// y 207, so at y 48.
		Room.Player(183, 40, 1);
		GameObject cam = Room.Make("tk2dCamera", null, 0, 40);
		cam.AddComponent<Camera>();
		cam.AddComponent<tk2dCamera>();
		// The camera follows between y 40 and 304 at speeds from 20 to 40.
		levelSelectCam follow = cam.AddComponent<levelSelectCam>();
		follow.minLimitY = 40;
		follow.maxLimitY = 304;
		follow.camSpeed = follow.camSpeedMax = 40;
		follow.camSpeedMin = 20;
		GameObject elevator = Room.Make("TongueElevatorParent", null, 183, 207);
		// elevatorSpeed 60 moves the elevator one unit a frame, from 207 to 237 in 30 frames.
		elevator.AddComponent<tongueElevator>().elevatorSpeed = 60;
		GameObject tip = Room.Make("TipCollision", elevator.transform, 0, -159);
		Room.AddBox(tip, 16, 16, false);
		tip.AddComponent<tongueElevatorTip>();
		// Side walls 16 units to either side of the tip; at the ramp exit the left one is switched
		// off.
		Room.AddBox(Room.Make("CollisionTongueLeft", elevator.transform, -16, -159), 4, 16, false);
		Room.AddBox(Room.Make("CollisionTongueRight", elevator.transform, 16, -159), 4, 16, false);
		GameObject side = Room.Make("TongueSideFloor2", null, 183, 123);
		Room.AddBox(side, 24, 16, false);
		side.AddComponent<AudioSource>();
		tongueCollisionSides sides = side.AddComponent<tongueCollisionSides>();
		sides.isRamp = true;
		sides.rampObj = Room.Make("RampFloor2", null, 160, 123);
		sides.rampObj.AddComponent<tk2dSprite>();
		sides.floorMask = Room.Make("FloorMask", null, 0, 0);
		sides.minDiagonalLimit = 110;
		sides.maxDiagonalLimit = 135;
		// The floor 2 side at y 123 is matched to the elevator stop 287 that the ramp test uses.
		sides.elevatorStop = 287;
		// Floor 2's collision at y 104; the diagonal exit lifts it to 107 and puts it back.
		Room.AddBox(Room.Make("Floor2Collision", null, 160, 104), 16, 8, false).gameObject.AddComponent<FloorCollision>();
		GameObject top = Room.Make("AnimTopManager", null, 0, 400);
		top.AddComponent<AudioSource>();
		// The top of the tower: the animations and sprites that animManager drives for the tongue,
		// poles and handle.
		foreach (string name in new[] { "tongueinmouth", "tongueCircle", "tongueShape", "PoleParent", "MonsterBody" })
			Room.Make(name, top.transform, 0, 0).AddComponent<Animation>();
		Room.Make("LipsAnim", top.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		Room.Make("Handle", top.transform, 0, 0).AddComponent<tk2dAnimatedSprite>();
		top.AddComponent<animManager>();
		// Dark and lit middles, doors and lock objects for floors 2 to 5, far off at x 1000, which
		// an unlocked floor switches, raises or destroys.
		for (int floor = 2; floor <= 5; floor++) {
			Room.Make("MiddleDarkFloor" + floor, null, 1000, 0).AddComponent<MeshRenderer>();
			Room.Make("MiddleFloor" + floor, null, 1000, 0).AddComponent<tk2dSprite>();
			Room.Make("Door" + floor, null, 1000, 0);
			Room.Make("HorizontalFloor" + floor + "Lock", null, 1000, 0);
		}
		Room.Make("LevelLockManager", null, 0, 0).AddComponent<LevelLockManager>();
		AudioController.GetAudioItem("lights_loop").Loop = true;
		Room.Make("SpawnManagers", null, 0, 0).AddComponent<SpawnManagers>();
	}

	// A floor whose exit unlocks floor 3 and leads to the tower.
	static void Floor3() {
		// The exit sits just above the player, so it triggers within the first frames;
		// doorFrameObj is the frame over it.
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
		// The tower lights floor 5 up, and its lights loop plays on into floor 3 until its exit.
		LevelLoadManager.floorLock5 = false;
		// Seventy frames in the tower start the lights loop, whose AudioObject then outlives the
		// load of floor3.
		Host.LoadLevel("tower");
		Host.Frame(70);
		Host.LoadLevel("floor3");
		AudioObject lights = Find<AudioObject>("AudioObject:lights_loop");
		// Two frames on the exit record floor3, clear only its lock, and turn the fade on.
		Host.Frame(2);
		Assert.Equal("floor3", LevelLoadManager.Instance.Floor);
		Assert.False(LevelLoadManager.Instance.FloorLock3);
		Assert.True(LevelLoadManager.Instance.FloorLock2);
		Assert.True(Find<FadeOutEffect>("FadeOut").enabled);
		Host.Frame(5);
		// The lights loop fades below 1 within 5 frames, and the tower loads 12 frames later.
		Assert.InRange(lights.volume, 0.85f, 0.95f);
		Assert.Equal("floor3", Application.loadedLevelName);
		Host.Frame(12);
		Assert.Equal("tower", Application.loadedLevelName);

		Host.Frame();
		// Coming from floor3, the tower places the player at (183, 206) facing down, the camera at
		// 78 and the elevator at 337, and plays the fake ride up.
		Assert.Equal(183, Find<Transform>("Player").position.x);
		Assert.Equal(206, Find<Transform>("Player").position.y);
		Assert.Equal(Direction.Down, Find<PlayerController>("Player").facing);
		Assert.Equal(78, Find<Transform>("tk2dCamera").position.y);
		Assert.Equal(337, Find<Transform>("TongueElevatorParent").position.y);
		Assert.True(Find<animManager>("AnimTopManager").playFakeUp);
		Host.Frame(45);
		// The == here is Unity's overloaded equality, which is true once the object has been
		// destroyed.
		Assert.True(lights == null);
	}

	[Fact]
	public void AnUnlockedFloorLightsUpAndShowsItsDoorThenAtOnceOnTheNextVisit() {
		// Unlocking floor 3 before the first visit runs the light-up: lights_on plays, the dark
		// layer goes off, back on by frame 49 and off again by 61, then the door rises to z
		// 69.94678 with door_appear and the floor's lock object is destroyed.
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
		// Floor 2 is still locked, so its lock object stays.
		Assert.NotNull(GameObject.Find("HorizontalFloor2Lock"));

		// On the second visit the door is up and the lock gone from the first frame, with no
		// second lights_on.
		Host.LoadLevel("tower");
		Host.Frame();
		Assert.Equal(69.94678f, Find<Transform>("Door3").localPosition.z);
		Assert.Null(GameObject.Find("HorizontalFloor3Lock"));
		Assert.Equal(1, Started("lights_on"));
	}

	[Fact]
	public void ADoorOpensForThePlayerFacingUp() {
		// From floor3 the player starts at (183, 206), as the first test shows, 16 below the
		// doorway.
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
		// One frame of up opens the doors and plays barriere_ouvre; the doorway switches itself
		// off on the sixth frame after that.
		Hold("up", 1);
		Assert.Equal("door_open", Find<tk2dSprite>("Doors").CurrentSpriteName);
		Assert.Equal(1, Started("barriere_ouvre"));
		Host.Frame(5);
		Assert.True(doorway.activeSelf);
		Host.Frame(1);
		Assert.False(doorway.activeSelf);
	}

	[Fact]
	public void RidingTheTipWithUpRaisesElevatorPlayerAndCameraUntilTheirLimits() {
		// Coming from floor1 the player stays at its start on the tip, so playerOn is set within
		// two frames.
		LevelLoadManager.Instance.Floor = "floor1";
		Host.LoadLevel("tower");
		Transform elevator = Find<Transform>("TongueElevatorParent");
		PlayerController player = Find<PlayerController>("Player");
		Animation tongue = Find<Animation>("tongueinmouth");
		Host.Frame(2);
		Assert.True(Find<tongueElevatorTip>("TipCollision").playerOn);

		// Thirty frames of up raise the elevator 30 units to 237 and the camera to 70, parent the
		// player to the elevator with its y locked, and run the tongue backward at speed -1.
		Host.Press("up");
		Host.Frame(30);
		Assert.Equal(237, elevator.position.y, 2);
		Assert.Equal(72, player.transform.position.y, 2);
		Assert.Same(elevator, player.transform.parent);
		Assert.True(player.lockY);
		Assert.Equal(70, Find<Transform>("tk2dCamera").position.y);
		Assert.True(GameObject.Find("CollisionTongueLeft").activeSelf);
		Assert.True(tongue.IsPlaying("Tongue_anim_test"));
		Assert.Equal(-1, tongue["Tongue_anim_test"].speed);
		Assert.Equal(1, Find<Animation>("PoleParent")["poles"].speed);
		Assert.True(AudioController.IsPlaying("tongue_elevator_sound"));

		Host.Release("up");
		Host.Frame();
		// Releasing up pauses the tongue at speed 0 and lets the poles play out once.
		Assert.Equal(0, tongue["Tongue_anim_test"].speed);
		Assert.Equal(WrapMode.Once, Find<Animation>("PoleParent")["poles"].wrapMode);
		// 340 more frames reach the top: the camera stops at its 304 limit and the elevator at 540
		// with topLimit set.
		Hold("up", 340);
		Assert.Equal(304, Find<Transform>("tk2dCamera").position.y);
		Assert.Equal(540, elevator.position.y);
		Assert.True(elevator.GetComponent<tongueElevator>().topLimit);
		// s sends it down with the tongue forward and the poles looping; within 390 frames it is
		// back at 207 and the player is unparented.
		Host.Press("s");
		Host.Frame(10);
		Assert.Equal(1, tongue["Tongue_anim_test"].speed);
		Assert.Equal(WrapMode.Loop, Find<Animation>("PoleParent")["poles"].wrapMode);
		Host.Frame(390);
		Assert.Equal(207, elevator.position.y);
		Assert.Null(player.transform.parent);
	}

	[Fact]
	public void CalledElevatorsGoAUnitAFrameToTheirStop() {
		LevelLoadManager.Instance.Floor = "floor1";
		Host.LoadLevel("tower");
		Host.Frame();
		tongueElevator elevator = Find<tongueElevator>("TongueElevatorParent");
		// callMove moves the first unit at once, 207 to 208, then one a frame: 78 frames reach 286
		// and the next reaches 287, where moveing clears.
		elevator.callMove(287);
		Assert.Equal(208, elevator.transform.position.y);
		Host.Frame(78);
		Assert.Equal(286, elevator.transform.position.y);
		Host.Frame();
		Assert.Equal(287, elevator.transform.position.y);
		Assert.False(elevator.moveing);

		// The player at (120, 40) stands on the call button at y 56, which calls the elevator to
		// 451.
		GameObject button = Room.Make("CallButton", null, 120, 56);
		Room.AddBox(button, 16, 16, false);
		button.AddComponent<callElevator>().elevatorStop = 451;
		Find<Transform>("Player").position = new Vector3(120, 40, 0);
		Host.Frame(2);
		Assert.Equal(451, elevator.position);
		Assert.True(elevator.moveing);

		Object.Destroy(button);
		// With the button gone, ElevatorManager brings the elevator back to 207 within 200 frames.
		Room.Make("ElevatorManager", null, 0, 0).AddComponent<ElevatorManager>();
		Host.Frame(200);
		Assert.Equal(207, elevator.transform.position.y);

	}

	[Fact]
	public void AtTheRampAStartsTheDiagonalExitThatTheFloorEnds() {
		LevelLoadManager.Instance.Floor = "floor1";
		Host.LoadLevel("tower");
		PlayerController player = Find<PlayerController>("Player");
		Host.Frame();
		// Elevator at the floor 2 stop and player on the side floor: the side reports playerOn,
		// the left tongue wall turns off, the ramp opens and barriere_ouvre plays.
		Find<Transform>("TongueElevatorParent").position = new Vector3(183, 287, 0);
		player.transform.position = new Vector3(183, 120, 0);
		Host.Frame(2);
		Assert.True(Find<tongueCollisionSides>("TongueSideFloor2").playerOn);
		Assert.False(Find<Transform>("TongueElevatorParent").FindChild("CollisionTongueLeft").gameObject.activeSelf);
		Assert.Equal("ramp_open", Find<tk2dSprite>("RampFloor2").CurrentSpriteName);
		Assert.Equal(1, Started("barriere_ouvre"));

		// a starts the diagonal exit with a faked left press and raises Floor2Collision to 107;
		// three frames move the player to (175, 117), and two later the exit and its flags are off
		// and the collision is back at 104.
		Hold("a", 1);
		Assert.True(player.goingDownDiagonal);
		Assert.True(player.fakeLeftKeypress);
		Assert.Equal(107, Find<Transform>("Floor2Collision").position.y);
		Host.Frame(3);
		Assert.Equal(175, player.transform.position.x, 2);
		Assert.Equal(117, player.transform.position.y, 2);
		Host.Frame(2);
		Assert.False(player.goingDownDiagonal);
		Assert.False(player.fakeLeftKeypress);
		Assert.False(player.disableCollisions);
		Assert.Equal(104, Find<Transform>("Floor2Collision").position.y);
	}

	[Fact]
	public void TheCameraLocksPastTheTrailHeights() {
		LevelLoadManager.Instance.Floor = "floor1";
		Host.LoadLevel("tower");
		// With the trail at y 340 the camera locks moving up; at 200 it unlocks, and at 100 it
		// locks again moving down.
		GameObject trail = Room.Make("PlayerTrail", null, 0, 340);
		Room.Make("CamSelect", null, 0, 0).AddComponent<camSelectController>().playerTrail = trail;
		levelSelectCam cam = Find<levelSelectCam>("tk2dCamera");
		Host.Frame();
		Assert.True(cam.moveUp);
		Assert.True(cam.lockCam);
		trail.transform.position = new Vector3(0, 200, 0);
		Host.Frame();
		Assert.False(cam.lockCam);
		trail.transform.position = new Vector3(0, 100, 0);
		Host.Frame();
		Assert.True(cam.moveDown);
		Assert.True(cam.lockCam);
	}
}
