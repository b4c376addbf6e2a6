// Stand-in for the Android billing plugin's BillingListener (no store here): what the billing service
// answers to.
using System.Collections.Generic;

public interface BillingListener
{
	void OnBillingSupported(bool isSupported);
	void OnProductListReceived(bool status, List<Product> products);
	void OnPurchaseDone(bool status, Purchase purchase);
	void OnPurchaseConsumed(bool status, Purchase purchase);
}
