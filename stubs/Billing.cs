// Stand-in of the in-app billing plugin: the store answers every purchase unpaid; only a test may replace Answer.
using UnityEngine;

namespace InAppBilling
{
	public static class Store
	{
		public static System.Func<string, bool> Answer = id => false;

		public static void Purchase (string productId, System.Action<string, bool> onResult)
		{
			Debug.Log ("Store.Purchase " + productId);
			onResult (productId, Answer (productId));
		}

		public static bool RestorePurchases () => false;
	}
}
