// Stand-in for the app store's billing service (not rebuilt): it refuses every purchase. Only a
// test's own call can make it pay; no command, setting or scene can.
using UnityEngine;

public static class BillingStore
{
	internal static bool paysForTests;

	public static bool Purchase(string productId)
	{
		Debug.Log("Billing: purchase of " + productId + (paysForTests ? " paid" : " refused"));
		return paysForTests;
	}
}
