// Stand-in of the in-app billing plugin: the store answers every purchase unpaid, on the next frame as a
// store's answer comes later; only a test may replace Answer.
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo ("Tests")]

namespace InAppBilling
{
	public static class Store
	{
		internal static System.Func<string, bool> Answer = id => false;

		public static void Purchase (string productId, System.Action<string, bool> onResult)
		{
			Debug.Log ("Store.Purchase " + productId);
			bool paid = Answer (productId);
			GameObject answer = new GameObject ("StoreAnswer") { hideFlags = HideFlags.HideAndDontSave };
			answer.AddComponent<StoreAnswer> ().Deliver = () => onResult (productId, paid);
		}

		public static bool RestorePurchases () => false;
	}

	class StoreAnswer : MonoBehaviour
	{
		public System.Action Deliver;

		void Start ()
		{
			Deliver ();
			Destroy (gameObject);
		}
	}
}
