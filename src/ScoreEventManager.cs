/*
 * Shows or hides an event panel by setting its CanvasGroup alpha to 1 or 0. The panel starts
 * hidden, and HideScore hides it after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEventManager : SingletonForScripts<ScoreEventManager>
{
	const float eventPanelTime = 4f;
	public Text eventText;
	public CanvasGroup eventCanvasGroup;

	void Start ()
	{
		hideEventPanel ();	
	}

	public void showEventPanel ()
	{
		eventCanvasGroup.alpha = 1;
	}

	public void HideScore ()
	{
		Invoke ("hideEventPanel", 2f);
	}

	public void hideEventPanel ()
	{ 
		eventCanvasGroup.alpha = 0;
	}
}
