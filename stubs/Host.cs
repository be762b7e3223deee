// STAND-IN for the Unity player loop, not Unity: the host that the start example and the tests
// drive. It runs frames with a fixed step (Start, triggers, pointer drag, Update, coroutines, then
// destroys and level loads at the end of the frame), takes presses, pointer moves, releases and
// held keys, and records the levels, URLs and quits that the scripts ask for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static float DeltaTime = 0.02f;
		public static Vector3 Pointer;
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly List<string> Levels = new List<string>();
		public static readonly List<string> Urls = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static bool Quit;
		// Prints the messages sent and the levels loaded.
		public static bool Trace;
		// Asked to lay out each level that a script loads, after the old one is gone.
		public static Action<string> LayOut;

		internal static long frame;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> doomed = new List<Object>();
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static GameObject held;
		static string level;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public long since; }

		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) Gone(o);
			objects.Clear(); routines.Clear(); doomed.Clear(); touching.Clear();
			Keys.Clear(); Levels.Clear(); Urls.Clear(); Errors.Clear();
			frame = 0; held = null; level = null; Quit = Trace = false; LayOut = null; Pointer = Vector3.zero;
		}

		public static void Run(float seconds) { Frame((int)Math.Round(seconds / DeltaTime)); }

		public static void Frame(int count = 1)
		{
			for (int n = 0; n < count; n++)
			{
				frame++;
				foreach (MonoBehaviour b in Live())
					if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
				Triggers();
				Mouse("OnMouseDrag");
				foreach (MonoBehaviour b in Live())
					if (b.started && Running(b)) Call(b, "Update");
				foreach (Routine r in routines.ToList())
					if (routines.Contains(r) && r.since < frame && Time.time >= r.wake - 1e-6) Advance(r);
				EndOfFrame();
			}
		}

		// The pointer goes to the object and presses it; it stays held until Release.
		public static void Press(GameObject o) { Pointer = o.transform.position; held = o; Mouse("OnMouseDown"); }
		public static void Release() { Mouse("OnMouseUp"); held = null; }
		public static void Tap(GameObject o) { Press(o); Frame(); Release(); Frame(); }

		internal static void Print(object message) { if (Trace) Console.WriteLine(message); }

		internal static GameObject Find(string name) { return objects.Find(o => o.name == name && o.activeInHierarchy); }
		internal static T FindComponent<T>() where T : Component
		{
			foreach (GameObject o in objects) if (o.activeInHierarchy && o.GetComponent<T>() != null) return o.GetComponent<T>();
			return null;
		}

		static List<MonoBehaviour> Live() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
		static bool Running(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
		static IEnumerable<GameObject> Tree(GameObject o) { yield return o; foreach (Transform c in o.transform.children.ToList()) foreach (GameObject g in Tree(c.gameObject)) yield return g; }

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		// Calls a script's method by name, public or private; one that returns IEnumerator runs as
		// a coroutine. An exception is logged, as Unity's console does, and the frame goes on.
		internal static bool Call(Behaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, (IEnumerator)result);
			}
			catch (Exception e) { Fail(e); }
			return true;
		}

		static void Fail(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Errors.Add(e.ToString());
			Console.WriteLine("exception: " + e);
		}

		internal static void Send(GameObject o, string name, object arg, bool needReceiver)
		{
			Print("message " + o.name + "." + name + (arg == null ? "" : "(" + arg + ")"));
			bool heard = false;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) heard |= Call(b, name, arg);
			if (!heard && needReceiver) Debug.LogError("SendMessage " + name + " has no receiver on " + o.name);
		}

		static void Mouse(string name)
		{
			if (held == null || !held.activeInHierarchy) return;
			// Mouse messages go to the pressed object whenever it has an enabled collider,
			// wherever the pointer is; Unity raycasts from the pointer to pick the object.
			if (!held.components.Any(c => c is Collider ? ((Collider)c).enabled : c is Collider2D && ((Collider2D)c).enabled)) return;
			foreach (MonoBehaviour b in held.components.OfType<MonoBehaviour>().ToList()) if (Running(b)) Call(b, name);
		}

		// Boxes whose x and y ranges overlap, at least one a trigger, touch each frame.
		static void Triggers()
		{
			var now = new HashSet<(Component, Component)>();
			var boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.Where(c => c is Collider ? ((Collider)c).enabled : c is Collider2D && ((Collider2D)c).enabled).ToList();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Component a = boxes[i], b = boxes[j];
					bool flat = a is Collider2D;
					// Triggers touch by axis-aligned box overlap alone, ignoring rotation, and
					// need no Rigidbody, which Unity requires on one of the pair.
					if (flat != b is Collider2D || a.gameObject == b.gameObject || !(Trigger(a) || Trigger(b)) || !Overlap(a, b)) continue;
					now.Add((a, b));
					bool first = !touching.Contains((a, b));
					Touch(a, b, first, flat);
					Touch(b, a, first, flat);
				}
			touching = now;
		}
		static bool Trigger(Component c) { return c is Collider ? ((Collider)c).isTrigger : ((Collider2D)c).isTrigger; }
		static Vector3 Half(Component c)
		{
			Vector3 size = c is Collider ? ((Collider)c).size : (Vector3)((Collider2D)c).size;
			Vector3 s = Vector3.Scale(size, c.transform.lossyScale) * 0.5f;
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0);
		}
		static bool Overlap(Component a, Component b)
		{
			Vector3 d = a.transform.position - b.transform.position, ha = Half(a), hb = Half(b);
			return Math.Abs(d.x) < ha.x + hb.x && Math.Abs(d.y) < ha.y + hb.y;
		}
		static void Touch(Component self, Component other, bool first, bool flat)
		{
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				if (first) Call(b, flat ? "OnTriggerEnter2D" : "OnTriggerEnter", other);
				// No OnTriggerStay2D or OnTriggerExit messages are sent here, unlike Unity.
				if (!flat) Call(b, "OnTriggerStay", other);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
			return new Coroutine();
		}
		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Fail(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.since = frame;
			r.wake = Time.time + (wait == null ? 0 : wait.seconds);
		}

		// Awake once, then OnEnable, when a behaviour first finds itself on an active object.
		internal static void Wake(Behaviour b)
		{
			if (!b.awake) { b.awake = true; Call(b, "Awake"); }
			if (b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		internal static void ActiveChanged(GameObject o, bool was)
		{
			if (was == o.activeInHierarchy) return;
			foreach (GameObject g in Tree(o))
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
				{
					if (was && b.awake && b.enabled) Call(b, "OnDisable");
					else if (!was && g.activeInHierarchy) Wake(b);
				}
			if (was) routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static void Destroy(Object o) { if ((object)o != null && !doomed.Contains(o)) doomed.Add(o); }
		internal static void Keep(Object o)
		{
			GameObject g = o is Component ? ((Component)o).gameObject : (GameObject)o;
			g.kept = true;
		}

		internal static void LoadLevel(string name) { level = name; }

		static void EndOfFrame()
		{
			foreach (Object o in doomed.ToList())
			{
				if (o.destroyed) continue;
				if (o is GameObject) { GameObject g = (GameObject)o; if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); Gone(g); }
				else
				{
					Component c = (Component)o;
					if (c is Behaviour && c.gameObject.activeInHierarchy && ((Behaviour)c).enabled) Call((Behaviour)c, "OnDisable");
					c.gameObject.components.Remove(c);
					c.destroyed = true;
					routines.RemoveAll(r => r.owner == c);
				}
			}
			doomed.Clear();
			if (level == null) return;
			string next = level;
			level = null;
			Levels.Add(next);
			Print("load level " + next);
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Gone(g);
			if (LayOut != null) LayOut(next);
		}

		// Removes an object and its children at once.
		static void Gone(GameObject o)
		{
			foreach (GameObject g in Tree(o).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
				routines.RemoveAll(r => r.owner.gameObject == g);
			}
		}
	}
}
