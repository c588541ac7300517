// Stand-in for the device plug-in's GooglePurchaseTemplate: a delivered purchase.
public class GooglePurchaseTemplate
{
	readonly string sku;

	public GooglePurchaseTemplate(string sku)
	{
		this.sku = sku;
	}

	public string SKU { get { return sku; } }
}
