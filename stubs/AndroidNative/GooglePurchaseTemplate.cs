// Stand-in for the Android native plug-in's purchase record: the product a billing answer is about.
public class GooglePurchaseTemplate
{
	public string SKU;

	public GooglePurchaseTemplate(string SKU)
	{
		this.SKU = SKU;
	}
}
