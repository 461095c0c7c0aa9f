// Stand-in for Prime31's Google in-app billing plugin (GoogleIAB, in the global namespace). There is
// no store here: every purchase answers unpaid, on a later frame, through OnPurchaseFailed. Only a
// test's own call to markNextPurchasePaid makes the next purchase answer through OnPurchaseSucceeded.
using System;
using UnityEngine;

public static class GoogleIAB
{
	public static Action<string> OnPurchaseSucceeded;
	public static Action<string> OnPurchaseFailed;
	static bool nextPurchasePaid;

	public static void markNextPurchasePaid() { nextPurchasePaid = true; }

	public static void init(string publicKey) { Debug.Log("Billing: connected to the store"); }

	public static void queryInventory(string[] skus) { Debug.Log("Billing: " + skus.Length + " products queried"); }

	public static void purchaseProduct(string sku)
	{
		bool paid = nextPurchasePaid;
		nextPurchasePaid = false;
		Debug.Log("Billing: purchase of " + sku + (paid ? " paid" : " refused, unpaid"));
		Engine.Later(() =>
		{
			if (paid && OnPurchaseSucceeded != null) OnPurchaseSucceeded(sku);
			if (!paid && OnPurchaseFailed != null) OnPurchaseFailed("unpaid");
		});
	}
}
