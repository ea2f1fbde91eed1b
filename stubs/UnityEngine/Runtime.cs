// Stand-in for the Unity engine: time, input, logging, levels, resources, coroutine yields and the
// clipboard, all fed by the host (Host.cs).
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get { return Host.deltaTime; } }
		public static float time { get { return (float)Host.time; } }
		/// <summary>
		/// Always 1 with no setter in this stub, whereas Unity's Time.timeScale can be set to slow
		/// or pause time.
		/// </summary>
		public static float timeScale { get { return 1; } }
	}

	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow }

	// Down and Up are true only in the frame the key went down or up.
	public static class Input {
		static string Name(KeyCode key) { return key.ToString().Replace("Arrow", "").ToLowerInvariant(); }

		public static bool GetKey(string name) { return Host.held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return Host.down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return Host.up.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.clicked; }
		public static bool anyKey { get { return Host.held.Count > 0; } }

		// Raw -1, 0 or 1 from the arrow and WASD keys.
		public static float GetAxis(string axisName) {
			bool horizontal = axisName == "Horizontal";
			bool plus = GetKey(horizontal ? "right" : "up") || GetKey(horizontal ? "d" : "w");
			bool minus = GetKey(horizontal ? "left" : "down") || GetKey(horizontal ? "a" : "s");
			return (plus ? 1 : 0) - (minus ? 1 : 0);
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing in this stub, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The level is built at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { Host.pendingLevel = Host.levels[index].Key; }
	}

	public static class Resources {
		public static Object Load(string path) { return Host.prefabs.TryGetValue(path, out GameObject go) ? go : null; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double wakeAt;
		internal int yieldFrame;
		internal bool done;
	}

	public class GUIContent {
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public static class GUIUtility {
		public static string systemCopyBuffer = "";
	}

	public class TextEditor {
		public GUIContent content = new GUIContent("");

		/// <summary>
		/// Does nothing in this stub, so Copy below copies the whole content text whatever the
		/// selection.
		/// </summary>
		public void SelectAll() { }
		public void Copy() { GUIUtility.systemCopyBuffer = content.text; }
	}

	public class HideInInspector : Attribute { }
}
