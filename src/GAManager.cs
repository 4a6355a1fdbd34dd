using UnityEngine;

/// <summary>
/// Analytics: each design event is recorded in the log (there is no analytics service here).
/// </summary>
public class GAManager : SingletonForScripts<GAManager>
{
	public void LogDesignEvent (string eventName)
	{
		Debug.Log ("GA design event: " + eventName);
	}
}
