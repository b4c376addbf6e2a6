/*
 * Connects the game to the Billing plugin and turns finished purchases into an on-screen bonus.
 * Awake registers this object as the static listener and starts Billing, and OnBillingSupported
 * then records support and asks for the product list. A Purchase call leads to OnPurchaseDone,
 * which consumes the bought item; OnPurchaseConsumed then maps its sku to an amount and shows
 * dialogBonus. GetBonus shows the same dialog without any billing step.
 */
using System.Collections.Generic;
using UnityEngine;

public class InAppPurchases : MonoBehaviour, BillingListener
{
	public DialogBonus dialogBonus;

		
	void Awake()
	{
		// Reuses a BillingEventListener already on the object, so this adds at most one.
		BillingEventListener eventListener = gameObject.GetComponent<BillingEventListener>();
		if (eventListener == null)
			eventListener = gameObject.AddComponent<BillingEventListener>();
		BillingEventListener.listener = this;
		// Init runs only while Billing.isSupported is false, and OnBillingSupported sets that
		// flag, so once support is confirmed any later Awake skips it.
		if (!Billing.isSupported)
			Billing.Init(Constants.ANDROID_API_KEY, false);
	}
	
	public void GetBonus(int count){
		dialogBonus.PrepareIAP(count, true);
		dialogBonus.Show();
		SoundManager.PlayBonus();
	}

	public void Purchase(string sku)
	{
		Log.e("Purchase sku="+sku);
		if (Billing.isSupported)
			Billing.PurchaseProduct (sku);
	}
	
	#region BillingListener implementation
	public void OnBillingSupported (bool isSupported)
	{
		Log.e("OnBillingSupported: isSupported="+isSupported);
		Billing.isSupported = isSupported;
		if (isSupported)
			Billing.RequestProductList (Constants.SKUS);
	}
	
	public void OnProductListReceived (bool status, List<Product> products)
	{
		string info = string.Empty;
		if (products != null)
			foreach (Product product in products) {
				if (product == null)
					info+="null ";
				else 
					info = info + product.sku+" ";
			}
		
		Log.e("OnProductListReceived : status=" + status + " list=" + info);
	}
	
	public void OnPurchasesRestored (bool status, List<Purchase> purchases)
	{
		Log.e("OnPurchasesRestored: status="+status);
	}
	
	public void OnPurchaseDone (bool status, Purchase purchase)
	{
		Log.e("OnPurchaseDone: status="+status+" sku="+((purchase!=null)?purchase.sku:"null"));
		if (status && purchase != null) 
			Billing.ConsumePurchase(purchase.sku);
	}
	
	public void OnPurchaseConsumed (bool status, Purchase purchase)
	{
		Log.e("OnPurchaseConsumed: status="+status+" sku="+((purchase!=null)?purchase.sku:"null"));
		if (status) {
			int value = 0;
			// The sku's position in Constants.SKUS sets the amount, so SKUS[2] gives 250000; an
			// unknown sku leaves value at 0 and no dialog appears.
			if (purchase.sku == Constants.SKUS[0])
				value = 10000;
			else if (purchase.sku == Constants.SKUS[1])
				value = 50000;
			else if (purchase.sku == Constants.SKUS[2])
				value = 250000;
			else if (purchase.sku == Constants.SKUS[3])
				value = 1000000;
			if (value > 0){
				dialogBonus.PrepareIAP(value, false);
				dialogBonus.Show();
				SoundManager.PlayBonus();
			}
		}
	}
	#endregion
}
