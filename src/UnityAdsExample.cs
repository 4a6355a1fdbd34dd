/*
 * Initializes the ad helper once, when this component starts.
 */
using UnityEngine;

public class UnityAdsExample : MonoBehaviour
{
	private void Start()
	{
		UnityAdsHelper.Initialize();
	}
}
