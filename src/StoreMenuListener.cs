/*
 * Purchases go through GameManager. The restore-source flag lets later code tell whether a restore
 * or a purchase started the request.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store: coin packages, restore of purchases, and close as the back key does.
/// </summary>
public class StoreMenuListener : MonoBehaviour
{
	public Text coinsText;

	void Start ()
	{
		UpdateCoinsGems ();
	}

	public void UpdateCoinsGems ()
	{
		coinsText.text = UserPrefs.totalCoins.ToString ();
	}

	public void OnBuyBtnClick (int package)
	{
		// Buttons number the packages from 1, so button 1 buys PACKAGE_1 and only 1 to 5 map to a
		// package.
		string[] packages = { Constants.PACKAGE_1, Constants.PACKAGE_2, Constants.PACKAGE_3, Constants.PACKAGE_4, Constants.PACKAGE_5 };
		Variables.isBtnRestoreSource = false;
		SingeltonBase<GameManager>.Instance.PurchasePackage (packages [package - 1]);
	}

	public void OnRestoreBtnClick ()
	{
		Variables.isBtnRestoreSource = true;
		SingeltonBase<StoreManager>.Instance.hasPurchaseToRestore = InAppBilling.Store.RestorePurchases ();
		Instantiate (Resources.Load ("uGUIMenus/InAppMessage"));
	}

	public void OnCloseBtnClick ()
	{
		SingeltonBase<MenuManager>.Instance.BackButtonHandling ();
	}
}
