// Stand-in of Unity's base object (UnityEngine.Object) with its null rule, ScriptableObject, HideFlags and the inspector attributes.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Only three of Unity's flag names are defined here, with the same values as Unity's.
	/// </summary>
	[Flags]
	public enum HideFlags { None = 0, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed, pendingDestroy;
		[SerializeField] string m_Name = "";

		public string name {
			get { return this is Component c ? c.gameObject.name : m_Name; }
			set { if (this is Component c) c.gameObject.name = value; else m_Name = value; }
		}
		public HideFlags hideFlags { get; set; }
		public override string ToString () => name + " (" + GetType ().FullName + ")";
		public override bool Equals (object other) => ReferenceEquals (this, other);
		public override int GetHashCode () => id;

		static bool Dead (Object o) => o is null || o.destroyed;
		public static bool operator == (Object a, Object b) => Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !Dead (o);

		internal Object CloneShallow ()
		{
			Object c = (Object)MemberwiseClone ();
			c.id = ++lastId;
			c.m_Name = m_Name + "(Clone)";
			return c;
		}

		public static void Destroy (Object obj, float t = 0f) => StandIn.Destroy (obj, t);
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			if (!(g is null)) g.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate (Object original) => StandIn.Clone (original, null, null);
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => StandIn.Clone (original, position, rotation);
		public static Object FindObjectOfType (Type type) { Object[] a = StandIn.FindAll (type); return a.Length > 0 ? a [0] : null; }
		public static T FindObjectOfType<T> () where T : Object => (T)FindObjectOfType (typeof (T));
		public static T[] FindObjectsOfType<T> () where T : Object => Array.ConvertAll (StandIn.FindAll (typeof (T)), o => (T)o);
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject => (T)CreateInstance (typeof (T));
		/// <summary>
		/// This only constructs the object, without the Awake and OnEnable calls that Unity's
		/// CreateInstance makes.
		/// </summary>
		public static ScriptableObject CreateInstance (Type type) => (ScriptableObject)Activator.CreateInstance (type, true);
	}

	[AttributeUsage (AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute (string header) { this.header = header; } }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		/// <summary>
		/// Only the one-type constructor exists here, while Unity also takes two or three types.
		/// </summary>
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
