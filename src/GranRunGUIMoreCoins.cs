using System;
using UnityEngine;

/// <summary>
/// The more-coins screen: its styles and texture from the inspector, and the buttons that MenuSys
/// builds the first time the screen opens.
/// </summary>
[Serializable]
public class GranRunGUIMoreCoins
{
	public GUIButtonControl ButtonCoinPurchaseA;
	public GUIButtonControl ButtonFacebookLike;
	public GUIButtonControl ButtonTwitterLike;
	public GUIButtonControl ButtonRestore;

	public GUIStyle StyleCoinAmountText;
	public GUIStyle StyleCoinAmountShadowText;
	public GUIStyle StyleCoinPriceText;

	public Texture2D TextureBuyIcon;
}
