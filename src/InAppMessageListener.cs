/*
 * Hides one of two restore messages depending on the store's hasPurchaseToRestore and
 * Variables.isBtnRestoreSource, and destroys the popup when OK is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppMessageListener : MonoBehaviour {

	#region PUBLIC_VARIABLES
	
	public Text nothingToRestoreText;
	public Text somethingToRestoreText;

	#endregion

	void Awake () 
	{
		if(SingeltonBase<StoreManager>.Instance.hasPurchaseToRestore && !Variables.isBtnRestoreSource)
		{
			nothingToRestoreText.enabled= false;
		}
		if(!SingeltonBase<StoreManager>.Instance.hasPurchaseToRestore && Variables.isBtnRestoreSource)
		{
			somethingToRestoreText.enabled= false;
		}
	}
	
	public void onOkBtnClick()
	{
		Destroy(this.gameObject);
	}
}
