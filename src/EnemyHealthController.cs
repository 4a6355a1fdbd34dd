/*
 * Turns hits on an enemy into HUD health-bar updates. At death it plays a death animation, picks a
 * sound by tag, reports the kill to GameOverManager and removes the enemy after 1.5 seconds. Hits
 * are ignored once the health reports death.
 */
using UnityEngine;

public class EnemyHealthController : MonoBehaviour
{
	public int totalHealth = 100;
	NPCHealth health;
	EventHandler handler;

	void Awake ()
	{
		health = new NPCHealth (totalHealth);
		handler = GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ();
	}

	public void reduceHealth (Variables.DamageType damageType)
	{
		if (health.getDeathStatus ()) {
			return;
		}
		// With the default total of 100, two fireballs at 50 each or one land attack at 100 reach
		// zero.
		health.reduceHealth (damageType == Variables.DamageType.FireBall ? 50 : 100);
		handler.showEnemyHealthBar ();
		handler.showEnemyHealthBarBG (name);
		handler.setEnemyHealth (Mathf.Max (health.getCurrentHealth (), 0), health.getTotalHealth ());
		if (health.getDeathStatus ()) {
			Die ();
		}
	}

	void Die ()
	{
		if (GetComponent<Animator> ()) {
			new NPCAnimation (GetComponent<Animator> ()).deathAnimation ();
		}
		GameManager.SoundState sound = GameManager.SoundState.EXPLOSIONSOUND;
		if (CompareTag ("Monster")) {
			sound = GameManager.SoundState.MONSTERDEATHSOUND;
		} else if (CompareTag ("Archer")) {
			sound = GameManager.SoundState.ARCHERDEATHSOUND;
		} else if (CompareTag ("NormalHuman")) {
			sound = GameManager.SoundState.HUMANKILLSOUND;
		}
		SingeltonBase<GameManager>.Instance.ChangeState (sound);
		GameObject.FindWithTag ("Manager").GetComponent<GameOverManager> ().EnemyKilled ();
		handler.hideEnemyHealthBar ();
		Destroy (gameObject, 1.5f);
	}
}
