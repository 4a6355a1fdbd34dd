/*
 * Two separate calls: one sets time scale back to 1, one clears Variables.isPaused.
 */
using UnityEngine;

public class PauseResume : MonoBehaviour
{
	public void UnFreeze ()
	{
		Time.timeScale = 1;
	}

	public void resumeGame ()
	{
		Variables.isPaused = false;
	}
}
