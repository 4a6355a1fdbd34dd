/*
 * Skip handler that ends the level preview: it starts the HUD's one-second level countdown,
 * requests an ad, then switches to gameplay.
 */
using UnityEngine;

public class PreviewCanvas : MonoBehaviour {

    PreviewingLevels previewData;

	// Use this for initialization
	void Start () {
        previewData = GameObject.FindWithTag("Manager").GetComponent<PreviewingLevels>();
	}
	public void SkipButton()
	{
		GameObject.FindGameObjectWithTag ("Hud").GetComponent<EventHandler> ().StartLevelTimer ();
		SingeltonBase<AdsManager>.Instance.RequestForMopubAd();
		previewData.SwitchToGamePlay ();
	} 

}
