using System;
using UnityEngine;

/// <summary>
/// The store's textures. Constructed is set once the store's controls have been built.
/// </summary>
[Serializable]
public class GranRunStoreTextures
{
	public bool Constructed;

	public SmartTexture2D StoreTitleTexture;
	public SmartTexture2D UpgradeTextButtonTexture;
	public SmartTexture2D UpgradeMoneyIconTexture;
	public SmartTexture2D FullyUpgradedTexture;
	public SmartTexture2D BuyTextButtonTexture;
	public SmartTexture2D QuantityTexture;
	public SmartTexture2D StoreEquipTexture;
	public SmartTexture2D StoreEquippedTexture;
	public SmartTexture2D StoreGoToPackTexture;

	/// <summary>One level bar per upgrade level.</summary>
	public Texture2D[] UpgradeLevelTextures;
}
