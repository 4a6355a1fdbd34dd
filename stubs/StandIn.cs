// Stand-in of Unity's player: the frame loop, lifecycle messages, Invoke/coroutines, Destroy, Instantiate and scene loads, plus the host API (StandIn, the stand-in's own class).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class StandIn
	{
		public const float FrameTime = 0.02f;
		public static Action<string> Log = Console.WriteLine;

		internal sealed class Invocation
		{
			internal readonly MonoBehaviour owner;
			internal readonly string name;
			internal readonly float rate;
			internal double at;
			internal Invocation (MonoBehaviour owner, string name, float time, float rate)
			{
				this.owner = owner; this.name = name; this.rate = rate; at = Time.now + Math.Max (0, time);
			}
		}

		const double Eps = 1e-5;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Component> all = new List<Component> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		static readonly List<Object> pending = new List<Object> ();
		static readonly List<(Object obj, double at)> timed = new List<(Object, double)> ();
		static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)> ();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		static (string name, int index, Action build, AsyncOperation op)? load;
		internal static bool assetMode, building;
		static readonly List<GameObject> builtObjects = new List<GameObject> ();
		static readonly List<Component> builtComponents = new List<Component> ();
		static int fixedSteps;

		// ---- host API ----

		public static void Reset ()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.comps) c.destroyed = true;
			}
			objects.Clear (); all.Clear (); invokes.Clear (); routines.Clear (); pending.Clear (); timed.Clear ();
			scenes.Clear (); prefabs.Clear (); builtObjects.Clear (); builtComponents.Clear ();
			load = null;
			assetMode = building = false;
			Physics.Clear ();
			Time.Reset ();
			Input.Reset ();
			Screen.width = 800;
			Screen.height = 480;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
		}

		public static void RegisterScene (string name, int buildIndex, Action build) => scenes [name] = (buildIndex, build);

		public static void RegisterPrefab (string path, Func<GameObject> build)
		{
			bool was = assetMode;
			assetMode = true;
			try { prefabs [path] = build (); } finally { assetMode = was; }
		}

		public static void Frame ()
		{
			Input.inFrame = true;
			try { Loop (); } finally { Input.inFrame = false; }
		}

		static void Loop ()
		{
			Time.frames++;
			// Every frame advances time by exactly 0.02 seconds times the time scale in this stub,
			// unlike Unity, which measures the real time between frames.
			Time.dt = FrameTime * Time.scale;
			Time.now += Time.dt;
			Time.unscaled += FrameTime;
			RunStarts ();
			// FixedUpdate, the physics step and WaitForFixedUpdate run exactly once per frame
			// here, and not at all while the time scale is zero. Unity instead runs zero or more
			// fixed steps per frame, as many as the fixed timestep fits into the elapsed time.
			if (Time.scale > 0) {
				Each ("FixedUpdate");
				Physics.Step ();
				fixedSteps++;
				RunRoutines (true);
			}
			Each ("Update");
			RunInvokes ();
			RunRoutines (false);
			Each ("LateUpdate");
			RunDestroys ();
			RunLoad ();
			RunDestroys ();
		}

		public static void Frames (int n)
		{
			for (int i = 0; i < n; i++) Frame ();
		}

		public static void Seconds (float s) => Frames (Math.Max (1, (int)Math.Ceiling (s / FrameTime - 1e-4)));

		public static void SetTouches (params Touch[] touches) => Input.touchList = (Touch[])(touches ?? new Touch[0]).Clone ();

		public static void Tap (Vector3 screenPos)
		{
			Input.mouse = screenPos;
			Input.tapFrame = Time.frames + 1;
		}

		public static void PressKey (KeyCode key) => Input.keyFrames [key] = Time.frames + 1;

		public static void SetAcceleration (Vector3 a) => Input.accel = a;

		// Wires an event to an object's method, as the inspector does.
		public static void AddCall (Events.UnityEventBase e, Object target, string method) => e.calls.Add ((target, method));

		// ---- objects and lifecycle ----

		internal static void Created (GameObject g)
		{
			objects.Add (g);
			if (building) builtObjects.Add (g);
		}

		internal static void Added (Component c)
		{
			all.Add (c);
			if (building) builtComponents.Add (c);
		}

		internal static IEnumerable<GameObject> Scene ()
		{
			foreach (GameObject g in objects.ToArray ()) if (!g.destroyed && !g.isAsset && g.activeInHierarchy) yield return g;
		}

		internal static Object[] FindAll (Type type)
		{
			if (type == typeof (GameObject)) return Scene ().ToArray<Object> ();
			return all.Where (c => type.IsInstanceOfType (c) && !c.destroyed && !c.go.isAsset && c.go.activeInHierarchy).ToArray<Object> ();
		}

		internal static Component Add (GameObject g, Type type, bool whole)
		{
			if (typeof (Transform).IsAssignableFrom (type)) {
				if (type == typeof (RectTransform) && !(g.tr is RectTransform)) g.ToRect ();
				return g.tr;
			}
			if (whole) {
				foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true)) {
					foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 }) {
						if (!(t is null) && g.GetComponent (t) is null) Add (g, t, true);
					}
				}
			}
			Component c = (Component)Activator.CreateInstance (type, true);
			c.go = g;
			g.comps.Add (c);
			Added (c);
			if (whole) Sync (c);
			return c;
		}

		static bool Awake (GameObject g) => !g.isAsset && !g.deferred && !g.destroyed && g.activeInHierarchy;

		// Brings one component's Awake/OnEnable/OnDisable up to date with its object's state.
		internal static void Sync (Component c)
		{
			if (c.destroyed) return;
			GameObject g = c.go;
			if (Awake (g) && !c.awoken) {
				c.awoken = true;
				if (c is MonoBehaviour m) Send (m, "Awake"); else c.OnAwake ();
				if (c.destroyed) return;
			}
			if (!(c is MonoBehaviour b)) return;
			bool want = Awake (g) && b.awoken && b.enabled;
			if (want != b.live) {
				b.live = want;
				Send (b, want ? "OnEnable" : "OnDisable");
			}
			if (!g.activeInHierarchy) StopRoutines (r => ReferenceEquals (r.owner, b));
		}

		internal static void Refresh (GameObject g)
		{
			if (g.destroyed) return;
			foreach (Component c in g.comps.ToArray ()) Sync (c);
			foreach (Transform t in g.tr.children.ToArray ()) Refresh (t.go);
		}

		static bool Gone (Component c) => c.destroyed || c.pendingDestroy;

		static void RunStarts ()
		{
			for (bool any = true; any;) {
				any = false;
				foreach (Component c in all.ToArray ()) {
					if (c is MonoBehaviour b && b.live && !b.started && !Gone (b)) {
						b.started = any = true;
						Send (b, "Start");
					}
				}
			}
		}

		static void Each (string message)
		{
			foreach (Component c in all.ToArray ()) {
				if (c is MonoBehaviour b && b.live && b.started && !Gone (b)) Send (b, message);
			}
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		// The method a message of that name reaches: public or private, the most derived first,
		// taking at most `args` parameters (Unity lets a receiver omit the parameter).
		static MethodInfo Method (Type type, string name, int args)
		{
			if (methods.TryGetValue ((type, name, args), out MethodInfo m)) return m;
			for (Type t = type; m is null && !(t is null) && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo mi in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int n = mi.GetParameters ().Length;
					if (mi.Name == name && !mi.IsGenericMethodDefinition && n <= args && (m is null || n > m.GetParameters ().Length)) m = mi;
				}
			}
			return methods [(type, name, args)] = m;
		}

		static void Call (MonoBehaviour b, MethodInfo m, object arg)
		{
			try {
				object r = m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 1 ? new[] { arg } : null, null);
				if (r is IEnumerator e) StartCoroutine (b, e);
			} catch (Exception e) {
				LogException (e);
			}
		}

		internal static void LogException (Exception e)
		{
			string line = (e.StackTrace ?? "").Split ('\n') [0].Trim ();
			Log ("Exception: " + e.GetType ().Name + ": " + e.Message + (line.Length > 0 ? "\n  " + line : ""));
		}

		static void Send (MonoBehaviour b, string name)
		{
			MethodInfo m = Method (b.GetType (), name, 0);
			if (!(m is null)) Call (b, m, null);
		}

		// Sends a message to every awake MonoBehaviour of an active object, enabled or not.
		internal static bool Message (GameObject g, string name, object arg, bool hasArg)
		{
			bool found = false;
			if (g.destroyed || !Awake (g)) return false;
			foreach (Component c in g.comps.ToArray ()) {
				if (!(c is MonoBehaviour b) || !b.awoken || b.destroyed) continue;
				MethodInfo m = Method (b.GetType (), name, hasArg ? 1 : 0);
				if (m is null) continue;
				found = true;
				Call (b, m, arg);
			}
			return found;
		}

		// ---- Invoke and coroutines ----

		static void RunInvokes ()
		{
			foreach (Invocation i in invokes.Where (i => i.at <= Time.now + Eps).OrderBy (i => i.at).ToArray ()) {
				if (!invokes.Contains (i)) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove (i);
				MethodInfo m = Method (i.owner.GetType (), i.name, 0);
				if (m is null) Debug.LogError ("Trying to Invoke method: " + i.owner.GetType ().Name + "." + i.name + " couldn't be called.");
				else Call (i.owner, m, null);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour b, IEnumerator e)
		{
			if (!b.go.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = b };
			co.stack.Push (e);
			routines.Add (co);
			Step (co);
			return co;
		}

		internal static void StopRoutines (Predicate<Coroutine> which)
		{
			foreach (Coroutine co in routines.FindAll (which)) co.done = true;
			routines.RemoveAll (which);
		}

		static void Step (Coroutine co)
		{
			while (!co.done) {
				IEnumerator top = co.stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					LogException (e);
					StopRoutines (r => r == co);
					return;
				}
				if (!more) {
					co.stack.Pop ();
					if (co.stack.Count == 0) StopRoutines (r => r == co);
					continue;
				}
				if (top.Current is IEnumerator sub) {
					co.stack.Push (sub);
					continue;
				}
				co.wait = top.Current;
				co.frame = Time.frames;
				co.fixedStep = fixedSteps;
				if (co.wait is WaitForSeconds w) co.until = Time.now + w.seconds;
				return;
			}
		}

		static void RunRoutines (bool fixedStep)
		{
			foreach (Coroutine co in routines.ToArray ()) {
				if (co.done || fixedStep != (co.wait is WaitForFixedUpdate)) continue;
				bool ready;
				switch (co.wait) {
				case WaitForFixedUpdate _: ready = fixedSteps > co.fixedStep; break;
				case WaitForSeconds _: ready = Time.frames > co.frame && Time.now + Eps >= co.until; break;
				case AsyncOperation op: ready = Time.frames > co.frame && op.isDone; break;
				case Coroutine c: ready = Time.frames > co.frame && c.done; break;
				// Any other yielded value resumes in the next frame, after Update. Unity does the
				// same for null, but resumes WaitForEndOfFrame at the end of the same frame.
				default: ready = Time.frames > co.frame; break;
				}
				if (ready) Step (co);
			}
		}

		// ---- Destroy ----

		internal static void Destroy (Object o, float t)
		{
			if (o is null || o.destroyed) return;
			if ((o as GameObject ?? (o as Component)?.go)?.isAsset == true) {
				Debug.LogError ("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (t > 0) {
				timed.Add ((o, Time.now + t));
				return;
			}
			MarkPending (o);
			pending.Add (o);
		}

		static void MarkPending (Object o)
		{
			o.pendingDestroy = true;
			if (!(o is GameObject g)) return;
			foreach (Component c in g.comps) c.pendingDestroy = true;
			foreach (Transform t in g.tr.children) MarkPending (t.go);
		}

		static void RunDestroys ()
		{
			pending.AddRange (timed.Where (d => d.at <= Time.now + Eps).Select (d => d.obj));
			timed.RemoveAll (d => d.at <= Time.now + Eps);
			while (pending.Count > 0) {
				Object[] now = pending.ToArray ();
				pending.Clear ();
				foreach (Object o in now) DestroyNow (o);
			}
		}

		internal static void DestroyNow (Object o)
		{
			if (o is null || o.destroyed) return;
			if (o is GameObject g) {
				DestroyObject (g);
			} else if (o is Transform) {
				Debug.LogError ("Can't destroy Transform component of '" + o.name + "'.");
			} else if (o is Component c) {
				DestroyComponent (c);
				c.go.comps.Remove (c);
			} else {
				o.destroyed = true;
			}
		}

		static void DestroyObject (GameObject g)
		{
			foreach (Component c in g.comps.ToArray ()) if (!(c is Transform)) DestroyComponent (c);
			foreach (Transform t in g.tr.children.ToArray ()) DestroyObject (t.go);
			g.tr.par?.children.Remove (g.tr);
			g.destroyed = g.tr.destroyed = true;
			objects.Remove (g);
			all.Remove (g.tr);
		}

		static void DestroyComponent (Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour b) {
				if (b.live) {
					b.live = false;
					Send (b, "OnDisable");
				}
				if (b.awoken) Send (b, "OnDestroy");
				invokes.RemoveAll (i => ReferenceEquals (i.owner, b));
				StopRoutines (r => ReferenceEquals (r.owner, b));
			}
			c.destroyed = true;
			all.Remove (c);
		}

		// ---- Instantiate ----

		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src is null) return original.CloneShallow ();
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<(Component from, Component to)> pairs = new List<(Component, Component)> ();
			GameObject root = CloneTree (src, map, pairs);
			foreach ((Component from, Component to) in pairs) {
				// Only direct Object references, Object elements of one-dimensional arrays and
				// List<T> items are pointed at the clone's copies here. Object references inside
				// nested serializable classes keep pointing at the source hierarchy, unlike Unity,
				// which remaps those as well.
				foreach (FieldInfo f in Fields (from.GetType ())) f.SetValue (to, Remap (f.GetValue (from), map));
			}
			root.name = src.name + "(Clone)";
			root.tr.localPosition = position ?? src.tr.position;
			root.tr.localRotation = rotation ?? src.tr.rotation;
			if (!assetMode && !building) Refresh (root);
			return map [original];
		}

		static GameObject CloneTree (GameObject s, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject g = new GameObject (s.tr is RectTransform, s.name) { tag = s.tag, active = s.active };
			map [s] = g;
			map [s.tr] = g.tr;
			pairs.Add ((s.tr, g.tr));
			foreach (Component c in s.comps) {
				if (c is Transform) continue;
				Component n = Add (g, c.GetType (), false);
				map [c] = n;
				pairs.Add ((c, n));
			}
			foreach (Transform t in s.tr.children) {
				GameObject child = CloneTree (t.go, map, pairs);
				child.tr.par = g.tr;
				g.tr.children.Add (child.tr);
			}
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]> ();

		// The fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized].
		static FieldInfo[] Fields (Type type)
		{
			if (fields.TryGetValue (type, out FieldInfo[] r)) return r;
			List<FieldInfo> l = new List<FieldInfo> ();
			for (Type t = type; !(t is null) && t != typeof (object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Any public field is copied here whatever its type, so a field Unity cannot
					// serialize, such as a dictionary, ends up shared by reference between
					// original and clone. In Unity such a field keeps the clone's own initial
					// value.
					if (!f.IsInitOnly && !f.IsDefined (typeof (NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined (typeof (SerializeField), false))) l.Add (f);
				}
			}
			return fields [type] = l.ToArray ();
		}

		static object Remap (object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue (o, out Object n) ? n : o;
			if (v is Events.UnityEventBase ev) return ev.Remapped (map);
			if (v is Array a) {
				Array r = (Array)a.Clone ();
				if (a.Rank == 1 && typeof (Object).IsAssignableFrom (a.GetType ().GetElementType ())) {
					for (int i = 0; i < r.Length; i++) r.SetValue (Remap (r.GetValue (i), map), i);
				}
				return r;
			}
			if (v is IList list && v.GetType ().IsGenericType && v.GetType ().GetGenericTypeDefinition () == typeof (List<>)) {
				IList r = (IList)Activator.CreateInstance (v.GetType ());
				foreach (object e in list) r.Add (Remap (e, map));
				return r;
			}
			return v;
		}

		// ---- scenes ----

		internal static AsyncOperation RequestLoad (string name, int index)
		{
			foreach (KeyValuePair<string, (int index, Action build)> s in scenes) {
				if (name != null ? s.Key == name : s.Value.index == index) {
					AsyncOperation op = new AsyncOperation ();
					load = (s.Key, s.Value.index, s.Value.build, op);
					return op;
				}
			}
			Debug.LogError ("Scene '" + (name ?? index.ToString ()) + "' couldn't be loaded because it has not been added to the build settings.");
			return null;
		}

		static void RunLoad ()
		{
			if (load == null) return;
			(string name, int index, Action build, AsyncOperation op) = load.Value;
			load = null;
			foreach (GameObject g in objects.ToArray ()) {
				if (!g.destroyed && !g.isAsset && g.tr.par is null && !g.keep && (g.hideFlags & HideFlags.DontSave) != HideFlags.DontSave) DestroyObject (g);
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			builtObjects.Clear ();
			builtComponents.Clear ();
			building = true;
			try { build (); } finally { building = false; }
			foreach (GameObject g in builtObjects) g.deferred = false;
			foreach (Component c in builtComponents.ToArray ()) Sync (c);
			foreach (Component c in all.ToArray ()) {
				if (c is MonoBehaviour b && b.awoken && !b.destroyed && Awake (b.go)) {
					MethodInfo m = Method (b.GetType (), "OnLevelWasLoaded", 1);
					if (!(m is null)) Call (b, m, index);
				}
			}
			op.isDone = true;
		}
	}
}
