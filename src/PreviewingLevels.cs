/*
 * Runs the level preview before play. Awake hides the tutorial popups and finds the preview
 * canvas. Start shows the canvas with the HUD hidden. SwitchToGamePlay hides the canvas and shows
 * the HUD. In career levels 0 to 2 it also opens that level's tutorial popup.
 */
using UnityEngine;

public class PreviewingLevels : MonoBehaviour
{
	public static bool isPreviewRunning;

	[HideInInspector]
	public bool GamePlayStarted;

	public GameObject TapToFirePopup, fireBreathPopup, glideAttackPopUp;

	GameObject previewCanvas;

	void Awake ()
	{
		isPreviewRunning = true;
		TapToFirePopup.SetActive (false);
		fireBreathPopup.SetActive (false);
		glideAttackPopUp.SetActive (false);
		previewCanvas = FindObjectOfType<PreviewCanvas> ().gameObject;
	}

	void Start ()
	{
		previewCanvas.SetActive (true);
		GetComponent<Refrences> ().ShowHudAndControls (false, 0);
	}

	public void SwitchToGamePlay ()
	{
		previewCanvas.SetActive (false);
		isPreviewRunning = false;
		GamePlayStarted = true;
		GetComponent<Refrences> ().ShowHudAndControls (true, 1);
		if (Variables.currentModeType == Variables.ModeType.FREEMODE) {
			return;
		}
		if (UserPrefs.currentLevel == 0) {
			TapToFirePopup.SetActive (true);
			Instantiate (Resources.Load ("JumpTutorial"));
			PlayerController player = GetComponent<Refrences> ().Player.GetComponent<PlayerController> ();
			player.isTutorialRunning = true;
			// On the first level, the player's controller and Animator stop so that the jump
			// tutorial runs first.
			player.enabled = false;
			player.GetComponent<Animator> ().enabled = false;
		} else if (UserPrefs.currentLevel == 1) {
			fireBreathPopup.SetActive (true);
		} else if (UserPrefs.currentLevel == 2) {
			glideAttackPopUp.SetActive (true);
		}
	}
}
