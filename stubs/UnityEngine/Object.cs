// Stand-in for the Unity engine: its object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), with only the members that src/ and example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject can be copied here, while Unity's Instantiate also takes a
			// component and copies it with its object.
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.Clone(map);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				c.Remap(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject o in map.Values.OfType<GameObject>())
				EngineHost.Add(o);
			EngineHost.Awaken(copy);
			return copy;
		}

		public static void Destroy(Object obj) {
			// Anything but a GameObject is ignored here, while Unity's Destroy also removes a
			// single component.
			if (obj is GameObject go)
				EngineHost.Doom(go);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).transform.Root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, inScene, kept, dying;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene)
				EngineHost.Add(this);
		}

		public bool active {
			get { return activeSelf; }
			set { activeSelf = value; EngineHost.Awaken(this); }
		}
		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			EngineHost.Awaken(this);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() {
			var found = new List<T>(components.OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
		public bool CompareTag(string tag) { return this.tag == tag; }
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				EngineHost.Send(b, methodName);
		}

		public static GameObject Find(string name) {
			if (!name.StartsWith("/"))
				return EngineHost.Live.FirstOrDefault(o => o.name == name);
			string[] path = name.Substring(1).Split('/');
			GameObject found = EngineHost.Live.FirstOrDefault(o => o.transform.parentT == null && o.name == path[0]);
			for (int i = 1; found != null && i < path.Length; i++)
				found = found.transform.children.Select(t => t.gameObject).FirstOrDefault(o => o.activeSelf && o.name == path[i]);
			return found;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag that is not defined gives null, or an empty array below, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return EngineHost.Live.FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineHost.Live.Where(o => o.tag == tag).ToArray(); }

		internal GameObject Clone(Dictionary<Object, Object> map) {
			var copy = new GameObject(name, false) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in transform.children) {
				Transform t = child.gameObject.Clone(map).transform;
				t.parentT = copy.transform;
				copy.transform.children.Add(t);
				t.localPosition = child.localPosition;
				t.localRotation = child.localRotation;
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }

		// Points the copy's references to objects of the copied hierarchy at their copies.
		internal void Remap(Dictionary<Object, Object> map) {
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(this) is Object o && map.TryGetValue(o, out Object copy))
						f.SetValue(this, copy);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.Begin(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) {
			var routine = (IEnumerator)EngineHost.Method(GetType(), methodName).Invoke(this, null);
			return EngineHost.Begin(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in routines.Where(c => c.name == methodName))
				c.done = true;
		}

		internal override Component Copy() {
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			copy.routines = new List<Coroutine>();
			return copy;
		}
	}

	public class Transform : Component {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		// Setting the parent keeps the world position and rotation, as Unity's SetParent does.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		internal Transform Root { get { return parentT == null ? this : parentT.Root; } }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
