/*
 * Creates named GameObjects with an optional tag and parent, plus the UI components, sprites and
 * clips that the scene builders attach. Prefab wraps a fill callback into a factory registered
 * with StandIn under a path; each time the factory runs, it builds and fills a new root.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Small helpers for building the scenes and prefabs, as the editor would.
public static class Build
{
	public static GameObject Obj (string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (tag != null) {
			go.tag = tag;
		}
		if (parent != null) {
			go.transform.SetParent (parent.transform, false);
		}
		return go;
	}

	public static Text Text (GameObject parent, string name, string text = "")
	{
		Text t = Obj (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	public static Image Image (GameObject parent, string name)
	{
		return Obj (name, parent).AddComponent<Image> ();
	}

	public static Button Button (GameObject parent, string name)
	{
		GameObject go = Obj (name, parent);
		go.AddComponent<Image> ();
		return go.AddComponent<Button> ();
	}

	public static Sprite Sprite (string name)
	{
		Sprite s = UnityEngine.Sprite.Create (new Texture2D (1, 1), new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f));
		s.name = name;
		return s;
	}

	public static AudioClip Clip (string name)
	{
		AudioClip c = new AudioClip ();
		c.name = name;
		return c;
	}

	public static void Prefab (string path, string tag, Action<GameObject> fill)
	{
		StandIn.RegisterPrefab (path, () => {
			// The root takes the last path segment as its name, so "uGUIMenus/LevelExit" gives
			// "LevelExit". For a path without a slash, LastIndexOf returns -1 and the whole path
			// is kept.
			GameObject root = Obj (path.Substring (path.LastIndexOf ('/') + 1), null, tag);
			fill (root);
			return root;
		});
	}
}
