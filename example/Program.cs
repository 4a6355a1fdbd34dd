/*
 * Main registers both scenes, loads MenuScene, then feeds each line that is neither empty nor
 * starts with # to Run, printing the command and then its result or error message. Run dispatches
 * on the first word, driving frames, time, input, object moves and scene loads through StandIn and
 * Unity calls. Call and Show reach into live objects by reflection: each looks up an active object
 * by name first, otherwise a type by name from Types. Parse converts each text argument to the
 * parameter's type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;

// The host: does Unity's part. It registers the build's scenes and prefabs, loads MenuScene and
// turns typed commands (one a line, from a file or standard input) into frames and user input.
public static class Game
{
	public static void Main (string[] args)
	{
		Register ();
		Run ("load MenuScene");
		// A first argument is read as a command file; without one, commands come from standard
		// input until it ends.
		TextReader input = args.Length > 0 ? new StreamReader (args [0]) : Console.In;
		string line;
		while ((line = input.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#")) {
				continue;
			}
			Console.WriteLine ("> " + line);
			try {
				Console.WriteLine (Run (line));
			} catch (Exception e) {
				// MethodInfo.Invoke wraps an exception thrown by the called method in
				// TargetInvocationException, so the inner exception's message is printed when
				// there is one.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	public static void Register ()
	{
		MenuScene.Register ();
		GameplayScene.Register ();
	}

	// Runs one command and says what it did.
	public static string Run (string line)
	{
		// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the gaps:
		// "frames   10" gives frames and 10.
		string[] w = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch (w [0]) {
		case "frames":
			StandIn.Frames (int.Parse (w [1]));
			return "ran " + w [1] + " frames";
		case "wait":
			StandIn.Seconds (Float (w [1]));
			return "waited " + w [1] + " s";
		case "call":
			// Words after the method name are rejoined with single spaces, and Call splits them
			// again: "call X M 1 2" passes "1 2", which matches a two-parameter M.
			object result = Call (w [1], w [2], w.Length > 3 ? string.Join (" ", w.Skip (3)) : null);
			return "called " + w [1] + "." + w [2] + (result != null ? " -> " + result : "");
		case "key":
			StandIn.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), w [1], true));
			StandIn.Frame ();
			return "pressed " + w [1];
		case "tilt":
			StandIn.SetAcceleration (new Vector3 (Float (w [1]), 0, 0));
			return "tilt " + w [1];
		case "joystick":
			UnityEngine.Object.FindObjectOfType<EasyMobileJoystick> ().position = new Vector2 (Float (w [1]), Float (w [2]));
			return "joystick " + w [1] + " " + w [2];
		case "touch":
			Touch touch = new Touch ();
			// The phase is parsed case-insensitively, so "touch ended 10 20" works. After an Ended
			// touch the touches are cleared, so later frames see none.
			touch.phase = (TouchPhase)Enum.Parse (typeof(TouchPhase), w [1], true);
			touch.position = new Vector2 (Float (w [2]), Float (w [3]));
			StandIn.SetTouches (touch);
			StandIn.Frame ();
			if (touch.phase == TouchPhase.Ended) {
				StandIn.SetTouches ();
			}
			return "touch " + w [1];
		case "tap":
			StandIn.Tap (new Vector3 (Float (w [1]), Float (w [2]), 0));
			StandIn.Frame ();
			return "tapped";
		case "move":
			Find (w [1]).transform.position = new Vector3 (Float (w [2]), Float (w [3]), Float (w [4]));
			return "moved " + w [1];
		case "state":
			// A fresh instance of the named behaviour type receives OnStateEnter or OnStateExit
			// with the object's Animator, default state info and layer 0. Any second word other
			// than enter runs exit.
			StateMachineBehaviour behaviour = (StateMachineBehaviour)ScriptableObject.CreateInstance (GameType (w [1]));
			Animator animator = Find (w [3]).GetComponent<Animator> ();
			if (w [2] == "enter") {
				behaviour.OnStateEnter (animator, new AnimatorStateInfo (), 0);
			} else {
				behaviour.OnStateExit (animator, new AnimatorStateInfo (), 0);
			}
			return w [1] + " " + w [2] + " on " + w [3];
		case "show":
			return w [1] + "." + w [2] + " = " + Text (Show (w [1], w [2]));
		case "open":
			UnityEngine.Object prefab = Resources.Load (w [1]);
			if (prefab == null) {
				throw new Exception ("no prefab " + w [1]);
			}
			return "opened " + UnityEngine.Object.Instantiate (prefab).name;
		case "load":
			Application.LoadLevel (w [1]);
			StandIn.Frames (2);
			return "loaded " + Application.loadedLevelName;
		}
		return "error: unknown command " + w [0];
	}

	// What a UI button, SendMessage, Invoke or an animation event does: the first component of the
	// named active object that has the method, public or not, taking the arguments (separated by
	// spaces); or a new instance of the named plain class (not a component).
	public static object Call (string objectName, string method, string arg = null)
	{
		string[] args = arg == null ? new string[0] : arg.Split (' ');
		// A plain class is looked up only when no active object has the name, and component types
		// are excluded, so a name matching both resolves to the object.
		Type plain = GameObject.Find (objectName) == null ? Types ().FirstOrDefault (t => t.Name == objectName && !typeof(Component).IsAssignableFrom (t)) : null;
		foreach (object c in plain != null ? new[] { Activator.CreateInstance (plain) } : Find (objectName).GetComponents<Component> ()) {
			// The first component, in GetComponents order, that has a method of that name and
			// parameter count wins, public or not. Overloads are told apart by parameter count
			// only.
			MethodInfo m = c.GetType ().GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
			if (m != null) {
				return m.Invoke (c, m.GetParameters ().Select ((p, i) => Parse (args [i], p.ParameterType)).ToArray ());
			}
		}
		throw new Exception ("no method " + method + " on " + objectName);
	}

	// A field or property of a type (static) or of the named active object, one of its components
	// or, by its type's name, a component of its children; then each member after a dot of that.
	public static object Show (string target, string path)
	{
		string[] members = path.Split ('.');
		object value = First (target, members [0]);
		foreach (string member in members.Skip (1)) {
			// For a path a.b.c, First resolves a, then b and c are read in turn on the runtime
			// type of each result; a null value along the way throws.
			value = Member (value.GetType (), value, member);
		}
		return value;
	}

	static object First (string target, string member)
	{
		GameObject go = GameObject.Find (target);
		if (go == null) {
			Type type = Types ().FirstOrDefault (t => t.Name == target);
			if (type == null) {
				throw new Exception ("no active object " + target);
			}
			// A component type stands for its live instance (show GameManager currentGameState).
			bool live = typeof(Component).IsAssignableFrom (type) && type.GetField (member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static) == null;
			return Member (type, live ? UnityEngine.Object.FindObjectOfType (type) : null, member);
		}
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		// The GameObject itself is checked before its components, so GameObject members such as
		// name or activeSelf win over components' members of the same name.
		foreach (object o in new object[] { go }.Concat (go.GetComponents<Component> ())) {
			if (o.GetType ().GetField (member, flags) != null || o.GetType ().GetProperty (member, flags) != null) {
				return Member (o.GetType (), o, member);
			}
		}
		Type child = Types ().FirstOrDefault (t => t.Name == member && typeof(Component).IsAssignableFrom (t));
		Component c = child != null ? go.GetComponentsInChildren<Component> ().FirstOrDefault (child.IsInstanceOfType) : null;
		if (c == null) {
			throw new Exception ("no member " + member + " on " + target);
		}
		return c;
	}

	public static GameObject Find (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null) {
			throw new Exception ("no active object " + name);
		}
		return go;
	}

	static object Member (Type type, object target, string member)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance);
		FieldInfo f = type.GetField (member, flags);
		if (f != null) {
			return f.GetValue (target);
		}
		PropertyInfo p = type.GetProperty (member, flags);
		if (p == null) {
			throw new Exception ("no member " + member + " on " + type.Name);
		}
		return p.GetValue (target);
	}

	static IEnumerable<Type> Types ()
	{
		// Types come from the game's assembly, the one holding GameManager, and from Unity's; the
		// first type with a matching simple name wins.
		return new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly }.SelectMany (a => a.GetTypes ());
	}

	static Type GameType (string name)
	{
		Type type = Types ().FirstOrDefault (t => t.Name == name);
		if (type == null) {
			throw new Exception ("no type " + name);
		}
		return type;
	}

	static object Parse (string text, Type type)
	{
		// Enums parse case-insensitively, classes other than string parse as JSON, and the rest go
		// through Convert.ChangeType with the invariant culture, so "2.5" becomes 2.5 for a float
		// parameter.
		if (type.IsEnum) {
			return Enum.Parse (type, text, true);
		}
		if (type.IsClass && type != typeof(string)) {
			return JsonConvert.DeserializeObject (text, type);
		}
		return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	static float Float (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static string Text (object value)
	{
		// Collections other than strings print as "[a, b]"; without the string check, a string
		// would be listed character by character.
		if (value is IEnumerable && !(value is string)) {
			return "[" + string.Join (", ", ((IEnumerable)value).Cast<object> ()) + "]";
		}
		return value == null ? "null" : value.ToString ();
	}
}
