// Stand-in of the iTween package: MoveTo, PunchScale and RotateBy, applied linearly over the given time by a component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Vector3 from, amount;
	float time, elapsed, done;

	// A new tween of a kind replaces the target's running one of that kind.
	static iTween Launch (GameObject target, string kind, float time, out bool fresh)
	{
		iTween t = Array.Find (target.GetComponents<iTween> (), c => c.kind == kind);
		fresh = t is null;
		if (fresh) {
			t = target.AddComponent<iTween> ();
			t.kind = kind;
		}
		t.time = time;
		t.elapsed = t.done = 0;
		return t;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		object p = args ["position"];
		iTween t = Launch (target, "move", args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1f, out bool fresh);
		t.from = target.transform.position;
		t.amount = p is Transform tr ? tr.position : (Vector3)p;
	}

	public static void PunchScale (GameObject target, Vector3 amount, float time)
	{
		iTween t = Launch (target, "punch", time, out bool fresh);
		if (fresh) t.from = target.transform.localScale;
		t.amount = amount;
	}

	public static void RotateBy (GameObject target, Vector3 amount, float time)
	{
		iTween t = Launch (target, "rotate", time, out bool fresh);
		t.amount = amount * 360f;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float k = time > 0 ? Mathf.Clamp01 (elapsed / time) : 1f;
		if (kind == "move") {
			transform.position = Vector3.Lerp (from, amount, k);
		} else if (kind == "punch") {
			transform.localScale = from + amount * ((float)Math.Sin (k * Mathf.PI) * (1 - k));
		} else if (kind == "rotate") {
			transform.Rotate (amount * (k - done));
		}
		done = k;
		if (k >= 1f) {
			kind = null;
			Destroy (this);
		}
	}
}
