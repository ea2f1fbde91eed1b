// Stand-in for the Unity engine, which is not rebuilt here: objects, components, behaviours and
// transforms, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null and is false as a bool.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) {
			if (o != null) Host.destroyQueue.Add(o);
		}

		public static void DontDestroyOnLoad(Object o) {
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Host.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Copies an object with its children and components; the copy is named "...(Clone)".
		public static Object Instantiate(Object original) {
			if (original is Component c) return ((GameObject)Instantiate(c.gameObject)).GetComponent(c.GetType());
			GameObject copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent) {
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			go.transform.localScale = source.transform.localScale;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			foreach (Component c in source.components)
				if (!(c is Transform)) go.Attach(c.CopyFor(go));
			foreach (Transform child in source.transform) Copy(child.gameObject, go.transform);
			return go;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		/// <summary>
		/// This stub takes any string as a tag. Unity throws when a tag that is not defined in the
		/// project is set.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// This stub only sets the flag. Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public bool CompareTag(string value) { return tag == value; }

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			Host.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// Finds only active objects of the scene.
		public static GameObject Find(string name) {
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string value) { return gameObject.CompareTag(value); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }

		internal virtual Component CopyFor(GameObject go) { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal override Component CopyFor(GameObject go) {
			MonoBehaviour copy = (MonoBehaviour)base.CopyFor(go);
			copy.started = false;
			return copy;
		}

		// Runs the body at once up to its first yield; the frame loop resumes it.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine co = new Coroutine { owner = this, body = routine };
			Host.Step(co);
			if (!co.done) Host.coroutines.Add(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)Host.Call(this, methodName));
		}

		public void StopAllCoroutines() {
			foreach (Coroutine co in Host.coroutines) if (co.owner == this) co.done = true;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Invoke { owner = this, method = methodName, at = Host.time + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);

		// A child's position is its parent's position plus its localPosition.
		public Vector3 position {
			// This stub ignores the parent's scale and rotation. Unity's position applies the
			// parent's full transform.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		internal Vector3 lossyScale {
			get {
				Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		/// <summary>
		/// A path such as "a/b" matches nothing here. Unity's Find walks such paths.
		/// </summary>
		public Transform Find(string name) { return FindChild(name); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

		// Turns the object so that forward points at the target.
		public void LookAt(Vector3 worldPosition) {
			Vector3 dir = (worldPosition - position).normalized;
			if (dir != Vector3.zero) forward = dir;
		}
	}
}
