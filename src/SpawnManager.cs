/*
 * Delays enemy respawns. saveEnemyTransform copies an enemy's name, position and rotation into a
 * first-in, first-out queue and schedules enemySpawnCheck ten seconds later, which takes one entry
 * off the queue and, for sharks, creates the shark prefab at the saved position and rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour 
{
	public GameObject shark;

	private Queue <EnemyBO> enemySpawnPool;

	private EnemyBO tempEnemyObject;

	private int enemySpawnInterval;
	private float enemySpawnTimeStamp;

	void Awake ()
	{
		enemySpawnPool = new Queue<EnemyBO>();

		tempEnemyObject = new EnemyBO ();

		enemySpawnTimeStamp = Time.time;
		enemySpawnInterval = 10;
	}

	void enemySpawnCheck()
	{
		if (enemySpawnPool.Count > 0)
		{
			spawnEnemy(enemySpawnPool.Dequeue());
		} 
	}

	public void saveEnemyTransform(EnemyBO enemy)
	{
		tempEnemyObject = new EnemyBO ();
		tempEnemyObject.enemyName = enemy.enemyName;
		tempEnemyObject.enemyPosition = enemy.enemyPosition;
		tempEnemyObject.enemyRotation = enemy.enemyRotation;

		enemySpawnPool.Enqueue(tempEnemyObject);
		// Each save schedules exactly one check, so every queued entry is handled once, in the
		// order it was saved.
		Invoke("enemySpawnCheck", enemySpawnInterval);
	}

	private void spawnEnemy(EnemyBO enemy)
	{
		// Only SHARK entries spawn; entries with any other name are taken off the queue and
		// dropped.
		if(enemy.enemyName.Equals(EnemyBO.Enemies.SHARK))
		{
			Instantiate(shark, enemy.enemyPosition, enemy.enemyRotation);
		}
	}
}
