// A plain stand-in for the Unity engine, not the engine: the members that the scripts in src/ call, and Engine,
// the host's part. No physics solver, renderer or assets: the host sets animator states; levels are only recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public float this [int i] => i == 0 ? x : y;
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	public class Object {
		public string name;

		/// <summary>
		/// Removes the object at once, while Unity delays Destroy until after the current frame's
		/// updates.
		/// </summary>
		public static void Destroy (GameObject obj) {
			Engine.Objects.Remove (obj);
		}

		/// <summary>
		/// Only components are copied, shallowly, and children are not cloned, unlike Unity, which
		/// copies the whole hierarchy.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject (original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (var c in original.components)
				clone.components.Add (c.CloneTo (clone));
			return clone;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new ();

		// Joins the scene; a prefab is taken out with Engine.Objects.Remove.
		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add (this);
		}

		public GameObject gameObject => this;
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>
		/// If no component has the method, nothing happens, where Unity's default options log an
		/// error.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			if (!Engine.Objects.Contains (this))
				return;
			foreach (var c in components.ToList ())
				c.GetType ().GetMethod (methodName, Engine.Flags)?.Invoke (c, new [] { value });
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.Objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal Component CloneTo (GameObject owner) {
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add ((this, methodName, Time.time + time, repeatRate));
		}

		public static void print (object message) { Console.WriteLine (message); }
	}

	// A child's position follows its parent's position and localScale; rotation is only kept.
	public class Transform : Component {
		/// <summary>
		/// Setting parent keeps localPosition, so the world position shifts with the parent, unlike
		/// Unity, which keeps the world position; only the parent's own localScale applies, not the
		/// whole chain's.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		Vector3 origin => parent == null ? new Vector3 () : parent.position;
		Vector3 scale => parent == null ? new Vector3 (1, 1, 1) : parent.localScale;

		public Vector3 position {
			get => new Vector3 (origin.x + localPosition.x * scale.x, origin.y + localPosition.y * scale.y, localPosition.z);
			set => localPosition = new Vector3 ((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, value.z);
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new ();
		string state = "";
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo (state);
		// Host side: sets the state that a controller asset would.
		public void Play (string stateName) { state = stateName; }
	}

	public struct AnimatorStateInfo {
		readonly string state;
		public AnimatorStateInfo (string state) { this.state = state; }
		public bool IsName (string name) => state == name;
	}

	// A box of this size, centred on the object.
	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public static class Physics2D {
		public static bool Linecast (Vector2 start, Vector2 end, int layerMask) =>
			Engine.Objects.Any (o => o.activeSelf && (layerMask & 1 << o.layer) != 0 && o.GetComponent<Collider2D> () is Collider2D box && Crosses (start, end, box));

		static bool Crosses (Vector2 a, Vector2 b, Collider2D box) {
			Vector2 centre = box.transform.position;
			float enter = 0, leave = 1;
			for (int i = 0; i < 2; i++) {
				float d = b [i] - a [i], low = centre [i] - box.size [i] / 2 - a [i], high = low + box.size [i];
				if (d == 0) {
					if (low > 0 || high < 0)
						return false;
					continue;
				}
				enter = Math.Max (enter, Math.Min (low / d, high / d));
				leave = Math.Min (leave, Math.Max (low / d, high / d));
			}
			return enter <= leave;
		}
	}

	public static class LayerMask {
		static readonly List<string> layers = new List<string> { "Default" };

		/// <summary>
		/// An unknown name is added as a new layer, where Unity returns -1.
		/// </summary>
		public static int NameToLayer (string layerName) {
			if (!layers.Contains (layerName))
				layers.Add (layerName);
			return layers.IndexOf (layerName);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// One float per key, in memory only: an int saved with SetInt reads back through GetFloat
		/// and is gone on exit, while Unity keeps the types apart and persists them.
		/// </summary>
		static readonly Dictionary<string, float> prefs = new ();
		public static int GetInt (string key) => (int)GetFloat (key);
		public static float GetFloat (string key) => prefs.GetValueOrDefault (key);
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Application {
		public static string requestedLevel;
		public static bool quitRequested;
		public static void LoadLevel (string name) { requestedLevel = name; }
		public static void Quit () { quitRequested = true; }
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, unscaledDeltaTime, time;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> pressed = new ();
		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key);
		// Host side: the key is down in the next frame only.
		public static void Press (KeyCode key) { pressed.Add (key); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public class Sprite : Object { }

	// The host's part: the scene and a frame.
	public static class Engine {
		public static readonly List<GameObject> Objects = new ();
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<(MonoBehaviour behaviour, string method, float next, float rate)> invokes = new ();
		static readonly HashSet<MonoBehaviour> started = new ();

		public static void Frame (float frameTime) {
			Time.deltaTime = (Time.unscaledDeltaTime = frameTime) * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours ())
				if (started.Add (b))
					Call (b, "Start");
			foreach (var b in Behaviours ())
				if (Live (b))
					Call (b, "Update");
			for (int i = 0; i < invokes.Count; i++) {
				var (b, method, next, rate) = invokes [i];
				if (next > Time.time || !Live (b))
					continue;
				invokes [i] = (b, method, next + rate, rate);
				Call (b, method);
			}
			Input.pressed.Clear ();
		}

		public static void Reset () {
			Objects.Clear ();
			invokes.Clear ();
			started.Clear ();
			Input.pressed.Clear ();
			PlayerPrefs.DeleteAll ();
			Time.timeScale = 1;
			Time.deltaTime = Time.time = 0;
			Application.requestedLevel = null;
			Application.quitRequested = false;
		}

		static List<MonoBehaviour> Behaviours () => Objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		static bool Live (Component c) => c.gameObject.activeSelf && Objects.Contains (c.gameObject);
		static void Call (object target, string method) { target.GetType ().GetMethod (method, Flags, Type.EmptyTypes)?.Invoke (target, null); }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
