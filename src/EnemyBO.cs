/*
 * Holds an enemy's kind, position and rotation as plain data.
 */
using UnityEngine;

public class EnemyBO
{
	public enum Enemies { SHARK }

	public Enemies enemyName;
	public Vector3 enemyPosition;
	public Quaternion enemyRotation;
}
