// Stand-in for the Unity engine: Unity doesn't run here, so this holds only the members that the
// game's scripts and the example host call, doing their work plainly (no physics, rendering or
// audio). Host plays the Unity player's part: frames, key presses, touches and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Only a GameObject can be cloned here; any other Object throws on the cast, while Unity
		/// also clones a component together with its GameObject.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var g = ((GameObject)original).Clone(null);
			g.name += "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			g.Wake();
			return g;
		}

		/// <summary>Destroys the object at the end of the frame, or after t scaled seconds.</summary>
		public static void Destroy(Object obj, float t = 0) { Host.doomed.Add((obj, Host.now + t)); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		/// <summary>
		/// Only a GameObject is accepted here, and anything else throws on the cast; Unity also
		/// takes a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; Wake(); }
		public T AddComponent<T>() where T : Component { var c = Attach(Activator.CreateInstance<T>()); Wake(); return c; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Matches the whole name only; unlike Unity, a path with / is not followed.
		/// </summary>
		public static GameObject Find(string name) { return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		/// <summary>Calls the method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName)
		{
			var receivers = components.OfType<MonoBehaviour>().Where(b => b.Method(methodName) != null).ToArray();
			if (receivers.Length == 0) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			foreach (var b in receivers) b.Send(methodName);
		}

		internal T Attach<T>(T c) where T : Component { c.gameObject = this; components.Add(c); return c; }

		/// <summary>Awake goes once to each behaviour, when its object is an active scene object outside a scene build.</summary>
		internal void Wake()
		{
			if (!inScene || Host.loading || !activeInHierarchy) return;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken) { b.awoken = true; b.Send("Awake"); }
			foreach (var c in transform.children.ToArray()) c.gameObject.Wake();
		}

		internal GameObject Clone(Transform parent)
		{
			var g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			g.transform.parent = parent;
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			foreach (var c in components) if (!(c is Transform)) g.components.Add(c.CopyTo(g));
			foreach (var c in transform.children) c.gameObject.Clone(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component CopyTo(GameObject g)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			if (c is MonoBehaviour b) b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Console.WriteLine(message); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null)); }
		public void StartCoroutine(IEnumerator routine) { Host.Step(new Host.Routine { owner = this, body = routine }); }
		public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Send(methodName);
		}

		internal MethodInfo Method(string name) { return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }

		/// <summary>Calls a script's method; what it throws is printed and the frame goes on.</summary>
		internal void Send(string name, params object[] args)
		{
			try { Method(name)?.Invoke(this, args); }
			catch (Exception e) { Console.WriteLine(e.InnerException ?? e); }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
		public void DetachChildren() { foreach (var c in children.ToArray()) c.parent = null; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			rotation = Quaternion.Euler(Quaternion.Degrees(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z))), Quaternion.Degrees(MathF.Atan2(d.x, d.z)), 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float half = angle * MathF.PI / 360;
			var v = axis * (MathF.Sin(half) / axis.magnitude);
			return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
		}

		/// <summary>Rotates about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward); }

		/// <summary>Pitch and yaw, read back from where the rotation turns forward; roll reads 0.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				var f = this * Vector3.forward;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), 0);
			}
		}

		internal static float Degrees(float radians) { return (radians * 180 / MathF.PI + 360) % 360; }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		/// <summary>Lerp that goes the short way round the circle.</summary>
		public static float LerpAngle(float a, float b, float t) { return Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>A fixed frame step of 1/60 s, scaled.</summary>
		public static float deltaTime { get { return timeScale / 60; } }
	}

	/// <summary>
	/// Only these two keys exist, far fewer than Unity's KeyCode.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>
		/// At most one key is down in a frame: the last one passed to Host.Press.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == Host.key; }
	}

	/// <summary>
	/// These are plain writable fields, whereas Unity's Screen.width and Screen.height are
	/// read-only properties.
	/// </summary>
	public static class Screen { public static int width = 800, height = 480; }

	public class AudioListener : Behaviour { public static float volume = 1; }

	/// <summary>Kept for the run of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>The level loads after the current frame.</summary>
		public static void LoadLevel(string name) { Load(SceneManager.buildList.FindIndex(s => s.name == name), name); }
		public static void LoadLevel(int index) { Load(index, index.ToString()); }
		public static void OpenURL(string url) { Console.WriteLine("Opening URL " + url); }

		static void Load(int index, string scene)
		{
			if (index < 0 || index >= SceneManager.buildList.Count)
				Console.WriteLine("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
			else
				Host.pendingLevel = index;
		}
	}

	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { public bool isTrigger; }

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip now playing.</summary>
		public string playing;
		/// <summary>
		/// Any name is recorded as playing, whereas Unity's Play needs a clip of that name on the
		/// component and returns false without one.
		/// </summary>
		public void Play(string animation) { playing = animation; }
	}

	public class Animator : Behaviour { public RuntimeAnimatorController runtimeAnimatorController; }
	public class RuntimeAnimatorController : Object { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Ray { }
	public struct RaycastHit { }
	public class SerializeField : Attribute { }

	/// <summary>The Unity player's part: it runs the frames, presses keys, makes objects touch and loads scenes.</summary>
	public static class Host
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; public int frame; }

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static double now;
		internal static int frameCount, pendingLevel = -1;
		internal static bool loading;
		internal static KeyCode key;

		/// <summary>The key is down during the next frame.</summary>
		public static void Press(KeyCode k) { key = k; }

		/// <summary>Takes an object out of the scene, as a prefab: Find doesn't see it and it gets no frames.</summary>
		public static GameObject Prefab(GameObject g) { Unlist(g); return g; }

		/// <summary>Both get OnTriggerEnter when either collider is a trigger, else OnCollisionEnter.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (!ca || !cb) return;
			bool trigger = ca.isTrigger || cb.isTrigger;
			Hit(a, cb, trigger);
			Hit(b, ca, trigger);
		}

		public static void Frame()
		{
			frameCount++;
			now += Time.deltaTime;
			Each("Start");
			Each("Update");
			foreach (var r in routines.ToArray())
				if (!r.owner) routines.Remove(r);
				else if (r.frame < frameCount && r.due <= now) Step(r);
			Each("LateUpdate");
			key = KeyCode.None;
			foreach (var d in doomed.ToArray())
				if (d.due <= now) { doomed.Remove(d); Kill(d.obj); }
			if (pendingLevel >= 0) Load();
		}

		static void Hit(GameObject g, Collider other, bool trigger)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
				if (trigger) b.Send("OnTriggerEnter", other);
				else b.Send("OnCollisionEnter", new Collision { collider = other });
		}

		/// <summary>Start goes once to each behaviour not yet started; Update and LateUpdate only to started ones.</summary>
		static void Each(string message)
		{
			foreach (var b in scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
				if (b && b.enabled && b.gameObject.activeInHierarchy && b.started == (message != "Start"))
				{
					b.started = true;
					b.Send(message);
				}
		}

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it that many scaled seconds on, and never in the same frame.</summary>
		internal static void Step(Routine r)
		{
			routines.Remove(r);
			try { if (!r.body.MoveNext()) return; }
			catch (Exception e) { Console.WriteLine(e); return; }
			var wait = r.body.Current as WaitForSeconds;
			r.due = now + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			routines.Add(r);
		}

		static void Load()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (var g in scene.ToArray())
				if (g.transform.parent == null && !g.kept) Kill(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = SceneManager.buildList[index].name;
			loading = true;
			SceneManager.buildList[index].build();
			loading = false;
			foreach (var g in scene.ToArray()) g.Wake();
			Each("Start");
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			var g = o as GameObject;
			if (g == null) return;
			foreach (var c in g.transform.children.ToArray()) Kill(c.gameObject);
			foreach (var c in g.components) c.destroyed = true;
			g.transform.parent = null;
			Unlist(g);
		}

		static void Unlist(GameObject g)
		{
			g.inScene = false;
			scene.Remove(g);
			foreach (var c in g.transform.children) Unlist(c.gameObject);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The build list: scene names in build order, each with the host's code that builds it.</summary>
		public static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
}
