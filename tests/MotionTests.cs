/*
 * Drives self-running components through frames of a scene and checks where they end up: a
 * shuttling lift, a follower, translators, a looker, time-based sprite and material effects, the
 * grab effect's clip speed, the frame counter text and the frame cap. Each test builds bare
 * objects with Room.Make, adds one component to each, sets its public fields, then advances frames
 * with Host.Frame and reads positions, colors or text. Frames run at 60 a second, as the HUD check
 * shows, so the expected values divide speeds and durations by 60.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

/// <summary>
/// Things that move, turn or animate by themselves, and the HUD.
/// </summary>
public class MotionTests : SceneTest {
	/// <summary>
	/// Placed at (100, 100) by the constructor; the looker and the grab effect react to its sucking
	/// and glowOn flags.
	/// </summary>
	readonly PlayerController player;

	public MotionTests() {
		player = Room.Player(100, 100, 1).GetComponent<PlayerController>();
	}

	[Fact]
	public void MoveToShuttlesBetweenItsTargetsAndWaitsAtEach() {
		GameObject lift = Room.Make("Lift", null, 300, 0);
		MoveTo move = lift.AddComponent<MoveTo>();
		move.lockX = true;
		move.speed = 600;
		move.waitTime = 0.5f;
		move.target1 = Room.Make("Target1", null, 300, 0).transform;
		move.target2 = Room.Make("Target2", null, 300, 100).transform;
		// A slow one leaves its target after the pause, though it is still within reach of it.
		MoveTo slow = Room.Make("SlowLift", null, 300, 0).AddComponent<MoveTo>();
		slow.lockX = true;
		slow.speed = 60;
		slow.waitTime = 0.5f;
		slow.target1 = move.target1;
		slow.target2 = move.target2;
		// At speed 600 one frame is 10 units (600 / 60), and the lift then holds at y 10 through
		// the 30 frames of its half-second waitTime.
		Host.Frame();
		Assert.True(move.waitToMove);
		Assert.Equal(10, lift.transform.position.y, 3);
		Host.Frame(29);
		Assert.Equal(10, lift.transform.position.y, 3);
		Host.Frame(11);
		Assert.Equal(90, lift.transform.position.y, 3);
		// The slow lift moves 1 unit a frame (60 / 60), and it has left target1 even though it
		// started within reach of it.
		Assert.Equal(11, slow.transform.position.y, 3);
		Assert.True(move.gotoTarget1);
		Assert.Equal(300, lift.transform.position.x);
		// After its second pause at y 90 the lift heads back toward target1, so 15 frames later it
		// is below y 50.
		Host.Frame(25);
		Assert.Equal(90, lift.transform.position.y, 3);
		Host.Frame(15);
		Assert.True(lift.transform.position.y < 50);
	}

	[Fact]
	public void FollowersTranslatorsAndLookersMove() {
		FollowObject follow = Room.Make("Follower", null, 0, 0).AddComponent<FollowObject>();
		follow.objTarget = player.gameObject;
		follow.smoothTime = 6;
		TranslateObject translate = Room.Make("Translator", null, 0, 300).AddComponent<TranslateObject>();
		translate.x = 2;
		translate.y = -1;
		TranslateObject stepper = Room.Make("Stepper", null, 0, 0).AddComponent<TranslateObject>();
		stepper.x = 1;
		stepper.translateSpeed = 0.1f;
		Room.Make("Cat", null, 500, 500);
		LookAtObject look = Room.Make("Looker", null, 100, 200).AddComponent<LookAtObject>();
		Host.Frame();
		// smoothTime 6 closes a tenth of the gap each frame (6 / 60), so from x 0 toward a target
		// 101 away the follower reaches 0.1 of 101, and after four frames the gap left is 0.9 to
		// the fourth power.
		Assert.Equal(101 * 0.1f, follow.transform.position.x, 3);
		Assert.Equal(0, translate.transform.position.x);
		Assert.True(look.transform.forward.x < -0.4f);

		// Nothing moves until move is set: the translator then adds (2, -1) each frame, reaching 6
		// and 297 in three frames, while the stepper with translateSpeed 0.1 adds its 1 unit once
		// per 0.1 s, so 1 after three frames and 2 after nine.
		translate.move = stepper.move = true;
		player.sucking = true;
		Host.Frame(3);
		Assert.Equal(6, translate.transform.position.x, 3);
		Assert.Equal(1, stepper.transform.position.x);
		Assert.Equal(297, translate.transform.position.y, 3);
		// While the player sucks, the looker at (100, 200) turns toward the player directly below
		// it at (100, 100), so forward is (0, -1).
		Assert.Equal(0, look.transform.forward.x, 3);
		Assert.Equal(-1, look.transform.forward.y, 3);
		Assert.Equal(101 * (1 - 0.9f * 0.9f * 0.9f * 0.9f), follow.transform.position.x, 2);
		Host.Frame(6);
		Assert.Equal(2, stepper.transform.position.x);
	}

	[Fact]
	public void EffectsFollowTimeAndTheHudCountsFrames() {
		GameObject star = Room.Make("Star", null, 0, 0);
		star.transform.localScale = new Vector3(2, 1, 1);
		star.AddComponent<tk2dSprite>();
		star.AddComponent<ScaleAnimation>();
		star.AddComponent<starAnim>().speed = 2;
		GameObject glow = Room.Make("Glow", null, 0, 0);
		glow.AddComponent<tk2dSprite>();
		glow.AddComponent<SpriteAlphaAnimation>();
		glow.AddComponent<UV_Anim>().u = true;
		GameObject fade = Room.Make("Fade", null, 0, 0);
		fade.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
		fade.AddComponent<FadeOutEffect>().effectSpeed = 0.25f;
		tk2dAnimatedSprite grab = Room.Make("Grab", null, 0, 0).AddComponent<tk2dAnimatedSprite>();
		grab.gameObject.AddComponent<GrabEffect>();
		tk2dTextMesh fps = Room.Make("Fps", null, 0, 0).AddComponent<tk2dTextMesh>();
		fps.gameObject.AddComponent<HUDFPS>();

		// Ninety frames are 1.5 s of effect time for every component above.
		Host.Frame(90);
		Assert.Equal(1.5f, star.transform.localScale.x, 3);
		Assert.Equal(1, star.GetComponent<tk2dSprite>().color.a, 3);
		Assert.Equal(0.5f, glow.GetComponent<tk2dSprite>().color.a, 3);
		Assert.Equal(0.75f, glow.renderer.material.GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(0.6f, fade.renderer.material.color.a, 3);
		Assert.Equal(12, grab.ClipFps);
		Assert.Equal("60.00 FPS", fps.text);

		// The grab effect's clip runs at 12 fps idle, 30 while a direction key is held, and 35
		// once glowOn is also set.
		Hold("left", 1);
		Assert.Equal(30, grab.ClipFps);
		player.glowOn = true;
		Hold("left", 1);
		Assert.Equal(35, grab.ClipFps);
	}

	[Fact]
	public void FPSCapSleepsLongerWhileFramesAreFasterThanItsGoal() {
		Room.Make("Cap", null, 0, 0).AddComponent<FPSCap>().goalFPS = 15;
		Host.Frame(20);
		// With a goal of 15 fps a frame should last about 67 ms; after 20 frames of settling, one
		// frame is expected to take between 20 and 200 ms because the cap sleeps while frames run
		// faster than the goal.
		Stopwatch watch = Stopwatch.StartNew();
		Host.Frame();
		Assert.InRange(watch.ElapsedMilliseconds, 20, 200);
	}
}
