// Stand-in for the Android in-app billing plug-in (IABAndroid): a billing service, not rebuilt. Every
// purchase is answered unpaid, as a failed purchase of that id; only a test's own call to
// SetPaidForTests makes purchases succeed.
using System;
using UnityEngine;

public static class IABAndroid
{
	public static Action<string> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	private static string publicKey;
	private static bool paid;

	public static void init (string key)
	{
		publicKey = key;
		Debug.Log("IABAndroid init");
	}

	public static void startCheckBillingAvailableRequest ()
	{
		Debug.Log("IABAndroid billing " + (publicKey == null ? "not initialised" : "available"));
	}

	public static void testPurchaseProduct (string productId)
	{
		Debug.Log("IABAndroid purchase " + productId + (paid ? " paid" : " unpaid"));
		Action<string> result = paid ? purchaseSucceededEvent : purchaseFailedEvent;
		if (result != null)
		{
			result(productId);
		}
	}

	public static void SetPaidForTests (bool value)
	{
		paid = value;
	}
}
