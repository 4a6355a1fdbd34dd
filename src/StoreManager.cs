using UnityEngine;

/// <summary>
/// Keeps the answer of the last restore of purchases, which the in-app message shows.
/// </summary>
public class StoreManager : SingeltonBase<StoreManager>
{
	public bool hasPurchaseToRestore;
}
