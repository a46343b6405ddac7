// Stand-in for the Unity engine, which can't run here: only the members that this project calls,
// and the host's part that Unity itself plays (Host: the scene's objects and the frame loop).
// A child's position adds its parent's position; a parent's rotation and scale are not applied.
// Destroy acts at once, and GetComponentsInChildren includes inactive children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool IsDestroyed { get { return destroyed; } }

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			return IsNull (a) ? IsNull (b) : ReferenceEquals (a, b);
		}
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
		static bool IsNull(Object o)
		{
			return ReferenceEquals (o, null) || o.IsDestroyed;
		}
		/// <summary>
		/// Copies the object with its children and components, the components' fields copied.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = Copy (original, null);
			copy.name = original.name + "(Clone)";
			foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour> ()) {
				Host.Call (b, "Awake");
			}
			return copy;
		}
		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name);
			copy.SetActive (original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component c in original.components.Skip (1)) {
				Component field = (Component)c.MemberwiseClone ();
				field.gameObject = copy;
				copy.components.Add (field);
			}
			foreach (Transform child in original.transform.children) {
				Copy (child.gameObject, copy.transform);
			}
			return copy;
		}
		public static void Destroy(GameObject obj)
		{
			foreach (Transform child in obj.transform.children.ToArray ()) {
				Destroy (child.gameObject);
			}
			obj.transform.parent = null;
			obj.destroyed = true;
			Host.objects.Remove (obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}
		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		/// <summary>
		/// Adds the component; a MonoBehaviour gets Awake at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour) {
				Host.Call (c as MonoBehaviour, "Awake");
			}
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}
		/// <summary>
		/// Calls the method of that name on every MonoBehaviour of the object, as an animation event does.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				Host.Call (b, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool IsDestroyed { get { return gameObject.destroyed; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Quaternion localRotation {
			get { return Quaternion.Euler (localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		/// <summary>
		/// Setting the parent keeps the world position, as in Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = world;
			}
		}
		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}
		public void Rotate(Vector3 axis, float angle)
		{
			localEulerAngles = localEulerAngles + axis * angle;
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine to its first yield; the frames go on with it after WaitForSeconds or null.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine (this, routine);
		}
	}

	public class Material : Object { }
	public class Renderer : Component { public Material material; }
	public class SkinnedMeshRenderer : Renderer { }
	public class AnimationClip : Object { public float length; }
	public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips = new AnimationClip[0]; }
	public class AudioClip : Object { }

	public class Animator : Component
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		private Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool(string name, bool value) { bools [name] = value; }
		public bool GetBool(string name) { return bools.ContainsKey (name) && bools [name]; }
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log ("sound " + clip.name + " x" + volumeScale.ToString (CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// An orthographic camera looking along z.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float aspect = 16f / 9;
		public static Camera main {
			get { return Host.objects.Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3 (p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3 ((w.x - p.x) / (2 * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2 * orthographicSize) + 0.5f, w.z - p.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public override string ToString()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector2(Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	/// <summary>
	/// A rotation, kept as its Euler angles.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
		public static int frameCount;
	}

	/// <summary>
	/// Seeded anew with each scene, so a run repeats.
	/// </summary>
	public static class Random
	{
		internal static System.Random generator = new System.Random (1);
		public static int Range(int min, int max) { return generator.Next (min, max); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine (message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log ("vibrate"); }
	}

	/// <summary>
	/// The art is missing: a path that the scene's builder filled gives what it put there, any other a
	/// blank placeholder named after the file, its type by the file's ending.
	/// </summary>
	public static class Resources
	{
		public static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load(string path)
		{
			Object asset;
			if (!assets.TryGetValue (path, out asset)) {
				switch (Path.GetExtension (path)) {
				case ".mat": asset = new Material (); break;
				case ".controller": asset = new RuntimeAnimatorController (); break;
				case ".wav": asset = new AudioClip (); break;
				default:
					GameObject prefab = new GameObject (null);
					prefab.SetActive (false);
					asset = prefab;
					break;
				}
				asset.name = Path.GetFileNameWithoutExtension (path);
				assets [path] = asset;
			}
			return asset;
		}
	}

	/// <summary>
	/// The host's part that Unity itself plays: the scene's objects and the frame loop.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static List<Routine> routines = new List<Routine> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float wakeAt;
		}

		/// <summary>
		/// Destroys every object of the scene and starts the clock, the random numbers and the assets anew.
		/// </summary>
		public static void NewScene()
		{
			foreach (GameObject go in objects.ToArray ()) {
				Object.Destroy (go);
			}
			started.Clear ();
			routines.Clear ();
			Time.time = Time.frameCount = 0;
			Random.generator = new System.Random (1);
			Resources.assets.Clear ();
		}

		/// <summary>
		/// Runs the frames for that many seconds: Start on a behaviour's first frame, then Update, the
		/// coroutines that are due, and LateUpdate.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round (seconds / Time.deltaTime); n > 0; n--) {
				Time.frameCount++;
				Time.time = Time.frameCount * Time.deltaTime;
				List<MonoBehaviour> list = objects.SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
				foreach (MonoBehaviour b in list) {
					if (Live (b) && started.Add (b)) {
						Call (b, "Start");
					}
				}
				foreach (MonoBehaviour b in list) {
					if (Live (b)) {
						Call (b, "Update");
					}
				}
				routines.RemoveAll (r => r.owner == null);
				foreach (Routine r in routines.ToArray ()) {
					if (Live (r.owner) && Time.frameCount > r.frame && Time.time >= r.wakeAt) {
						Step (r);
					}
				}
				foreach (MonoBehaviour b in list) {
					if (Live (b)) {
						Call (b, "LateUpdate");
					}
				}
			}
		}

		static bool Live(MonoBehaviour b)
		{
			return b != null && b.gameObject.activeInHierarchy;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = Time.frameCount;
			r.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>
		/// Calls the message by name, even where it is private or declared in a base class.
		/// </summary>
		internal static void Call(MonoBehaviour b, string message)
		{
			for (Type t = b.GetType (); t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
