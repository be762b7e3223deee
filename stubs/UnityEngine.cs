// STAND-IN for the Unity engine API, not Unity: only the members that the game's scripts and the
// host call, written for this repository so the scripts can run on the .NET SDK. Host.cs runs the
// frames, the input, the triggers, the coroutines and the level loads.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object o) { Host.Destroy(o); }
		public static void DontDestroyOnLoad(Object o) { Host.Keep(o); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			Host.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour && activeInHierarchy) Host.Wake((Behaviour)c);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }

		public void SendMessage(string methodName, object value = null) { Host.Send(this, methodName, value, true); }

		public static GameObject Find(string name) { return Host.Find(name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awake, started;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awake && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position
		{
			// Position adds only the parent's position; Unity also applies the parent's rotation
			// and scale to localPosition.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}
		public Vector3 lossyScale { get { return up == null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float this[int i]
		{
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	// Holds Euler angles as given, so a turn past 360 degrees is kept; it turns vectors about z only.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
		public static Quaternion AngleAxis(float angle, Vector3 axis) { return Euler(axis.x * angle, axis.y * angle, axis.z * angle); }
		public static Quaternion Inverse(Quaternion q) { return Euler(-q.eulerAngles.x, -q.eulerAngles.y, -q.eulerAngles.z); }
		/// <summary>
		/// Products add the angles, which matches Unity only for turns about one axis.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion { eulerAngles = a.eulerAngles + b.eulerAngles }; }
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = q.eulerAngles.z * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
	}

	public static class Random
	{
		static readonly System.Random dice = new System.Random();
		public static int Range(int min, int max) { return dice.Next(min, max); }
		/// <summary>
		/// The float range leaves max out here, while Unity's float Random.Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)dice.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Host.DeltaTime; } }
		public static float time { get { return (float)(Host.frame * (double)Host.DeltaTime); } }
	}

	public enum KeyCode { Escape }
	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.Pointer; } }
		public static bool GetKey(KeyCode key) { return Host.Keys.Contains(key); }
	}

	// Screen and world are the same plane, one unit to one.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first camera on an active object, whatever its tag; Unity's Camera.main
		/// wants an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Host.FindComponent<Camera>(); } }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		/// <summary>
		/// A build index is recorded as its digits here, so 3 becomes level "3"; Unity loads the
		/// scene at that index.
		/// </summary>
		public static void LoadLevel(int index) { Host.LoadLevel(index.ToString()); }
		public static void OpenURL(string url) { Host.Urls.Add(url); Host.Print("open " + url); }
		public static void Quit() { Host.Quit = true; Host.Print("quit"); }
	}

	public enum ScreenOrientation { Landscape, LandscapeLeft, LandscapeRight }
	public static class Screen
	{
		public static ScreenOrientation orientation;
		public static bool fullScreen;
	}
	public static class Cursor { public static bool visible; }

	public static class Debug
	{
		/// <summary>
		/// Printed only when Host.Trace is set; Unity always writes to the log.
		/// </summary>
		public static void Log(object message) { Host.Print(message); }
		public static void LogError(object message) { Host.Errors.Add(message.ToString()); Console.WriteLine("error: " + message); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop; Unity's turns false when a clip that does not loop
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Vector2 GetTextureOffset(string name) { Vector2 v; offsets.TryGetValue(name, out v); return v; }
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public Material sharedMaterial = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 size = Vector3.one;
	}
	public class BoxCollider : Collider { }
	public class Collider2D : Component
	{
		public bool enabled = true, isTrigger;
		public Vector2 size = new Vector2(1, 1);
	}
	public class BoxCollider2D : Collider2D { }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class Coroutine { }
}

namespace UnityEngine.UI
{
	public class Button : Behaviour { }
	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement { }
namespace Lean { }
namespace Spine.Unity { }
namespace DG.Tweening { }
