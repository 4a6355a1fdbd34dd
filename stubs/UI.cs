// Stand-in of Unity's UI (UnityEngine.UI): Graphic with CrossFadeAlpha, Text, Image, Button, Scrollbar; CanvasGroup; and UnityEvent.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true, blocksRaycasts = true;
	}
}

namespace UnityEngine.UI
{
	[RequireComponent (typeof (RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		Coroutine fade;

		// Moves color.a to alpha over duration seconds (scaled, or unscaled with ignoreTimeScale); at once for 0.
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale)
		{
			StopCoroutine (fade);
			if (duration <= 0 || !gameObject.activeInHierarchy) {
				color.a = alpha;
				return;
			}
			fade = StartCoroutine (Fade (alpha, duration, ignoreTimeScale));
		}

		IEnumerator Fade (float alpha, float duration, bool ignoreTimeScale)
		{
			float from = color.a, start = ignoreTimeScale ? Time.unscaledTime : Time.time;
			while (true) {
				float t = Mathf.Clamp01 (((ignoreTimeScale ? Time.unscaledTime : Time.time) - start) / duration);
				color.a = Mathf.Lerp (from, alpha, t);
				if (t >= 1) yield break;
				yield return null;
			}
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		[SerializeField] float m_FillAmount = 1f;
		// Kept within 0..1.
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01 (value); } }
	}

	[RequireComponent (typeof (RectTransform))]
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	[RequireComponent (typeof (RectTransform))]
	public class Scrollbar : MonoBehaviour
	{
		public class ScrollEvent : UnityEvent<float> { }

		[SerializeField] float m_Value;
		public ScrollEvent onValueChanged = new ScrollEvent ();

		// A drag sets it; a change is sent to onValueChanged.
		public float value {
			get { return m_Value; }
			set {
				value = Mathf.Clamp01 (value);
				if (m_Value == value) return;
				m_Value = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}

namespace UnityEngine.Events
{
	// The calls that the inspector wires (StandIn.AddCall): an object and the name of its public
	// method, given the event's argument if it takes one. An instantiated copy calls the copy's objects.
	public class UnityEventBase
	{
		internal List<(Object target, string method)> calls = new List<(Object, string)> ();

		internal UnityEventBase Remapped (Dictionary<Object, Object> map)
		{
			UnityEventBase e = (UnityEventBase)MemberwiseClone ();
			e.calls = calls.Select (c => (map.TryGetValue (c.target, out Object n) ? n : c.target, c.method)).ToList ();
			return e;
		}

		protected void Send (object arg)
		{
			foreach ((Object target, string method) in calls.ToArray ()) {
				MethodInfo m = target.GetType ().GetMethod (method);
				m.Invoke (target, m.GetParameters ().Length == 1 ? new[] { arg } : null);
			}
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke (T0 arg0) => Send (arg0);
	}
}
