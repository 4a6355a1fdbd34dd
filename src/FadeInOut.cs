using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades whole menus: every given text and image goes to the alpha over the duration.
/// </summary>
public class FadeInOut : MonoBehaviour
{
	public void CrossFade (Text[] texts, Image[] images, float alpha, float duration)
	{
		for (int i = 0; i < texts.Length; i++) {
			texts [i].CrossFadeAlpha (alpha, duration, true);
		}
		for (int i = 0; i < images.Length; i++) {
			images [i].CrossFadeAlpha (alpha, duration, true);
		}
	}
}
