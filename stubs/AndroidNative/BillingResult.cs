// Stand-in for the Android native plug-in's billing answer: a Google Play billing response code
// (0 = ok), its message and the purchase it is about.
public class BillingResult
{
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult(int response, string message, GooglePurchaseTemplate purchase)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public bool isSuccess
	{
		get { return response == 0; }
	}
}
