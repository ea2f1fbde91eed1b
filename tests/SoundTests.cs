/*
 * Checks sound: the volume icon's click cycle and how its level reaches the music, the spawning of
 * one audio controller, and trigger spots that lower music, play sounds or run the secret room and
 * last door. Music levels are read from the AudioObject named after the playing item, and played
 * sounds are counted with Started. Spots are 16 by 16 boxes, most at (100, 116), just above the
 * player at (100, 100), and touch it within the first frames.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The volume control, the audio controller's spawn and the music and sound spots.
/// </summary>
public class SoundTests : SceneTest {
	readonly PlayerController player;

	public SoundTests() {
		player = Room.Player(100, 100, 1).GetComponent<PlayerController>();
	}

	/// <summary>
	/// The volume control needs a sprite for its icon and an Animation for hiding it.
	/// </summary>
	static VolumeControl Volume() {
		GameObject volume = Room.Make("Volume", null, 0, 0);
		volume.AddComponent<tk2dSprite>();
		volume.AddComponent<Animation>();
		return volume.AddComponent<VolumeControl>();
	}

	static float MusicVolume() {
		// Reads the AudioObject that playing this music creates; its volume shows the level the
		// control applied.
		return Find<AudioObject>("AudioObject:Vegetable Glimpse Alley").volume;
	}

	[Fact]
	public void EachClickStepsTheVolumeDownAndRoundUntilTheIconHides() {
		VolumeControl volume = Volume();
		tk2dSprite sprite = volume.GetComponent<tk2dSprite>();
		AudioController.PlayMusic("Vegetable Glimpse Alley");
		Host.Frame();
		string[] sprites = { "volume_2", "volume_1", "volume_mute", "volume_3" };
		float[] levels = { 0.7f, 0.4f, 0, 1 };
		// Each click steps to the next level: 0.7, 0.4, mute, then round to full at 1, ending back
		// on currVolume 3.
		for (int i = 0; i < 4; i++) {
			Host.Click();
			Host.Frame();
			Assert.Equal(sprites[i], sprite.CurrentSpriteName);
			Assert.Equal(levels[i], MusicVolume(), 3);
		}
		Assert.Equal(3, volume.currVolume);

		// Once hideIcon is set, the icon's animation plays and clicks no longer change currVolume.
		volume.hideIcon = true;
		Host.Frame();
		Assert.True(volume.GetComponent<Animation>().isPlaying);
		Host.Click();
		Host.Frame();
		Assert.Equal(3, volume.currVolume);
	}

	[Fact]
	public void ANewSceneAppliesTheVolumeLevelAndSpawnsOneAudioController() {
		// Level 1 sets the music item's volume to 0.5, and the already playing object ends at
		// 0.25.
		Volume().currVolume = 1;
		AudioController.PlayMusic("Vegetable Glimpse Alley");
		Room.Make("VolumeEdit", null, 0, 0).AddComponent<AudioControllerVolumeEdit>();
		GameObject prefab = new GameObject("Audiocontroller");
		prefab.AddComponent<AudioController>();
		Host.AddPrefab("Audiocontroller", prefab);
		// With two spawners, a controller is found by the name AudioController, and neither the
		// prefab's name nor its clone name is found in the scene.
		Room.Make("Spawn", null, 0, 0).AddComponent<AudioControllerSpawn>();
		Room.Make("Spawn2", null, 0, 0).AddComponent<AudioControllerSpawn>();
		Host.Frame();
		Assert.Equal(0.5f, AudioController.GetAudioItem("Vegetable Glimpse Alley").Volume);
		Assert.Equal(0.25f, MusicVolume(), 3);
		Assert.NotNull(Find<AudioController>("AudioController"));
		Assert.Null(GameObject.Find("Audiocontroller(Clone)"));
		Assert.Null(GameObject.Find("Audiocontroller"));
	}

	static T Spot<T>(string name, float x, float y) where T : Component, new() {
		GameObject spot = Room.Make(name, null, x, y);
		Room.AddBox(spot, 16, 16, false);
		return spot.AddComponent<T>();
	}

	[Fact]
	public void TouchingLowerMusicTooFadesTheMusicOut() {
		AudioController.PlayMusic("Vegetable Glimpse Alley");
		LowerMusicToo lower = Spot<LowerMusicToo>("LowerMusic", 100, 116);
		// Touching the spot halves the music within 90 frames and stops it within 91 more.
		Host.Frame(90);
		Assert.Same(Find<AudioObject>("AudioObject:Vegetable Glimpse Alley"), lower.MusicOBJ);
		Assert.Equal(0.5f, MusicVolume(), 2);
		Host.Frame(91);
		Assert.False(AudioController.IsPlaying("Vegetable Glimpse Alley"));
	}

	[Fact]
	public void SoundSpotsPlayTheirSoundsWhileThePlayerTouchesThem() {
		Spot<PlaySound>("MouseEntrance", 100, 116).isMouseEntrance = true;
		// The mouse entrance squeaks on z only while the player faces up; facing left, the count
		// stays at 1.
		player.facing = Direction.Up;
		Host.Frame();
		Hold("z", 1);
		Assert.Equal(1, Started("mouse_squeak"));
		player.facing = Direction.Left;
		Host.Frame();
		Hold("z", 1);
		Assert.Equal(1, Started("mouse_squeak"));

		// Phil's spot sits left of the player at (84, 100), which the player now faces.
		Spot<PlaySound>("Phil", 84, 100).isSecretPhil = true;
		Host.Frame();
		Hold("z", 1);
		Assert.Equal(1, Started("intro_fart"));

		Room.Make("slime", null, 0, 0).AddComponent<tk2dSprite>();
		Spot<PlaySound>("Monster", 116, 100).isMonster = true;
		tk2dSprite slime = Find<tk2dSprite>("slime");
		// The monster spot swaps the slime sprite and talks within two frames, swaps the sprite
		// back 12 frames later, and talks again 54 frames after that.
		Host.Frame(2);
		Assert.Equal("1secret_slime2", slime.CurrentSpriteName);
		Assert.Equal(1, Started("monster_talk_01"));
		Host.Frame(12);
		Assert.Equal("1secret_slime", slime.CurrentSpriteName);
		Host.Frame(54);
		Assert.Equal(2, Started("monster_talk_01"));
	}

	[Fact]
	public void TheSecretRoomPlaysItsMusicAndVoicesAndStopsTheAlley() {
		// Looping keeps both music items playing until a script stops them.
		AudioController.GetAudioItem("Secret_Hideout").Loop = true;
		AudioController.GetAudioItem("Vegetable Glimpse Alley").Loop = true;
		AudioController.PlayMusic("Vegetable Glimpse Alley");
		Room.Make("Cat", null, 0, 0);
		Room.Make("Room", null, 500, 500).AddComponent<SecretRoom>().isSecretRoom = true;
		Room.Make("Level8", null, 500, 500).AddComponent<SecretRoom>().isLevel8SecondTime = true;
		SecretRoom entrance = Spot<SecretRoom>("Entrance", 100, 116);
		entrance.isSecretEntrance = true;
		// Entering switches the entrance off and starts the hideout music; the voice follows 59
		// frames later, and within 144 more the cat has moved and the alley music has stopped.
		Host.Frame(2);
		Assert.Equal(1, Started("Secret_Hideout"));
		Assert.False(entrance.gameObject.activeSelf);
		Assert.Equal(1, Started("Vegetable Glimpse Alley"));
		Host.Frame(59);
		Assert.Equal(1, Started("comment_hey_im_phil"));
		Assert.Equal(0, Find<Transform>("Cat").position.x);
		Host.Frame(144);
		Assert.False(AudioController.IsPlaying("Vegetable Glimpse Alley"));
		Assert.Equal(229.08f, Find<Transform>("Cat").position.x);
		Assert.Equal(165.53f, Find<Transform>("Cat").position.y);

		Assert.True(AudioController.IsPlaying("Secret_Hideout"));
		// The exit spot left of the player stops the hideout music within 40 frames.
		Spot<SecretRoom>("Exit", 84, 100).isSecretExit = true;
		Host.Frame(40);
		Assert.False(AudioController.IsPlaying("Secret_Hideout"));
	}

	[Fact]
	public void AtTheLastDoorUpRaisesTheAlphaOfItsTop() {
		Room.Make("door_white_top", null, 0, 300).AddComponent<MeshRenderer>();
		AudioController.GetAudioItem("lights_loop").Loop = true;
		// Once the lights loop has started, holding up at speed 10 raises the top's alpha from 0
		// to 0.5 in 30 frames.
		Spot<LastScene>("LastDoor", 100, 116).speed = 10;
		Material top = Find<MeshRenderer>("door_white_top").material;
		Host.Frame(2);
		Assert.Equal(1, Started("lights_loop"));
		Assert.Equal(0, top.color.a);
		Host.Press("up");
		Host.Frame(30);
		Assert.Equal(0.5f, top.color.a, 3);
	}
}
