// Stand-in of Unity's GameObject: name, tag, active state, components and the Find family.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component> ();
		internal Transform tr;
		internal bool active = true, isAsset, deferred, keep;
		public string tag = "Untagged";

		public GameObject () : this (false, "New Game Object") { }
		public GameObject (string name) : this (false, name) { }
		internal GameObject (bool rect, string name)
		{
			this.name = name;
			isAsset = StandIn.assetMode;
			deferred = StandIn.building && !isAsset;
			StandIn.Created (this);
			tr = rect ? new RectTransform () : new Transform ();
			tr.go = this;
			comps.Add (tr);
			StandIn.Added (tr);
		}

		// What AddComponent<RectTransform> (or a UI component requiring one) does in Unity: the
		// Transform becomes a RectTransform, keeping its values and place in the hierarchy.
		internal void ToRect ()
		{
			Transform o = tr;
			RectTransform r = new RectTransform { go = this, par = o.par, children = o.children };
			r.localPosition = o.localPosition;
			r.localRotation = o.localRotation;
			r.localScale = o.localScale;
			foreach (Transform c in r.children) c.par = r;
			if (!(r.par is null)) r.par.children [r.par.children.IndexOf (o)] = r;
			comps [0] = r;
			StandIn.all [StandIn.all.IndexOf (o)] = r;
			tr = r;
			o.destroyed = true;
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (tr.par is null || tr.par.go.activeInHierarchy);
		public void SetActive (bool value)
		{
			if (active == value) return;
			active = value;
			StandIn.Refresh (this);
		}
		public bool CompareTag (string tag) => this.tag == tag;

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));
		public Component AddComponent (Type componentType) => StandIn.Add (this, componentType, true);
		public T GetComponent<T> ()
		{
			foreach (Component c in comps) if (c is T t) return t;
			return default (T);
		}
		public Component GetComponent (Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType (c)) return c;
			return null;
		}
		public T[] GetComponents<T> () => comps.OfType<T> ().ToArray ();
		public T GetComponentInChildren<T> (bool includeInactive = false) => GetComponentsInChildren<T> (includeInactive).FirstOrDefault ();
		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<T> l = new List<T> ();
			Collect (l, includeInactive);
			return l.ToArray ();
		}
		void Collect<T> (List<T> l, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			l.AddRange (comps.OfType<T> ());
			foreach (Transform c in tr.children) c.go.Collect (l, includeInactive);
		}

		public static GameObject Find (string name)
		{
			string[] path = name.TrimStart ('/').Split (new[] { '/' }, 2);
			foreach (GameObject g in StandIn.Scene ()) {
				if (g.name != path [0]) continue;
				if (path.Length == 1) return g;
				Transform t = g.tr.Find (path [1]);
				if (!(t is null) && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
		public static GameObject FindWithTag (string tag) => FindGameObjectWithTag (tag);
		/// <summary>
		/// A tag no object carries gives null here; Unity throws instead when the tag is not
		/// defined in the project's tag list, which this stub does not have.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => StandIn.Scene ().FirstOrDefault (g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag (string tag) => StandIn.Scene ().Where (g => g.tag == tag).ToArray ();
	}
}
