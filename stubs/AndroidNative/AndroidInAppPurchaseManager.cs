// Stand-in for the Android native plug-in's Google Play billing manager. No payment can be made
// here: a purchase is always answered unpaid, and only a product already owned (see
// AndroidInventory.AddPurchase) can be consumed. As with the real service, answers arrive through
// the static events on a later frame, never inside the call that asked.
using System;
using System.Collections.Generic;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;

	// Google Play billing response codes.
	private const int RESPONSE_OK = 0;
	private const int RESPONSE_USER_CANCELED = 1;
	private const int RESPONSE_ITEM_NOT_OWNED = 8;

	private enum BillingEvent
	{
		ProductPurchased,
		ProductConsumed,
		BillingSetupFinished,
		RetrieveProducsFinished
	}

	/// <summary>
	/// The store's record of what the account owns: it outlives this object, which a scene load
	/// destroys.
	/// </summary>
	private static AndroidInventory s_Inventory;
	private List<string> m_Products = new List<string>();
	private List<KeyValuePair<BillingEvent, BillingResult>> m_Answers = new List<KeyValuePair<BillingEvent, BillingResult>>();

	public AndroidInventory inventory
	{
		get
		{
			if (s_Inventory == null)
			{
				s_Inventory = new AndroidInventory();
			}
			return s_Inventory;
		}
	}

	public void addProduct(string SKU)
	{
		m_Products.Add(SKU);
		Console.WriteLine("Billing: product added " + SKU);
	}

	public void LoadStore()
	{
		Console.WriteLine("Billing: connecting to the store");
		Answer(BillingEvent.BillingSetupFinished, new BillingResult(RESPONSE_OK, "Setup successful", null));
	}

	public void RetrieveProducDetails()
	{
		Console.WriteLine("Billing: retrieving details of " + m_Products.Count + " products");
		Answer(BillingEvent.RetrieveProducsFinished, new BillingResult(RESPONSE_OK, m_Products.Count + " products retrieved", null));
	}

	public void purchase(string SKU)
	{
		Console.WriteLine("Billing: purchase " + SKU);
		Answer(BillingEvent.ProductPurchased, new BillingResult(RESPONSE_USER_CANCELED, "Not paid: no payment can be made on this device", new GooglePurchaseTemplate(SKU)));
	}

	public void consume(string SKU)
	{
		Console.WriteLine("Billing: consume " + SKU);
		if (inventory.IsProductPurchased(SKU))
		{
			inventory.RemovePurchase(SKU);
			Answer(BillingEvent.ProductConsumed, new BillingResult(RESPONSE_OK, "Consumed", new GooglePurchaseTemplate(SKU)));
		}
		else
		{
			Answer(BillingEvent.ProductConsumed, new BillingResult(RESPONSE_ITEM_NOT_OWNED, "Item not owned", new GooglePurchaseTemplate(SKU)));
		}
	}

	private void Answer(BillingEvent billingEvent, BillingResult result)
	{
		m_Answers.Add(new KeyValuePair<BillingEvent, BillingResult>(billingEvent, result));
	}

	/// <summary>
	/// Raises the answers queued before this frame; answers queued while raising wait for the next.
	/// </summary>
	private void Update()
	{
		List<KeyValuePair<BillingEvent, BillingResult>> answers = m_Answers;
		m_Answers = new List<KeyValuePair<BillingEvent, BillingResult>>();
		foreach (KeyValuePair<BillingEvent, BillingResult> answer in answers)
		{
			Raise(answer.Key, answer.Value);
		}
	}

	private void Raise(BillingEvent billingEvent, BillingResult result)
	{
		string sku = result.purchase != null ? " " + result.purchase.SKU : string.Empty;
		Console.WriteLine("Billing: " + billingEvent + sku + ": " + (result.isSuccess ? "ok" : "failed")
			+ " (" + result.response + " " + result.message + ")");
		Action<BillingResult> handler = null;
		switch (billingEvent)
		{
		case BillingEvent.ProductPurchased:
			handler = ActionProductPurchased;
			break;
		case BillingEvent.ProductConsumed:
			handler = ActionProductConsumed;
			break;
		case BillingEvent.BillingSetupFinished:
			handler = ActionBillingSetupFinished;
			break;
		case BillingEvent.RetrieveProducsFinished:
			handler = ActionRetrieveProducsFinished;
			break;
		}
		if (handler != null)
		{
			handler(result);
		}
	}
}
