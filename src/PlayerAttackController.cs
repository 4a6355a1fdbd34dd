/*
 * Handles the player's attacks and their effects. A trigger collider tracks the most recently
 * entered object as the current target, clears it when that object leaves, and hides the enemy
 * health bar for monsters and archers. landAttack damages archers in a sphere ahead and a Monster
 * target. The remaining public methods request a sound through GameManager and start an assigned
 * particle system or trail; the numbered land attacks also call DragonController.GroundAttack.
 */
using UnityEngine;

public class PlayerAttackController : MonoBehaviour
{
		GameObject target;
		EventHandler handler;

		public GameObject Target {
		get{return target;}	
		}	

		public ParticleSystem fireBallAfterEffect;
		public ParticleSystem fireBreath;
		public ParticleSystem landAttack1Particle;
		public ParticleSystem landAttack2Particle;
		public ParticleSystem weaponAfterEffect;
		// Use this for initialization
		void Start ()
		{
				handler = GameObject.FindGameObjectWithTag ("Hud").GetComponent<EventHandler> ();
		}

		void OnTriggerEnter (Collider other)
		{
				// Every entering collider replaces the target, so only the last one is kept.
				target = other.gameObject;
		}

		void OnTriggerExit (Collider other)
		{
				// Only the current target is cleared; other objects leaving do not affect it.
				if (other.gameObject == target) {
						target = null;
				}
				if (other.gameObject.tag.Equals ("Monster") || other.gameObject.tag.Equals ("Archer")) {
						handler.hideEnemyHealthBar ();
				}
		}

		public void landAttack ()
		{
				// The sphere has a radius of 1.5 and is centred 2 units ahead, so along the facing
				// line it reaches from 0.5 to 3.5 units out.
				Vector3 checkRange = transform.forward * 2f;
				Collider[] hitColliders = Physics.OverlapSphere (this.transform.position + checkRange, 1.5f);		
				foreach (Collider c in hitColliders) {
						if (c.CompareTag ("Archer")) {				
								c.GetComponent<EnemyHealthController> ().reduceHealth (Variables.DamageType.LandAttack);				
						}
				}
				// Archers were already damaged by the sphere check, so an archer target takes no
				// extra damage here.
				if (target != null) {
						if (target.CompareTag ("Monster")) {
								target.GetComponent<EnemyHealthController> ().reduceHealth (Variables.DamageType.LandAttack);
						} else if (target.CompareTag ("Archer")) {
						}
				}
		}

		public void throwFireBreath ()
		{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FIREBREATHSOUND);
				fireBreath.Play ();
		}

		public void throwFireBreathOnLevelComplete ()
		{
				// Same as throwFireBreath, but only while Variables.isLevelComplete is set.
				if (Variables.isLevelComplete) {
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FIREBREATHSOUND);
						fireBreath.Play ();
				}
		}

		public void hitEffect ()
		{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FIREBALLHITSOUND);
				fireBallAfterEffect.Play ();
		}

		public void weaponHitEffect ()
		{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.WEAPONHITSOUND);
				// The sound is requested on every call, but the effect is not restarted while it
				// is still playing.
				if (!weaponAfterEffect.isPlaying) {	
						weaponAfterEffect.Play ();
				}
		}

		public void FireBall ()
		{
		}

		public void landAttack1 ()
		{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FIREBREATHSOUND);
				landAttack1Particle.Play ();
				this.GetComponent<DragonController> ().GroundAttack ();
		}

		public void landAttack2 ()
		{
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FIREBREATHSOUND);
				landAttack2Particle.Play ();
				this.GetComponent<DragonController> ().GroundAttack ();
		}

		public void landAttack3 ()
		{
				// Finds the tail node by name across the scene on each call; stopLandAttack3 turns
				// the same trail off again.
				GameObject.Find ("Bip001TailNub").GetComponent<TrailRenderer> ().enabled = true;
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.FIREBREATHSOUND);
				this.GetComponent<DragonController> ().GroundAttack ();
		}

		public void stopLandAttack3 ()
		{
				GameObject.Find ("Bip001TailNub").GetComponent<TrailRenderer> ().enabled = false;
		}

}
