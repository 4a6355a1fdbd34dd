/*
 * Switches PreviewingLevels to gameplay, without starting the level timer or requesting an ad.
 */
using UnityEngine;

public class SkipButton : MonoBehaviour {

	public void onBtnSkip()
    {
        GameObject.FindWithTag("Manager").GetComponent<PreviewingLevels>().SwitchToGamePlay();
    }
}
