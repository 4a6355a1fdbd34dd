using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The success popup: its text is chosen by the message set before it is created.
/// </summary>
public class SuccessMessageListener : MonoBehaviour
{
	public enum Message { LevelUnlock, FreeCoin, SurvivalModeUnlock }

	public static Message message;

	public Text messageText;

	void Awake ()
	{
		switch (message) {
		case Message.LevelUnlock:
			messageText.text = "Level Unlocked";
			break;
		case Message.FreeCoin:
			messageText.text = "You got " + Constants.REWARDED_VIDEO_COINS_AWARD + " free coins";
			break;
		case Message.SurvivalModeUnlock:
			messageText.text = "Free Mode Unlocked";
			break;
		}
	}

	public void OnOkBtnClick ()
	{
		Destroy (gameObject);
	}
}
