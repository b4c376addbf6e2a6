// Stand-in for the Android billing plugin's Billing (a billing service; no store here). It answers
// unpaid, at once, through BillingEventListener: Init reports no billing support, a product list is
// refused, a purchase fails and nothing is consumed. Only a test's own calls (the Test* members below,
// never called by the game, its scenes or the Player) make it report support or a paid purchase.
using System.Collections.Generic;
using UnityEngine;

public class Billing
{
	public static bool isSupported;

	private static bool initialised;
	private static bool serviceSupported;
	private static List<string> paid = new List<string>();
	private static List<string> owned = new List<string>();

	public static void Init(string key, bool debug)
	{
		Debug.Log("Billing: Init");
		initialised = true;
		bool supported = serviceSupported;
		BillingEventListener.Deliver(l => l.OnBillingSupported(supported));
	}

	public static void RequestProductList(string[] skus)
	{
		Debug.Log("Billing: RequestProductList " + string.Join(" ", skus));
		List<Product> products = null;
		if (serviceSupported)
		{
			products = new List<Product>();
			foreach (string sku in skus)
				products.Add(new Product(sku));
		}
		BillingEventListener.Deliver(l => l.OnProductListReceived(products != null, products));
	}

	public static void PurchaseProduct(string sku)
	{
		Debug.Log("Billing: PurchaseProduct " + sku);
		bool done = serviceSupported && paid.Remove(sku);
		if (done)
			owned.Add(sku);
		else
			Debug.Log("Billing: purchase of " + sku + " not paid");
		BillingEventListener.Deliver(l => l.OnPurchaseDone(done, new Purchase(sku)));
	}

	public static void ConsumePurchase(string sku)
	{
		Debug.Log("Billing: ConsumePurchase " + sku);
		bool done = owned.Remove(sku);
		BillingEventListener.Deliver(l => l.OnPurchaseConsumed(done, new Purchase(sku)));
	}

	/// <summary>Test only: whether the service supports billing from now on (Init answers it); if the game
	/// has already called Init, the service tells the listener at once.</summary>
	public static void TestSetSupported(bool supported)
	{
		serviceSupported = supported;
		if (initialised)
			BillingEventListener.Deliver(l => l.OnBillingSupported(supported));
	}

	/// <summary>Test only: the user pays for sku: the next PurchaseProduct(sku) succeeds (while billing is
	/// supported) and that purchase can then be consumed once.</summary>
	public static void TestPurchase(string sku)
	{
		paid.Add(sku);
	}

	/// <summary>Test only: back to the unpaid service as at start: no support, nothing paid or owned,
	/// no Init seen, isSupported false.</summary>
	public static void TestReset()
	{
		isSupported = false;
		initialised = false;
		serviceSupported = false;
		paid.Clear();
		owned.Clear();
	}
}
