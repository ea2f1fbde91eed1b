using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in's state is static: each test starts from a fresh scene and fresh statics.
/// </summary>
public abstract class SceneTest {
	protected SceneTest() {
		Host.Reset();
		AudioController.Reset();
		EnableDebug.isDebugMode = EnableDebug.pressedP1 = EnableDebug.pressedO1 = EnableDebug.pressedO2 = EnableDebug.pressedP2 = false;
		LevelLoadManager.Instance.Floor = "initiate message";
		LevelLoadManager.floorLock2 = LevelLoadManager.floorLock3 = LevelLoadManager.floorLock4 = LevelLoadManager.floorLock5 = true;
		LevelLockManager.floor2Unlocked = LevelLockManager.floor3Unlocked = LevelLockManager.floor4Unlocked = LevelLockManager.floor5Unlocked = false;
		LevelRestart.isRestarting = false;
		Tutorial.canShowActFrame1 = Tutorial.canShowActFrame2 = Tutorial.canShowActFrame3 = false;
	}

	// The example's room, as the start loads it.
	protected static PlayerController LoadRoom() {
		Host.AddLevel(Room.Name, Room.Build);
		Host.LoadLevel(Room.Name);
		return Find<PlayerController>("Player");
	}

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	// Holds the keys for that many frames, then lets them go.
	protected static void Hold(string keys, int frames) {
		string[] held = keys.Split('+');
		Host.Press(held);
		Host.Frame(frames);
		Host.Release(held);
	}

	protected static int Started(string sound) {
		return AudioController.started.Count(s => s == sound);
	}
}
