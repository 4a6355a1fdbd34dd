/*
 * Gives gameplay scripts access to the player, the HUD and the joystick. ShowHudAndControls sets
 * the HUD's alpha and input together with the joystick. It also fades the HUD's texts and images
 * to the same alpha over half a second. Player looks the object up by tag on each access.
 */
using UnityEngine;

public class Refrences : MonoBehaviour
{
	CanvasGroup hud;
	EasyMobileJoystick joystick;

	public GameObject Player {
		get { return GameObject.FindWithTag ("Player"); }
	}

	void Awake ()
	{
		hud = GameObject.FindWithTag ("Hud").GetComponent<CanvasGroup> ();
		joystick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
	}

	public void ShowHudAndControls (bool show, float alpha)
	{
		hud.alpha = alpha;
		hud.interactable = show;
		hud.blocksRaycasts = show;
		joystick.enabled = show;
		EventHandler hudEvents = hud.GetComponent<EventHandler> ();
		GetComponent<FadeInOut> ().CrossFade (hudEvents.Text, hudEvents.Images, alpha, 0.5f);
	}

	public void setMissionType ()
	{
		if (Variables.currentModeType != Variables.ModeType.FREEMODE) {
			Variables.currentModeType = Variables.ModeType.CAREERMODE;
		}
	}

	public void LevelCompleted ()
	{
		GetComponent<GameOverManager> ().LevelComplete ();
	}
}
