// Stand-in for the Unity engine (UnityEngine). Unity is not here and is not rebuilt: this holds the objects,
// messages, coroutines, levels and input that the game's scripts use, and the frame loop that the player drives.
// What a person would see or hear is printed, one line each, the game time first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return LerpUnclamped (a, b, Math.Clamp (t, 0f, 1f));
		}

		public static Vector3 LerpUnclamped (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Object
	{
		/// <summary>
		/// Destroy sets this flag, but the reference stays non-null, unlike Unity, where a
		/// destroyed object compares equal to null.
		/// </summary>
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied here, and a component throws InvalidCastException,
		/// unlike Unity, which clones a component together with its object.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			return Instantiate (original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.doomed.Add ((obj, Engine.frame + Engine.Frames (t)));
		}

		/// <summary>
		/// A component passed here throws InvalidCastException, unlike Unity, which keeps the
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		internal virtual void Remove ()
		{
		}

		internal Object Clone ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.roots.Add (transform);
		}

		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// Matches by exact name only, so a path with '/' finds nothing, unlike Unity, which also
		/// searches by hierarchy path.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.Active (Engine.roots).FirstOrDefault (o => o.name == name);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable is sent and coroutines keep running, unlike
		/// Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Calls the method on each script of this object; string arguments are turned into its parameter types.
		/// </summary>
		public void SendMessage (string methodName, params object[] args)
		{
			// Unity sends at most one argument and does not convert strings to parameter types;
			// this one does both.
			if (!Receive (methodName, args))
				Engine.Print ("error SendMessage " + methodName + " has no receiver");
		}

		internal bool Receive (string method, object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				received |= script.Call (method, args);
			return received;
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = (GameObject)Clone ();
			copy.kept = false;
			// Fields are copied shallowly, so the copied scripts still refer to the original's
			// objects, arrays and lists, unlike Unity, which clones serialized arrays and remaps
			// references inside the copy.
			copy.components = components.Select (c => c.Copy (copy)).ToList ();
			copy.transform = copy.GetComponent<Transform> ();
			copy.transform.up = parent;
			copy.transform.Siblings ().Add (copy.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}

		internal override void Remove ()
		{
			transform.Siblings ().Remove (transform);
			Mark ();
		}

		void Mark ()
		{
			destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.Mark ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy (GameObject owner)
		{
			Component copy = (Component)Clone ();
			copy.gameObject = owner;
			return copy;
		}

		internal override void Remove ()
		{
			gameObject.components.Remove (this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine (this, routine);
			Engine.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, Methods).Invoke (this, null));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		/// <summary>
		/// A message, as Unity sends it: false when the script has no such method. An exception is printed and
		/// play goes on; a returned IEnumerator runs as a coroutine.
		/// </summary>
		internal bool Call (string method, object[] args)
		{
			MethodInfo m = GetType ().GetMethod (method, Methods);
			if (m == null)
				return false;
			try
			{
				ParameterInfo[] parameters = m.GetParameters ();
				object[] values = new object[parameters.Length];
				for (int i = 0; i < values.Length; i++)
					values[i] = Convert.ChangeType (args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
				IEnumerator routine = m.Invoke (this, values) as IEnumerator;
				if (routine != null)
					StartCoroutine (routine);
			}
			catch (Exception e)
			{
				Engine.Error (this, e);
			}
			return true;
		}

		internal override Component Copy (GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy (owner);
			copy.awoken = false;
			copy.started = false;
			return copy;
		}
	}

	public class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		int resume;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>
		/// Runs the routine to its next yield once what it waits for is over; it ends with its script.
		/// </summary>
		internal void Step ()
		{
			Coroutine inner = wait as Coroutine;
			done |= owner.destroyed;
			if (done || (inner != null ? !inner.done : Engine.frame < resume))
				return;
			try
			{
				done = !routine.MoveNext ();
			}
			catch (Exception e)
			{
				done = true;
				Engine.Error (owner, e);
			}
			if (done)
				return;
			wait = routine.Current;
			WaitForSeconds seconds = wait as WaitForSeconds;
			resume = Engine.frame + (seconds == null ? 1 : Math.Max (1, Engine.Frames (seconds.seconds)));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			// Adds up the parents' positions only, ignoring parent scale and rotation, unlike
			// Unity.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				Siblings ().Remove (this);
				up = value;
				Siblings ().Add (this);
				position = world;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void SetParent (Transform p)
		{
			parent = p;
		}

		public void SetSiblingIndex (int index)
		{
			List<Transform> siblings = Siblings ();
			siblings.Remove (this);
			siblings.Insert (Math.Clamp (index, 0, siblings.Count), this);
		}

		public void Rotate (Vector3 eulers)
		{
			// Angles add up without wrapping, unlike Unity, whose localEulerAngles read back
			// within 0 to 360.
			localEulerAngles = localEulerAngles + eulers;
		}

		internal List<Transform> Siblings ()
		{
			return up == null ? Engine.roots : up.children;
		}

		internal override Component Copy (GameObject owner)
		{
			Transform copy = (Transform)base.Copy (owner);
			copy.children = new List<Transform> ();
			return copy;
		}
	}

	/// <summary>
	/// An orthographic camera over a fixed screen of 1024 x 768 pixels that shows 10 world units from bottom to top.
	/// </summary>
	public class Camera : Behaviour
	{
		const float Width = 1024, Height = 768, Units = 10;

		public static Camera main
		{
			// Returns the first active object with a Camera, unlike Unity, which takes the camera
			// tagged MainCamera.
			get { return Engine.Active (Engine.roots).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Width / 2) * Units / Height, c.y + (p.y - Height / 2) * Units / Height, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) * Height / Units + Width / 2, (p.y - c.y) * Height / Units + Height / 2, p.z - c.z);
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class BoxCollider : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			// isPlaying stays true until Stop because there is no clip to end, unlike Unity, where
			// it turns false when the clip finishes.
			isPlaying = true;
			Engine.Print ("sound " + name + " play");
		}

		public void Stop ()
		{
			if (isPlaying)
				Engine.Print ("sound " + name + " stop");
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public void Play ()
		{
			Engine.Print ("particles " + name);
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>
		/// Screen pixels; the player sets it.
		/// </summary>
		public static Vector3 mousePosition;
		internal static bool pressed;
		internal static KeyCode? held;

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetKey (KeyCode key)
		{
			return held == key;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			if (index < 0 || index >= Engine.levels.Count)
				throw new ArgumentException ("level " + index + " is not in the build list");
			Engine.loading = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Engine.levels.FindIndex (level => level.name == name));
		}

		public static void OpenURL (string url)
		{
			Engine.Print ("open " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and Engine.Start clears them, unlike Unity, which keeps them
		/// between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Print (Convert.ToString (message, CultureInfo.InvariantCulture));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max)
		{
			// max is never returned because NextDouble stays below 1, unlike Unity, whose float
			// Range includes max.
			return min + (max - min) * (float)random.NextDouble ();
		}
	}

	public static class Time
	{
		public const float deltaTime = 1f / 60;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	/// <summary>
	/// The engine's part that the player drives: the build list of levels and the frame loop, 60 frames a second of
	/// game time.
	/// </summary>
	public static class Engine
	{
		public static readonly List<(string name, Action build)> levels = new List<(string name, Action build)> ();
		internal static readonly List<Transform> roots = new List<Transform> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<(Object target, int frame)> doomed = new List<(Object target, int frame)> ();
		internal static int frame;
		internal static int loading = -1;

		/// <summary>
		/// A new game: every object goes, the prefs are cleared, the clock restarts and level 0 is built.
		/// </summary>
		public static void Start ()
		{
			foreach (Transform root in roots.ToList ())
				root.gameObject.Remove ();
			PlayerPrefs.values.Clear ();
			frame = 0;
			Load (0);
		}

		public static void Run (float seconds)
		{
			for (int i = Frames (seconds); i > 0; i--)
				Frame ();
		}

		/// <summary>
		/// One frame: Awake and Start of new scripts, the mouse message to its target, Update, coroutines, tweens,
		/// then what was destroyed goes and a requested level loads.
		/// </summary>
		public static void Frame (GameObject target = null, string message = null, bool press = false, KeyCode? key = null)
		{
			object[] none = new object[0];
			frame++;
			Input.pressed = press;
			Input.held = key;
			// Awake waits for the next frame, unlike Unity, which calls it as soon as the script
			// is added to an active object.
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.awoken))
			{
				script.awoken = true;
				script.Call ("Awake", none);
			}
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.started && s.enabled))
			{
				script.started = true;
				script.Call ("Start", none);
			}
			if (target != null && !target.destroyed)
				target.Receive (message, none);
			foreach (MonoBehaviour script in Scripts ().Where (s => s.started && s.enabled))
				script.Call ("Update", none);
			foreach (Coroutine coroutine in coroutines.ToList ())
				coroutine.Step ();
			coroutines.RemoveAll (c => c.done);
			Tweener.Step ();
			foreach ((Object target, int frame) due in doomed.Where (d => d.frame <= frame).ToList ())
			{
				doomed.Remove (due);
				if (due.target != null)
					due.target.Remove ();
			}
			if (loading >= 0)
			{
				foreach (Transform root in roots.Where (r => !r.gameObject.kept).ToList ())
					root.gameObject.Remove ();
				Load (loading);
			}
		}

		public static void Print (string line)
		{
			Console.WriteLine ((frame * Time.deltaTime).ToString ("0.00", CultureInfo.InvariantCulture) + " " + line);
		}

		internal static int Frames (float seconds)
		{
			return (int)Math.Ceiling (seconds / Time.deltaTime - 0.001);
		}

		internal static void Error (MonoBehaviour script, Exception e)
		{
			if (e is TargetInvocationException)
				e = e.InnerException;
			Print ("error " + script.GetType ().Name + ": " + e.GetType ().Name + ": " + e.Message);
		}

		/// <summary>
		/// The active objects below these transforms, parents before their children.
		/// </summary>
		internal static IEnumerable<GameObject> Active (IEnumerable<Transform> level)
		{
			foreach (Transform t in level)
			{
				if (!t.gameObject.activeSelf)
					continue;
				yield return t.gameObject;
				foreach (GameObject child in Active (t.children))
					yield return child;
			}
		}

		static List<MonoBehaviour> Scripts ()
		{
			return Active (roots).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Load (int index)
		{
			loading = -1;
			Application.loadedLevel = index;
			Print ("level " + index + " " + levels[index].name);
			levels[index].build ();
		}
	}
}
