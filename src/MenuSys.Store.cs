/*
 * Builds the store. It sizes the touch-scroll list and its arrows from the height multiplier and
 * screen size, hands the shared store textures to the button type, then creates one
 * GUITouchScrollButton per item and appends it to m_TouchScroll.m_Buttons in the order shown.
 * Upgradeable items get a six-entry description table and a price looked up by their current
 * PlayerData level, while consumables and permanent abilities get a single price and a button type
 * instead. Finally the list object is deactivated, the title rect is centered and
 * StoreTextures.Constructed is set.
 */
using UnityEngine;

public partial class MenuSys : MenuSysData
{
	void ConstructStore()
	{	
		
		// Row width 572 and height 142 are design sizes multiplied by HeightMultiplier, the same
		// factor used for every other measure in this method.
		m_TouchScroll.rowSize = new Vector2(572.0f * DrawingSettings.HeightMultiplier,
										 142.0f * DrawingSettings.HeightMultiplier);
		
		// Incase the resolution is too small
		if(m_TouchScroll.rowSize.x > Screen.width - 20)
			m_TouchScroll.rowSize = new Vector2(Screen.width - 20,
										 142.0f * DrawingSettings.HeightMultiplier);
		
		// The vertical margin of 165 and the negative row spacing of -5 are both scaled, so at
		// HeightMultiplier 2 they become 330 and -10.
		m_TouchScroll.windowMargin = new Vector2(0.0f, 
										   165.0f * DrawingSettings.HeightMultiplier);
		
		m_TouchScroll.rowSpacing = -5.0f * DrawingSettings.HeightMultiplier;
		
		// Arrow size comes from the UpArrow texture's pixel size times the multiplier. m_ArrowXPos
		// puts the arrow's right edge on the screen's right edge, and both arrows share that x.
		m_ArrowWidth = UpArrow.width * DrawingSettings.HeightMultiplier;
		m_ArrowHeight = UpArrow.height * DrawingSettings.HeightMultiplier;
		m_ArrowXPos = Screen.width - m_ArrowWidth;
		
		// The two arrows sit 80 scaled units above and below mid-screen. Screen.height / 2 is
		// integer division, so on a 721-pixel screen with multiplier 1 the y values are 280 and
		// 440.
		m_UpArrowYPos = Screen.height / 2 - (80.0f * DrawingSettings.HeightMultiplier);
		m_DownArrowYPos = Screen.height / 2 + (80.0f * DrawingSettings.HeightMultiplier);
		
		// These textures are assigned through the GUITouchScrollButton type rather than through an
		// instance, so every store button shares one set.
		GUITouchScrollButton.LevelBars = StoreTextures.UpgradeLevelTextures;
		GUITouchScrollButton.UpgradeTextButton = StoreTextures.UpgradeTextButtonTexture;
		GUITouchScrollButton.UpgradeMoneyIcon = StoreTextures.UpgradeMoneyIconTexture;
		GUITouchScrollButton.FullyUpgradedTexture = StoreTextures.FullyUpgradedTexture;
		GUITouchScrollButton.BuyTextButton = StoreTextures.BuyTextButtonTexture;
		GUITouchScrollButton.QuantityTexture = StoreTextures.QuantityTexture;
		GUITouchScrollButton.StoreEquipTexture = StoreTextures.StoreEquipTexture;
		GUITouchScrollButton.StoreEquippedTexture = StoreTextures.StoreEquippedTexture;
		GUITouchScrollButton.StoreGoToPack = StoreTextures.StoreGoToPackTexture;
		
		// Time Slow
		StoreButtonTimeSlow = new GUITouchScrollButton(OnBuyTimeSlow, "Unlock the Time Slow powerup.\nSlows time when picked up.");
		// Each upgradeable item takes a purchase callback and a text, then sets LevelDescriptions,
		// icon and Level, and is priced by indexing its price array with Level. The PlayerData
		// level must therefore be a valid index there or the indexer throws. Entry 0 is the unlock
		// text and entries 1 to 5 read TimeSlowLengths[1] to [5], so that array needs at least six
		// values.
		StoreButtonTimeSlow.LevelDescriptions = new string[]
		{
			"Unlock the Time Slow powerup.\nSlows time when picked up.",
			"Slows time when picked up.\nSlows time for "+((int)PlayerData.TimeSlowLengths[1]).ToString()+" seconds.",
			"Slows time when picked up.\nSlows time for "+((int)PlayerData.TimeSlowLengths[2]).ToString()+" seconds.",
			"Slows time when picked up.\nSlows time for "+((int)PlayerData.TimeSlowLengths[3]).ToString()+" seconds.",
			"Slows time when picked up.\nSlows time for "+((int)PlayerData.TimeSlowLengths[4]).ToString()+" seconds.",
			"Slows time when picked up.\nSlows time for "+((int)PlayerData.TimeSlowLengths[5]).ToString()+" seconds."
		};
		StoreButtonTimeSlow.SetIcon(StoreIconTextures.SlowTimeIcon);
		StoreButtonTimeSlow.Level = PlayerData.TimeSlow;
		StoreButtonTimeSlow.MonetaryAmount = PlayerData.TimeSlowPrices[StoreButtonTimeSlow.Level];
		m_TouchScroll.m_Buttons.Add(StoreButtonTimeSlow);
		
		// Sprint
		StoreButtonSprint = new GUITouchScrollButton(OnBuySprint, "Unlock the Sprint pickup.\nBe invincible and move quickly.");
		// Sprint distances at indices 1 to 5 are formatted through AVUtility.NumberWithCommas
		// rather than a plain ToString.
		StoreButtonSprint.LevelDescriptions = new string[]
		{
			"Unlock the Sprint pickup.\nBe invincible and move quickly.",
			"Sprint on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.SprintDistances[1])+" meters.",
			"Sprint on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.SprintDistances[2])+" meters.",
			"Sprint on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.SprintDistances[3])+" meters.",
			"Sprint on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.SprintDistances[4])+" meters.",
			"Sprint on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.SprintDistances[5])+" meters."
		};
		StoreButtonSprint.SetIcon(StoreIconTextures.SprintIcon);
		StoreButtonSprint.Level = PlayerData.Sprint;
		StoreButtonSprint.MonetaryAmount = PlayerData.SprintPrices[StoreButtonSprint.Level];
		// IconOffset shifts the icon from its default place. Sprint, Invincibility, Coin
		// Multiplier and Magnet set one, and the other items leave it unset.
		StoreButtonSprint.IconOffset = new Vector2(-15.0f, 0.0f);
		m_TouchScroll.m_Buttons.Add(StoreButtonSprint);

		// Invincibility
		StoreButtonInvincibility = new GUITouchScrollButton(OnBuyInvincibility, "Invincibility");
		// Unlike Time Slow and Sprint, the constructor here gets only the item name. The full
		// wording is held in these descriptions, as it is for Coin Multiplier, Magnet and Triple
		// Value.
		StoreButtonInvincibility.LevelDescriptions = new string[]
		{
			"Unlock the Invincibility pickup.\nBypass any obstacle while in use.",
			"Become invincible on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[1])+" meters.",
			"Become invincible on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[2])+" meters.",
			"Become invincible on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[3])+" meters.",
			"Become invincible on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[4])+" meters.",
			"Become invincible on pickup.\nLasts for "+AVUtility.NumberWithCommas(PlayerData.InvincibilityDistances[5])+" meters."
		};
		StoreButtonInvincibility.SetIcon(StoreIconTextures.InvincibleIcon);
		StoreButtonInvincibility.Level = PlayerData.Invincibility;
		StoreButtonInvincibility.MonetaryAmount = PlayerData.InvincibilityPrices[StoreButtonInvincibility.Level];
		StoreButtonInvincibility.IconOffset = new Vector2(0.0f, 7.0f);
		m_TouchScroll.m_Buttons.Add(StoreButtonInvincibility);
		
		// Coin Multiplier
		StoreButtonCoinMultiplier = new GUITouchScrollButton(OnBuyCoinMultiplier, "Coin Multiplier");
		// Amounts are shown as percentages: an amount of 1.5 becomes RoundToInt(150.0) = 150, so
		// the text reads "Multiplies by 150%".
		StoreButtonCoinMultiplier.LevelDescriptions = new string[]
		{
			"Unlock the Coin Multiplier pickup.\nMultiplies current coins when used.",
			"Multiply coins on pickup.\nMultiplies by "+(Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[1] * 100.0f)).ToString()+"%.",
			"Multiply coins on pickup.\nMultiplies by "+(Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[2] * 100.0f)).ToString()+"%.",
			"Multiply coins on pickup.\nMultiplies by "+(Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[3] * 100.0f)).ToString()+"%.",
			"Multiply coins on pickup.\nMultiplies by "+(Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[4] * 100.0f)).ToString()+"%.",
			"Multiply coins on pickup.\nMultiplies by "+(Mathf.RoundToInt(PlayerData.CoinMultiplierAmounts[5] * 100.0f)).ToString()+"%."
		};
		StoreButtonCoinMultiplier.SetIcon(StoreIconTextures.CoinMultiplierIcon);
		StoreButtonCoinMultiplier.Level = PlayerData.CoinMultiplier;
		StoreButtonCoinMultiplier.MonetaryAmount = PlayerData.CoinMultiplierPrices[StoreButtonCoinMultiplier.Level];
		StoreButtonCoinMultiplier.IconOffset = new Vector2(-5.0f, 7.0f);
		m_TouchScroll.m_Buttons.Add(StoreButtonCoinMultiplier);
		
		// Magnet
		StoreButtonMagnet = new GUITouchScrollButton(OnBuyMagnet, "Magnet");
		// Magnet lengths are truncated to whole seconds with an int cast, the same way as Time
		// Slow.
		StoreButtonMagnet.LevelDescriptions = new string[]
		{
			"Unlock the Magnet powerup.\nDraws coins towards you.",
			"Draws coins to you when picked up.\nActive for "+((int)PlayerData.MagnetLengths[1]).ToString()+" seconds.",
			"Draws coins to you when picked up.\nActive for "+((int)PlayerData.MagnetLengths[2]).ToString()+" seconds.",
			"Draws coins to you when picked up.\nActive for "+((int)PlayerData.MagnetLengths[3]).ToString()+" seconds.",
			"Draws coins to you when picked up.\nActive for "+((int)PlayerData.MagnetLengths[4]).ToString()+" seconds.",
			"Draws coins to you when picked up.\nActive for "+((int)PlayerData.MagnetLengths[5]).ToString()+" seconds."
		};
		StoreButtonMagnet.SetIcon(StoreIconTextures.MagnetIcon);
		StoreButtonMagnet.Level = PlayerData.Magnet;
		StoreButtonMagnet.MonetaryAmount = PlayerData.MagnetPrices[StoreButtonMagnet.Level];
		StoreButtonMagnet.IconOffset = new Vector2(0.0f, 7.0f);
		m_TouchScroll.m_Buttons.Add(StoreButtonMagnet);
		
		// Triple Value
		StoreButtonTripleValue = new GUITouchScrollButton(OnBuyTripleValue, "Triple Value");
		// These six descriptions are fixed text rather than values read from PlayerData, so the
		// distances and coin values they show are not taken from any PlayerData table.
		StoreButtonTripleValue.LevelDescriptions = new string[]
		{
			"Adds double value coins\nafter 2,000m.",
			"Adds double value coins\nafter 1,500m",
			"Adds triple value coins\nafter 2,000m",
			"Adds triple value coins\nafter 1,500m",
			"Adds triple value coins\nafter 1,000m",
			"Adds triple value coins\nafter 1,000m",
		};
		StoreButtonTripleValue.SetIcon(StoreIconTextures.TripleValueIcon);
		StoreButtonTripleValue.Level = PlayerData.TripleValue;
		StoreButtonTripleValue.MonetaryAmount = PlayerData.TripleValuePrices[StoreButtonTripleValue.Level];
		m_TouchScroll.m_Buttons.Add(StoreButtonTripleValue);
		
		// Double Jump
		StoreButtonDoubleJump = new GUITouchScrollButton(OnBuyDoubleJump, "Double Jump - Jump in\nmidair for an extra boost.");
		// Double Jump and the items after it get no LevelDescriptions. Each takes a single fixed
		// price, such as DoubleJumpPrice, whatever its Level.
		StoreButtonDoubleJump.SetIcon(StoreIconTextures.DoubleJumpIcon);
		StoreButtonDoubleJump.Level = PlayerData.DoubleJump;
		StoreButtonDoubleJump.MonetaryAmount = PlayerData.DoubleJumpPrice;
		// For the Quantity type, Level is filled from PlayerData.DoubleJump, but the price does
		// not depend on it.
		StoreButtonDoubleJump.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
		m_TouchScroll.m_Buttons.Add(StoreButtonDoubleJump);
		
		// Resurrection
		StoreButtonResurrection = new GUITouchScrollButton(OnBuyResurrection, "Resurrection - Lasts for 30 seconds.\nPress space to activate.");
		StoreButtonResurrection.SetIcon(StoreIconTextures.ResurrectionIcon);
		StoreButtonResurrection.Level = PlayerData.Resurrection;
		StoreButtonResurrection.MonetaryAmount = PlayerData.ResurrectionPrice;
		StoreButtonResurrection.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
		m_TouchScroll.m_Buttons.Add(StoreButtonResurrection);
		
		// Super Resurrection
		StoreButtonSuperResurrection = new GUITouchScrollButton(OnBuySuperResurrection, "Super Resurrection - Lasts until\nyou die. Activate at the start.");
		StoreButtonSuperResurrection.SetIcon(StoreIconTextures.OrangeResurrectionIcon);
		StoreButtonSuperResurrection.Level = PlayerData.SuperResurrection;
		StoreButtonSuperResurrection.MonetaryAmount = PlayerData.SuperResurrectionPrice;
		StoreButtonSuperResurrection.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
		m_TouchScroll.m_Buttons.Add(StoreButtonSuperResurrection);
		
		// Boost
		StoreButtonBoost = new GUITouchScrollButton(OnBuyBoost, "Boost ahead 1,000m.\nActivate at the start.");
		StoreButtonBoost.SetIcon(StoreIconTextures.BoostIcon);
		StoreButtonBoost.Level = PlayerData.Boost;
		StoreButtonBoost.MonetaryAmount = PlayerData.BoostPrice;
		StoreButtonBoost.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
		m_TouchScroll.m_Buttons.Add(StoreButtonBoost);
		
		// Super Boost
		StoreButtonSuperBoost = new GUITouchScrollButton(OnBuySuperBoost, "Super Boost ahead 2,500m.\nActivate at the start.");
		StoreButtonSuperBoost.SetIcon(StoreIconTextures.DoubleBoostIcon);
		StoreButtonSuperBoost.Level = PlayerData.SuperBoost;
		StoreButtonSuperBoost.MonetaryAmount = PlayerData.SuperBoostPrice;
		StoreButtonSuperBoost.type = GUITouchScrollButton.TouchScrollButtonType.Quantity;
		m_TouchScroll.m_Buttons.Add(StoreButtonSuperBoost);
		
		// Perma Double Jump
		StoreButtonPermaDoubleJump = new GUITouchScrollButton(OnBuyPermaDoubleJump, "Permanent Double Jump.\nGives you infinite\nDouble Jumps!");
		StoreButtonPermaDoubleJump.SetIcon(StoreIconTextures.PermaDoubleJump);
		StoreButtonPermaDoubleJump.Level = PlayerData.PermaDoubleJump;
		StoreButtonPermaDoubleJump.MonetaryAmount = PlayerData.PermaDoubleJumpPrice;
		// The three permanent items use the PermanentAbility type instead of Quantity, again with
		// one fixed price each.
		StoreButtonPermaDoubleJump.type = GUITouchScrollButton.TouchScrollButtonType.PermanentAbility;
		m_TouchScroll.m_Buttons.Add(StoreButtonPermaDoubleJump);
		
		// Perma Boost
		StoreButtonPermaBoost = new GUITouchScrollButton(OnBuyPermaBoost, "Permanent Boost.\nGives you infinite Boosts!");
		StoreButtonPermaBoost.SetIcon(StoreIconTextures.PermaBoost);
		StoreButtonPermaBoost.Level = PlayerData.PermaBoost;
		StoreButtonPermaBoost.MonetaryAmount = PlayerData.PermaBoostPrice;
		StoreButtonPermaBoost.type = GUITouchScrollButton.TouchScrollButtonType.PermanentAbility;
		m_TouchScroll.m_Buttons.Add(StoreButtonPermaBoost);
		
		// Perma Super Boost
		StoreButtonPermaSuperBoost = new GUITouchScrollButton(OnBuyPermaSuperBoost, "Permanent Super Boost.\nGives you infinite\nSuper Boosts!");
		StoreButtonPermaSuperBoost.SetIcon(StoreIconTextures.PermaSuperBoost);
		StoreButtonPermaSuperBoost.Level = PlayerData.PermaSuperBoost;
		StoreButtonPermaSuperBoost.MonetaryAmount = PlayerData.PermaSuperBoostPrice;
		StoreButtonPermaSuperBoost.type = GUITouchScrollButton.TouchScrollButtonType.PermanentAbility;
		m_TouchScroll.m_Buttons.Add(StoreButtonPermaSuperBoost);
		
		// The scroll list's GameObject is deactivated after all buttons are added, so the list is
		// not active straight after construction.
		m_TouchScroll.gameObject.active = false;
		
		float titleWidth = 192.0f * DrawingSettings.HeightMultiplier;
		float titleHeight = 73.0f * DrawingSettings.HeightMultiplier;
		// The store title is centered the same way as the options headings, with its top 10 scaled
		// units below the top of the screen.
		StoreTitleRect = new Rect(Screen.width / 2 - titleWidth / 2.0f, 10.0f * DrawingSettings.HeightMultiplier, titleWidth, titleHeight);
		
		// This flag is set as the last step, so it is true only if every line above ran. An
		// out-of-range level or description index earlier leaves it false.
		StoreTextures.Constructed = true;
	}
}
