/*
 * Shows one of two messages: Awake hides the purchase message when Variables.isBtnRestoreSource is
 * set, and the unlocked message otherwise. OK removes the popup by tag.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class LevelThankyouListener : MonoBehaviour
{
    public Image successful_purchase_text;

    public Image successul_unlocked_text;

	void Awake()
	{
        if (Variables.isBtnRestoreSource)
        {
            successful_purchase_text.enabled = false;
        }
        else
        {
            successul_unlocked_text.enabled = false;
        }
    }

	public void OnOkBtnClick()
	{
        Destroy(GameObject.FindWithTag("LevelThankyou"));
    }
}
