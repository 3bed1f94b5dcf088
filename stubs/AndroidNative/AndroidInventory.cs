// Stand-in for the Android native plug-in's inventory: the products this device owns.
using System.Collections.Generic;

public class AndroidInventory
{
	private HashSet<string> m_Purchases = new HashSet<string>();

	public bool IsProductPurchased(string SKU)
	{
		return m_Purchases.Contains(SKU);
	}

	/// <summary>
	/// Test hook: makes a product owned, as a paid purchase would. Nothing but a test calls it.
	/// </summary>
	public void AddPurchase(string SKU)
	{
		m_Purchases.Add(SKU);
	}

	/// <summary>Consuming a product gives it up.</summary>
	internal void RemovePurchase(string SKU)
	{
		m_Purchases.Remove(SKU);
	}
}
