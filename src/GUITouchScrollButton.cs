using System;
using UnityEngine;

/// <summary>
/// One row of the store list: icon, description, level bar or count, and price (or the fully
/// upgraded mark). The row's rect and button are handled by GUITouchScroll. Positions below are
/// in layout units from the row's top-left corner, scaled by DrawingSettings.HeightMultiplier.
/// </summary>
public class GUITouchScrollButton
{
	public enum TouchScrollButtonType
	{
		Upgrade,
		Quantity,
		PermanentAbility
	}

	/// <summary>
	/// Level bar textures, one per upgrade level 0 to 5.
	/// </summary>
	public static Texture2D[] LevelBars;
	public static SmartTexture2D UpgradeTextButton;
	public static SmartTexture2D UpgradeMoneyIcon;
	public static SmartTexture2D FullyUpgradedTexture;
	public static SmartTexture2D BuyTextButton;
	public static SmartTexture2D QuantityTexture;
	public static SmartTexture2D StoreEquipTexture;
	public static SmartTexture2D StoreEquippedTexture;
	public static SmartTexture2D StoreGoToPack;

	public string[] LevelDescriptions;
	/// <summary>
	/// Upgrade level, owned count for Quantity rows, or 1 when a permanent ability is owned.
	/// </summary>
	public int Level;
	public int MonetaryAmount;
	public Vector2 IconOffset;
	public TouchScrollButtonType type = TouchScrollButtonType.Upgrade;

	private string m_Description;
	private Texture2D m_Icon;

	/// <summary>
	/// Called by GUITouchScroll when the row is tapped.
	/// </summary>
	public Action Callback { get; private set; }

	public GUITouchScrollButton(Action callback, string description)
	{
		Callback = callback;
		m_Description = description;
	}

	public void SetIcon(Texture2D icon)
	{
		m_Icon = icon;
	}

	/// <summary>
	/// Draws the row's content over the row rect.
	/// </summary>
	public void OnDraw(Rect row, GUITouchScroll scroll)
	{
		GUI.DrawTexture(Part(row, 15f + IconOffset.x, 16f + IconOffset.y, 110f, 110f), m_Icon);

		string description = m_Description;
		if (type == TouchScrollButtonType.Upgrade && LevelDescriptions != null)
		{
			description = LevelDescriptions[Level];
		}
		GUI.Label(Part(row, 135f, 15f, 280f, 70f), description, scroll.DescriptionStyle);

		if (type == TouchScrollButtonType.Upgrade)
		{
			GUI.DrawTexture(Part(row, 135f, 92f, 200f, 30f), LevelBars[Level]);
		}
		else if (type == TouchScrollButtonType.Quantity)
		{
			GUI.DrawTexture(Part(row, 135f, 88f, 40f, 40f), QuantityTexture.Texture);
			GUI.Label(Part(row, 180f, 88f, 100f, 40f), Level.ToString(), scroll.CountStyle);
		}

		bool fullyUpgraded = (type == TouchScrollButtonType.Upgrade && Level >= 5) || (type == TouchScrollButtonType.PermanentAbility && Level >= 1);
		if (fullyUpgraded)
		{
			GUI.DrawTexture(Part(row, 425f, 41f, 130f, 60f), FullyUpgradedTexture.Texture);
		}
		else
		{
			GUI.DrawTexture(Part(row, 425f, 51f, 40f, 40f), UpgradeMoneyIcon.Texture);
			GUI.Label(Part(row, 470f, 51f, 95f, 40f), MonetaryAmount.NumberWithCommas(), scroll.PriceStyle);
		}
	}

	/// <summary>
	/// A rect inside the row, from layout units relative to the row's top-left corner.
	/// </summary>
	private static Rect Part(Rect row, float x, float y, float width, float height)
	{
		float s = DrawingSettings.HeightMultiplier;
		return new Rect(row.x + x * s, row.y + y * s, width * s, height * s);
	}
}
