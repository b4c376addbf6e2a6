// Stand-in for the Android billing plugin's Purchase (no store here): a purchase of one product.
public class Purchase
{
	public string sku;

	public Purchase(string sku)
	{
		this.sku = sku;
	}
}
