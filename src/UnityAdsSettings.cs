/*
 * Holds the ad game ids and log, warning and test-mode switches as a ScriptableObject, so they can
 * live as an asset.
 */
using UnityEngine;

public class UnityAdsSettings : ScriptableObject
{
	public const string defaultIosGameId = "YOUR_IOS_GAME_ID";
	public const string defaultAndroidGameId = "YOUR_ANDROID_GAME_ID";
	
	public string iosGameId;
	public string androidGameId;
	
	public bool showInfoLogs;
	public bool showDebugLogs;
	public bool enableTestMode = true;
	public bool showWarningLogs = true;
	public bool showErrorLogs = true;

	/// <summary>
	/// Fills both game ids from the defaults, so a new instance has them until they are edited.
	/// </summary>
	public UnityAdsSettings()
	{
		iosGameId = defaultIosGameId;
		androidGameId = defaultAndroidGameId;
	}
}
