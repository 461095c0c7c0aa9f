using UnityEngine;

/// <summary>
/// Hands the billing results to the shop: BuySuccess with the pack (the SKU's last digit, less
/// one), or FakeInApp when the purchase fails.
/// </summary>
public class GoogleIAB_Listener : MonoBehaviour {

	public GameObject SENDSHOPOB;

	void Awake()
	{
		GoogleIAB.OnPurchaseSucceeded = mOnPurchaseSucceeded;
		GoogleIAB.OnPurchaseFailed = mOnPurchaseFailed;
	}

	private void mOnPurchaseSucceeded(string sku)
	{
		Debug.Log(":::::: mOnPurchaseSucceeded :::::: " + sku);
		SENDSHOPOB.SendMessage("BuySuccess", int.Parse(sku.Substring(sku.Length - 1)) - 1);
	}

	private void mOnPurchaseFailed(string error)
	{
		Debug.Log(":::::: mOnPurchaseFailed :::::: " + error);
		SENDSHOPOB.SendMessage("FakeInApp");
	}
}
