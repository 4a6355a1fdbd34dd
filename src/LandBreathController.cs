/*
 * Damages objects struck by this object's particles. Monster, NormalHuman, WoodenBox and Archer
 * objects lose health as a land attack, except a wooden box on level 0, which takes fire-ball
 * damage. Any FireballAfterEffect on the target also plays its hit effect.
 */
using UnityEngine;
using System;

public class LandBreathController : MonoBehaviour
{
	bool isCollided=false;
	void OnParticleCollision(GameObject other)
	{
		if(other.gameObject.tag.Equals("Monster") || other.gameObject.tag.Equals("NormalHuman") || other.gameObject.tag.Equals("WoodenBox") || other.gameObject.tag.Equals("Archer"))
		{
			if(other.gameObject.tag.Equals("WoodenBox") && UserPrefs.currentLevel ==0)
			{
				other.GetComponent<EnemyHealthController>().reduceHealth(Variables.DamageType.FireBall);
			}else{
				other.GetComponent<EnemyHealthController>().reduceHealth(Variables.DamageType.LandAttack);
			}
			if(other.GetComponent<FireballAfterEffect>())
				other.GetComponent<FireballAfterEffect>().hitEffect();
		}
	}

}
