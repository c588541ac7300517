// Stand-in for the device plug-in's AndroidInAppPurchaseManager: in-app billing that is never paid.
using System;

public class AndroidInAppPurchaseManager
{
	static AndroidInAppPurchaseManager client;

	public static event Action<GooglePurchaseTemplate> ActionProductPurchased;

	public static AndroidInAppPurchaseManager Client
	{
		get
		{
			if (client == null) client = new AndroidInAppPurchaseManager();
			return client;
		}
	}

	/// <summary>No payment is made here: nothing is delivered.</summary>
	public void Purchase(string sku)
	{
		Console.WriteLine("[Billing] Purchase " + sku + " unpaid");
	}

	/// <summary>Delivers a paid purchase. Only for a test's own call: nothing in the game or the start may call it.</summary>
	public void DeliverPurchase(string sku)
	{
		Console.WriteLine("[Billing] DeliverPurchase " + sku);
		if (ActionProductPurchased != null) ActionProductPurchased(new GooglePurchaseTemplate(sku));
	}
}
