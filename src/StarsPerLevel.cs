/*
 * Fills the level-complete panel with stars, reward, coin total and time left, and saves the new
 * coin total.
 */
using UnityEngine;

public class StarsPerLevel : MonoBehaviour
{
	public void ShowStars ()
	{
		LevelCompleteListener panel = GameObject.FindWithTag ("LevelComplete").GetComponent<LevelCompleteListener> ();
		int timeLeft = (int)GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ().GetCurrentGameTime ();
		int levelTime = Constants.levelTime [UserPrefs.currentLevel];
		// More than two thirds of the level time left earns 3 stars, more than one third earns 2,
		// and anything else earns 1. With a 90 s level, 61 s left gives 3 stars and 30 s gives 1.
		int stars = timeLeft * 3 > levelTime * 2 ? 3 : (timeLeft * 3 > levelTime ? 2 : 1);

		panel.LeftStar.enabled = true;
		panel.MiddleStar.enabled = stars > 1;
		panel.RightStar.enabled = stars > 2;

		int reward = Constants.LEVEL_COMPLETE_REWARD + stars * Constants.STARS_REWARD;
		UserPrefs.totalCoins += reward;
		UserPrefs.Save ();
		panel.LevelReward.text = reward.ToString ();
		panel.TotalCash.text = UserPrefs.totalCoins.ToString ();
		panel.TimeText.text = Mathf.Max (timeLeft, 0) / 60 + ":" + (Mathf.Max (timeLeft, 0) % 60).ToString ("00");
	}
}
