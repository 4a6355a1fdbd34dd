// Stand-in of Unity's UI (UnityEngine.UI): Graphic with CrossFadeAlpha, Text, Image, Button, Scrollbar; and CanvasGroup.
using System.Collections;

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
		public float fillAmount = 1f;
	}

	[RequireComponent (typeof (RectTransform))]
	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	[RequireComponent (typeof (RectTransform))]
	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}
}
