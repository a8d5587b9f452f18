// Stand-in for the Unity 4 engine (UnityEngine): objects, components, activation and messages, as far as the
// game calls them. Nothing is drawn: texts, sprites, colours and material values are only kept. The frame loop,
// scenes and prefabs are driven by the host program through Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		/// <summary>
		/// The delay t is ignored and the object is only queued on Host.destroyQueue, while Unity
		/// waits t seconds before destroying it.
		/// </summary>
		public static void Destroy(Object o, float t) { if (o) Host.destroyQueue.Add(o); }
		public static void DontDestroyOnLoad(Object o) {
			var go = o as GameObject ?? ((Component)o).gameObject;
			go.keep = true;
		}
		public static Object Instantiate(Object original) {
			// Only a prefab GameObject with a builder can be copied, and its builder makes a fresh
			// object; Unity clones any Object, scene objects included.
			var prefab = ((GameObject)original).prefab;
			Host.loading++;
			var go = prefab();
			Host.EndLoad();
			return go;
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep;
		internal Func<GameObject> prefab;
		readonly Transform trans;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			trans = new Transform();
			trans.owner = this;
			components.Add(trans);
			Host.objects.Add(this);
		}
		internal GameObject(string path, Func<GameObject> build) { name = path; prefab = build; }

		public Transform transform { get { return trans; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
			if (value && Host.loading == 0) Host.WakeAll();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (Host.loading == 0 && activeInHierarchy) Host.Wake(c);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(trans.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		/// <summary>Calls the method on every component of this object (only while it is active), as Unity does.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) {
			if (activeInHierarchy)
				foreach (var c in components.ToArray()) Host.Send(c, methodName, value);
		}
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null); }
		public void SendMessageUpwards(string methodName, object value) {
			for (var t = trans; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value);
		}

		public static GameObject Find(string name) {
			// Matches the whole name only; Unity also reads a name containing '/' as a path
			// through the hierarchy.
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessageUpwards(string methodName) { owner.SendMessageUpwards(methodName, null); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Host.calls.RemoveAll(c => c.target == this && c.method == methodName); }
		public void CancelInvoke() { Host.calls.RemoveAll(c => c.target == this); }
		public bool IsInvoking(string methodName) { return Host.calls.Any(c => c.target == this && c.method == methodName); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				if (Host.loading == 0 && gameObject.activeInHierarchy) Host.WakeAll();
			}
		}
		public Vector3 position {
			// Parent positions are only added, so parent rotation and scale are ignored, unlike
			// Unity, which applies them.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Finds only direct children by exact name; Unity also takes a '/' path to deeper
		/// children.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(t => t.name == childName); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Renderer : Component {
		Material mat;
		public bool enabled = true;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60f;
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		public string lastTrigger;
		/// <summary>
		/// Only the trigger name is kept; unlike Unity, no animation state changes.
		/// </summary>
		public void SetTrigger(string triggerName) { lastTrigger = triggerName; }
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public AudioClip clip;
		public bool loop, isPlaying;
		/// <summary>
		/// Only sets isPlaying: nothing sounds and the flag stays set until Stop, while Unity
		/// clears it when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Sprite : Object { }

	public class Material : Object {
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float v; floats.TryGetValue(propertyName, out v); return v; }
	}
}
