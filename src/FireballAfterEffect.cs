/*
 * Plays the hit particle and the fireball-hit sound when a fireball strikes this object.
 */
using UnityEngine;

public class FireballAfterEffect : MonoBehaviour
{
	public ParticleSystem hitParticle;

	public void hitEffect ()
	{
		hitParticle.Play ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FIREBALLHITSOUND);
	}
}
