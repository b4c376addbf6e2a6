// Stand-in for the Android billing plugin's Product (no store here): a product the store lists.
public class Product
{
	public string sku;

	public Product(string sku)
	{
		this.sku = sku;
	}
}
