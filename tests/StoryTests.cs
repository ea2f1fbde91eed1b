/*
 * Runs the intro, ending and tutorial timelines against bare scene objects that the managers look
 * up by name. Helpers make hidden objects, attach components to them by name and read whether
 * their renderer is on; Intro and TutorialPrefab build the object sets those managers need. Each
 * test then advances a counted number of frames and checks which cards show, which animations and
 * sounds start, and what a mouse click copies to the clipboard. The frame counts follow the
 * timelines' waits at 60 frames a second, so changing one wait in a manager shifts every later
 * check in its test.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The intro, the ending and the tutorial: timelines over named scene objects.
/// </summary>
public class StoryTests : SceneTest {
	readonly PlayerController player;

	public StoryTests() {
		player = Room.Player(100, 100, 1).GetComponent<PlayerController>();
	}

	// Objects with a hidden renderer, as the timelines expect them.
	static void Hidden(params string[] names) {
		// Placed at (1000, 1000), away from the player at (100, 100), with the renderer off so
		// that Shown starts false.
		foreach (string name in names) Room.Make(name, null, 1000, 1000).AddComponent<MeshRenderer>().enabled = false;
	}

	static T Add<T>(string name) where T : Component, new() {
		// Finds the object by name, so it must already exist, as Hidden makes it.
		return GameObject.Find(name).AddComponent<T>();
	}

	static bool Shown(string name) {
		// Needs a renderer on the named object, such as the MeshRenderer that Hidden adds.
		return GameObject.Find(name).renderer.enabled;
	}

	static IntroManager Intro() {
		Hidden("Volume", "BusParent", "Bus", "Cat", "IntroFade", "Logo", "PressZ", "TopWall", "WindowHighlight", "WindowMask", "IntroDoorAnim",
			"IntroMonsterBG", "MonsterTorraVioAnim", "Title_GameBy", "Title_TorraVio", "Title_ClickForLolz", "Title_SecretUrl", "HorizontalBottom",
			"Intro_01", "Intro_02", "Intro_03", "Intro_04", "Intro_05");
		// Objects the intro animates or reads as sprites get the matching components; Volume gets
		// an Animation, a sprite and its VolumeControl.
		foreach (string name in new[] { "Volume", "BusParent", "Bus", "Cat", "IntroFade", "Logo", "MonsterTorraVioAnim" }) Add<Animation>(name);
		foreach (string name in new[] { "Volume", "Cat", "TopWall", "WindowHighlight", "WindowMask" }) Add<tk2dSprite>(name);
		Add<tk2dAnimatedSprite>("IntroDoorAnim");
		Add<VolumeControl>("Volume");
		Add<BoxCollider>("HorizontalBottom");
		IntroManager intro = Room.Make("IntroManager", null, 0, 0).AddComponent<IntroManager>();
		intro.fadeSpeed = 100;
		// Looping bus_idle keeps it playing until the intro stops it.
		AudioController.GetAudioItem("bus_idle").Loop = true;
		return intro;
	}

	[Fact]
	public void TheIntroShowsItsCardsTakesAClickAndStartsOnZ() {
		IntroManager intro = Intro();
		Host.Frame();
		Assert.Equal(1, Started("Vegetable Glimpse Alley"));
		Assert.False(Shown("Title_GameBy"));
		// The first title card shows within 240 frames, while volume editing is off.
		Host.Frame(240);
		Assert.True(Shown("Title_GameBy"));
		Assert.False(Find<VolumeControl>("Volume").canEditSound);
		Host.Frame(200);
		Assert.False(Shown("Title_GameBy"));
		Assert.True(Find<Animation>("BusParent").IsPlaying("intro_bus_part1"));
		Host.Frame(150);
		Assert.True(Shown("Title_TorraVio"));
		Assert.Equal(1, Started("intro_fart"));
		Host.Frame(60);
		// After 651 frames in all, the intro waits for a click.
		Assert.True(intro.waitingForMouseClick);

		// The click copies a link to the clipboard, shows the secret link card and sets the volume
		// control to 3.
		Host.Click();
		Host.Frame();
		Assert.Equal("http://creator-site.example/", GUIUtility.systemCopyBuffer);
		Assert.True(Shown("Title_SecretUrl"));
		Assert.Equal(3, Find<VolumeControl>("Volume").currVolume);
		Host.Frame(220);
		// Z is accepted only after about 250 more frames.
		Assert.False(intro.canPressZ);
		Host.Frame(30);
		Assert.True(intro.canPressZ);

		Hold("z", 1);
		// Z places the player at (381, 26.3) facing down, starts the second bus part and plays
		// bus_driveaway.
		Assert.Equal(381, player.transform.position.x, 3);
		Assert.Equal(26.3f, player.transform.position.y, 3);
		Assert.Equal(Direction.Down, player.facing);
		Assert.True(Find<Animation>("BusParent").IsPlaying("intro_bus_part2"));
		Assert.Equal(1, Started("bus_driveaway"));
		Host.Frame();
		// On the next frame the volume icon's animation plays and editing stays off.
		Assert.True(Find<Animation>("Volume").isPlaying);
		Assert.False(Find<VolumeControl>("Volume").canEditSound);
	}

	[Fact]
	public void TheIntroDoorFadesTheForegroundOrCallsTheCat() {
		IntroManager intro = Intro();
		GameObject door = Room.Make("IntroDoor", null, 100, 116);
		Room.AddBox(door, 16, 16, false);
		door.AddComponent<IntroDoor>();
		GameObject catDoor = Room.Make("IntroCatDoor", null, 200, 100);
		Room.AddBox(catDoor, 16, 16, false);
		catDoor.AddComponent<IntroDoor>().catTrigger = true;
		// Touching this door sets fadeForeground, switches the door off, enables the
		// HorizontalBottom collider and removes Intro_03; 60 frames later the top wall is fully
		// faded and the cat has not moved.
		Host.Frame(2);
		Assert.True(intro.fadeForeground);
		Assert.False(door.activeSelf);
		Assert.True(GameObject.Find("HorizontalBottom").collider.enabled);
		Assert.Null(GameObject.Find("Intro_03"));
		Host.Frame(60);
		Assert.True(Find<tk2dSprite>("TopWall").color.a <= 0);
		Assert.False(Find<Animation>("Cat").isPlaying);

		// At x 184 the player reaches the cat door at x 200, which opens the door animation, plays
		// its sound, starts the cat's walk and switches that trigger off.
		player.transform.position = new Vector3(184, 100, 0);
		Host.Frame(2);
		Assert.Equal("IntroDoorOpening", Find<tk2dAnimatedSprite>("IntroDoorAnim").CurrentClip.name);
		Assert.Equal(1, Started("sliding_door_open"));
		Assert.True(Find<Animation>("Cat").IsPlaying("intro_cat"));
		Assert.False(catDoor.activeSelf);
	}

	[Fact]
	public void FacingUpAtTheEndZRunsTheEndingAndItsLinksCopy() {
		Hidden("frame_1", "frame_2", "frame_3", "frame_4", "frame_5", "frame_5_detail", "frame_6", "frame_7", "frame_8", "frame_9", "frame_10",
			"frame_11", "BusParent", "BusEnd", "CameraParent", "endblob", "Logo", "IntroLogoAnim", "MonsterLogoAnim", "TextGameBy", "TextTorraVio",
			"TextThanksForPlaying", "TextHeart", "TextHeartSmaller", "TextClickMoreIxsafen", "TextClickSecretUrl", "TextManySoundFrom",
			"TextSoundCreditDetail", "TextSoundUrl", "cat_heart", "cat_on_blob_left", "cat_on_blob_up");
		foreach (string name in new[] { "frame_5", "frame_5_detail", "frame_6", "BusParent", "CameraParent", "endblob", "MonsterLogoAnim" })
			Add<Animator>(name).enabled = false;
		foreach (string name in new[] { "frame_2", "frame_3", "IntroLogoAnim" }) Add<tk2dAnimatedSprite>(name);
		Add<tk2dSprite>("BusEnd");
		// Looping these items keeps them playing through the ending.
		foreach (string loop in new[] { "idle_night_loop", "bus_idle", "End_loop" }) AudioController.GetAudioItem(loop).Loop = true;
		GameObject end = Room.Make("EndTrigger", null, 100, 116);
		Room.AddBox(end, 16, 16, false);
		EndManager ending = end.AddComponent<EndManager>();
		player.facing = Direction.Up;
		// Facing up while touching the trigger arms the ending, and z then starts it.
		Host.Frame(2);
		Assert.True(ending.canStartEnd);

		Hold("z", 1);
		Assert.Equal(1, Started("End"));
		// Within 12 frames the player is disabled and the first card shows; 120 frames later the
		// second card replaces it.
		Host.Frame(12);
		Assert.False(player.enabled);
		Assert.True(Shown("frame_1"));
		Host.Frame(120);
		Assert.False(Shown("frame_1"));
		Assert.True(Shown("frame_2"));

		// 3072 frames later the sound credit link becomes clickable; the click copies it and shows
		// its card for 181 frames before the next text.
		Host.Frame(3072);
		Assert.True(ending.canClickSoundCredit);
		Host.Click();
		Host.Frame();
		Assert.Equal("http://creator-site.example/LoneSoundCredits.html", GUIUtility.systemCopyBuffer);
		Assert.True(Shown("TextSoundUrl"));
		Host.Frame(181);
		Assert.False(Shown("TextSoundUrl"));
		Assert.True(Shown("TextManySoundFrom"));

		// 570 frames on, the final click copies the main link and shows the secret link text.
		Host.Frame(570);
		Assert.True(ending.canClick);
		Assert.True(Shown("TextClickMoreIxsafen"));
		Host.Click();
		Host.Frame();
		Assert.Equal("http://creator-site.example/", GUIUtility.systemCopyBuffer);
		Assert.True(Shown("TextClickSecretUrl"));
	}

	static GameObject TutorialPrefab() {
		// Built as a prefab: six hint sprites and four plant children under an object that carries
		// Tutorial.
		GameObject tutorial = new GameObject("Tutorial");
		foreach (string name in new[] { "Controls_Actions_01", "Controls_Actions_g_02", "Controls_Actions_g_03", "Controls_Keys_01", "Controls_Keys_g_02", "Controls_Keys_g_03" })
			Room.Make(name, tutorial.transform, 0, 0).AddComponent<tk2dSprite>();
		for (int i = 1; i <= 4; i++) Room.Make("Plant" + i, tutorial.transform, 0, 0);
		tutorial.AddComponent<Tutorial>();
		return tutorial;
	}

	[Fact]
	public void TheSpawnedTutorialStepsItsHintsUntilFullEnergyDestroysIt() {
		Host.AddPrefab("Tutorial", TutorialPrefab());
		// Two spawners run in the same frame, and the object found as Tutorial carries its
		// component afterwards.
		Room.Make("TutorialSpawn", null, 0, 0).AddComponent<TutorialSpawn>();
		Room.Make("TutorialSpawn2", null, 0, 0).AddComponent<TutorialSpawn>();
		player.energy = 0.95f;
		Host.Frame();
		GameObject tutorial = GameObject.Find("Tutorial");
		Assert.NotNull(tutorial.GetComponent<Tutorial>());
		// The plants start off at x -500 until the hints are done.
		Assert.Equal(-500, Find<Transform>("Plant1").localPosition.x);
		tk2dSprite keys = Find<tk2dSprite>("Controls_Keys_01");
		tk2dSprite actions = Find<tk2dSprite>("Controls_Actions_01");
		Host.Frame(36);
		// After 36 frames the key hint has stepped on to its fourth sprite.
		Assert.Equal("controls_keys_04", keys.CurrentSpriteName);

		// Each action advances the action hint: a direction key to the first, r to the second,
		// energy lowered to 0.9 to the third, and space ends the hints, plays door_appear and
		// brings the plants in.
		Hold("left", 1);
		Host.Frame(30);
		Assert.Equal("controls_action_01", actions.CurrentSpriteName);
		Hold("r", 1);
		Host.Frame(90);
		Assert.Equal("controls_action_02", actions.CurrentSpriteName);
		player.energy = 0.9f;
		Host.Frame(43);
		Assert.Equal("controls_action_03", actions.CurrentSpriteName);
		Hold("space", 1);
		Host.Frame(36);
		Assert.Equal(1, Started("door_appear"));
		Assert.Equal(100.0142f, Find<Transform>("Plant1").localPosition.x);
		Assert.Equal(381.5645f, Find<Transform>("Plant4").localPosition.x);

		player.energy = 1;
		GameObject exit = Room.Make("TutorialEnd", null, 100, 116);
		Room.AddBox(exit, 16, 16, false);
		exit.AddComponent<TutorialDestroy>();
		// With full energy, touching TutorialDestroy removes the tutorial object.
		Host.Frame(2);
		Assert.Null(GameObject.Find("Tutorial"));
	}

	[Fact]
	public void TheTutorialCatCallsTheRealCatOver() {
		GameObject files = Room.Make("CatFiles", null, 0, 0);
		for (int i = 0; i < 3; i++) Room.Make("CatPart" + i, files.transform, 0, 0);
		Hidden("CatTutorial");
		Add<Animation>("CatTutorial");
		// The tutorial cat is shown so that the trigger can hide it.
		Find<MeshRenderer>("CatTutorial").enabled = true;
		GameObject trigger = Room.Make("TutorialCat", null, 100, 116);
		Room.AddBox(trigger, 16, 16, false);
		trigger.AddComponent<TutorialCat>();
		// Touching the trigger plays miaow at once, starts the cat's animation within 18 frames,
		// moves CatFiles after 60 more and hides the tutorial cat.
		Host.Frame();
		Assert.Equal(1, Started("miaow"));
		Host.Frame(18);
		Assert.True(Find<Animation>("CatTutorial").isPlaying);
		Assert.Equal(0, files.transform.localPosition.x);
		Host.Frame(60);
		Assert.Equal(131.4129f, files.transform.localPosition.x);
		Assert.Equal(117.2943f, files.transform.localPosition.y);
		Assert.False(Shown("CatTutorial"));
	}
}
