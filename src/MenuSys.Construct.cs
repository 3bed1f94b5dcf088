/*
 * Builds the on-screen controls and pixel rectangles for the game-over screen, in-game HUD, logo,
 * main menu, coin store and options screen, and holds the button handlers those controls call.
 * Each construct method creates a tree of texture, label and button controls in which children are
 * added to a parent panel or button, so placing or hiding the parent carries its whole subtree.
 * Sizes are either passed as design-space rects with an AVScaleType or multiplied by
 * DrawingSettings.HeightMultiplier or WidthMultiplier into screen pixels. Several steps read saved
 * player state, such as the selected skin, like flags and the remove-ads preference, to set the
 * starting visibility or value of a control. The game-over handlers hide an ad banner, when one is
 * found, before handing off to the shared menu handlers.
 */
using UnityEngine;

public partial class MenuSys : MenuSysData {

	/// <summary>
	/// Builds the game-over tree under two roots: ControlBackPanel, which holds the score, stat
	/// rows, skin arrows, selection dots, unlock label and padlock, and ButtonStore, which carries
	/// run-again, share, unlock-costume, home and the store counter badge. Every control here uses
	/// height scaling except the unlock label. Reads PlayerData.SkinSelected, so player data must
	/// already be loaded before this runs.
	/// </summary>
	private void ConstructGameOverScreen()
	{
		AVScaleType scaleType = AVScaleType.Height;
		
		// The back panel starts inactive, and because its children hang off it, the whole panel
		// subtree stays hidden until something sets it active again.
		GUIGameover.ControlBackPanel = new GUITextureControl(GUIGameover.TexturePanel,new Rect(0f,-20f,596f,700f),scaleType);
		GUIGameover.ControlBackPanel.Active = false;
	
		GUIGameover.ControlScoreTitle = new GUITextureControl(GUIGameover.TextureScore,new Rect(214f,60f,169f,71f),scaleType);
		GUIGameover.ControlBackPanel.Children.Add(GUIGameover.ControlScoreTitle);
			
		// Each style gets a font by pixel size from the font manager: 70 here for the score, then
		// 41 for the stats, 30 for the unlock label and 48 for the store counter.
		GUIGameover.StyleScoreText.font = AVFontManager.Manager.GetFont(string.Empty,70);
		
		// "99,999" is only the starting text; the label's DrawText is what changes it. Its anchor
		// (0.5, 0) is set on a child of the score title, so the position is relative to that title
		// and not to the panel.
		GUIGameover.LabelScoreText = new GUILabelControl("99,999",new Rect(0f,80f,300f,200f),GUIGameover.StyleScoreText,scaleType);
		GUIGameover.LabelScoreText.Anchor = new Vector2(0.5f,0f);
		GUIGameover.ControlScoreTitle.Children.Add(GUIGameover.LabelScoreText);
	
		// The three caption textures share x 150 and step down the panel by 50 design pixels (220,
		// 270, 320), which lines them up with the value labels built below at the same y values.
		GUIGameover.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureDistance,new Rect(150f,220f,143f,38f),scaleType, new Vector2(0f,0f)));
		
		GUIGameover.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureCoins,new Rect(150f,270f,142f,48f),scaleType, new Vector2(0f,0f)));
		
		GUIGameover.ControlBackPanel.Children.Add(new GUITextureControl(GUIGameover.TextureMultiplier,new Rect(150f,320f,163f,48f),scaleType, new Vector2(0f,0f)));
		
		GUIGameover.StyleStatsText.font = AVFontManager.Manager.GetFont(string.Empty,41);
		
		// The label height is measured with CalcHeight on the sample "9,999m" at width 200, so it
		// follows the font size set just above; that font assignment has to come first.
		GUIGameover.LabelDistanceText = new GUILabelControl("9,999m",new Rect(-150f,220f,200f,GUIGameover.StyleStatsText.CalcHeight(new GUIContent("9,999m"),200f)),GUIGameover.StyleStatsText,scaleType);
		GUIGameover.LabelDistanceText.Anchor = new Vector2(1f,0f);
		GUIGameover.ControlBackPanel.Children.Add(GUIGameover.LabelDistanceText);
		
		// Measures its height from the same "9,999m" sample as the distance label, so all three
		// value rows get the same height whatever text they later show. OnUnlockCostume overwrites
		// this label with the coin balance.
		GUIGameover.LabelCoinsText = new GUILabelControl("5127",new Rect(-150f,270f,200f,GUIGameover.StyleStatsText.CalcHeight(new GUIContent("9,999m"),200f)),GUIGameover.StyleStatsText,scaleType);
		GUIGameover.LabelCoinsText.Anchor = new Vector2(1f,0f);
		GUIGameover.ControlBackPanel.Children.Add(GUIGameover.LabelCoinsText);
		
		GUIGameover.LabelMultiplierText = new GUILabelControl("11x",new Rect(-150f,320f,200f,GUIGameover.StyleStatsText.CalcHeight(new GUIContent("9,999m"),200f)),GUIGameover.StyleStatsText,scaleType);
		GUIGameover.LabelMultiplierText.Anchor = new Vector2(1f,0f);
		GUIGameover.ControlBackPanel.Children.Add(GUIGameover.LabelMultiplierText);
	
		// ButtonStore is anchored bottom-centre at y -90, and the run-again, unlock-costume, home
		// and counter controls are its children, so moving it moves that whole cluster.
		GUIGameover.ButtonStore = new GUIButtonControl(ButtonStyles.Store,string.Empty,new Rect(0f,-90f,370f,122f),OnStorePressed_GameOver,scaleType);
        GUIGameover.ButtonStore.Anchor = new Vector2(0.5f, 1f);
		// AddChild hands back the added control, and the "as" cast gives it its real button type;
		// if AddChild returned some other type the field would be null. Run-again and
		// unlock-costume share the same rect offset (0, -120) above the store button.
		GUIGameover.ControlRunAgainButton = GUIGameover.ButtonStore.AddChild(new GUIButtonControl(ButtonStyles.RunAgain,string.Empty,new Rect(0f,-120f,300f,122f),OnRunAgainPressed_GameOver,scaleType,new Vector2(0.5f,0f))) as GUIButtonControl;
        // The two share buttons are children of run-again, placed 300 design pixels to its left
        // and right, with anchors (1,0) and (0,0) mirroring each other.
        GUIGameover.ControlRunAgainButton.Children.Add(new GUIButtonControl(ButtonStyles.FBButton, string.Empty, new Rect(-300f, 10f, 110f, 110f), OnFBSharedPressed, scaleType, new Vector2(1f, 0f)));
        GUIGameover.ControlRunAgainButton.Children.Add(new GUIButtonControl(ButtonStyles.TwitterIcon, string.Empty, new Rect(300f, 10f, 110f, 110f), OnTwitterSharedPressed, scaleType, new Vector2(0f, 0f)));
		GUIGameover.ControlUnlockCostumeButton = GUIGameover.ButtonStore.AddChild(new GUIButtonControl(ButtonStyles.UnlockCostume,string.Empty,new Rect(0f,-120f,370f,122f),OnUnlockCostumePressed,scaleType,new Vector2(0.5f,0f))) as GUIButtonControl;
		GUIGameover.ButtonStore.Children.Add(new GUIButtonControl(ButtonStyles.Home,string.Empty,new Rect(-80f,0f,110f,111f),OnHomePressed_GameOver,scaleType,new Vector2(0f,0f)));
		
		GUIGameover.StyleDeathReasonText.font = AVFontManager.Manager.GetFont(string.Empty,30);
	    // Unlike the other game-over controls, this label is width-scaled and is sized from the
	    // current Screen.width when it is built; it starts with empty text and uses the
	    // death-reason style.
	    m_CharacterUnlockLabel = new GUILabelControl(string.Empty, new Rect(0f, 20f, Screen.width, 100f), GUIGameover.StyleDeathReasonText,AVScaleType.Width);
        m_CharacterUnlockLabel.Anchor = new Vector2(0.5f, 1f);
		GUIGameover.ControlBackPanel.AddChild(m_CharacterUnlockLabel);
		
		// The counter badge texture is added to ButtonStore, and the count label is added as the
		// badge's child with the same 68 by 68 rect, so the text lines up with the badge.
		GUIGameover.ControlStoreCount = new GUITextureControl(GUIGameover.TextureStoreCount,new Rect(10f,0f,68f,68f),scaleType, new Vector2(1f,0f));
		GUIGameover.ButtonStore.Children.Add(GUIGameover.ControlStoreCount);
		
		GUIGameover.StyleStoreCounterText.font = AVFontManager.Manager.GetFont(string.Empty,48);
		
		GUIGameover.LabelStoreCount = new GUILabelControl("0",new Rect(0f,0f,68f,68f),GUIGameover.StyleStoreCounterText,scaleType);
		GUIGameover.ControlStoreCount.Children.Add(GUIGameover.LabelStoreCount);
		
		// The left arrow is anchored at (0, 0.75) with x 50, and the right arrow at (1, 0.75) with
		// x -50, mirroring each other on the two sides of the panel.
		GUIGameover.ControlTexLeft = GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureLeftArrow,new Rect(50f,0f,30f,46f),scaleType, new Vector2(0f,0.75f))) as GUITextureControl;
        // The left arrow is hidden at the first skin index (0) and the right arrow at index 8,
        // matching the ends of the skin range the arrows step through.
        if (PlayerData.SkinSelected == 0)
        {
            GUIGameover.ControlTexLeft.Active = false;
        }
        GUIGameover.ControlTexRight = GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureRightArrow, new Rect(-50f, 0f, 30f, 46f), scaleType, new Vector2(1f, 0.75f))) as GUITextureControl;
        if (PlayerData.SkinSelected == 8)
        {
            GUIGameover.ControlTexRight.Active = false;
        }
        // Nine dots are placed at x = -4·20 to +4·20 (-80, -60, …, 80) around the bottom-centre
        // anchor, all at y -90. For example, index 2 sits at -20·2 = -40. Array index i matches
        // skin index i.
        int dShiftVal = 20;
		GUIGameover.SelectionDots = new GUITextureControl[]
		{
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(-dShiftVal*4,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(-dShiftVal*3,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(-dShiftVal*2,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(-dShiftVal,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(0,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(dShiftVal,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(dShiftVal*2,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(dShiftVal*3,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl,
			GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TextureCharacterDot,new Rect(dShiftVal*4,-90f,12f,10f),scaleType,new Vector2(0.5f,1f))) as GUITextureControl
		};
		// Swaps the texture of the dot for the current skin to the selected-dot texture.
		// SkinSelected must be between 0 and 8, or the array index throws.
		GUIGameover.SelectionDots[PlayerData.SkinSelected].DrawTexture = GUIGameover.TextureCharacterDotSelect;
		
		// The padlock is centred at anchor (0.5, 0.75), and the unlock button hangs off it, so
		// hiding the padlock also hides that button. That button calls OnUnlockCostume, while the
		// unlock-costume button under ButtonStore calls OnUnlockCostumePressed.
		GUIGameover.ControlPadlock = GUIGameover.ControlBackPanel.AddChild(new GUITextureControl(GUIGameover.TexturePadlock,new Rect(0f,0f,53f,77f),scaleType,new Vector2(0.5f,0.75f))) as GUITextureControl;	
		GUIGameover.ControlPad = GUIGameover.ControlPadlock.AddChild(new GUIButtonControl(ButtonStyles.UnlockCostume,string.Empty,new Rect(0,-2f,185f,80f),OnUnlockCostume,scaleType,new Vector2(0.5f,0f))) as GUIButtonControl;
	}

    /// <summary>
    /// Both share handlers open the same fixed address through Application.OpenURL; nothing is
    /// posted or recorded.
    /// </summary>
    private void OnFBSharedPressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oblera.spiderangryrun");
    }

    private void OnTwitterSharedPressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.oblera.spiderangryrun");
    }
	
	/// <summary>
	/// Each game-over wrapper looks up the ad object by name and hides its banner before handing
	/// off, so the banner is gone before the next screen is shown. When no such object exists, only
	/// the shared handler runs.
	/// </summary>
	private void OnRunAgainPressed_GameOver()
	{
		if(GameObject.Find("RevMob") != null)
		{
			GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
		}

		OnRunAgainPressed();
	}
	
	private void OnStorePressed_GameOver()
	{
		if(GameObject.Find("RevMob") != null)
		{
			GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
		}

		OnStorePressed();
	}
	
	private void OnHomePressed_GameOver()
	{
		if(GameObject.Find("RevMob") != null)
		{
			GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
		}

		OnHomePressed();
	}
    /// <summary>
    /// Looks up GamePlayer among the children of this object's parent and asks it to unlock
    /// m_CurrentSelectedSkin. If that fails, the not-enough-coins path runs. The button state and
    /// coin label are refreshed in both cases.
    /// </summary>
    private void OnUnlockCostume()
	{
        if (!gameObject.transform.parent.GetComponentInChildren<GamePlayer>().unlockChar(m_CurrentSelectedSkin))
        {
            NotEnoughCoins();
        }
		
		DecideUnlockCostumeButton();
		// Copies the saved coin balance into the spendable amount and shows it comma-formatted in
		// the coins row. If an unlock spent coins, this is where the game-over screen picks up the
		// new balance.
		GameData.CoinsToSpend = PlayerData.Coins;
		GUIGameover.LabelCoinsText.DrawText = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
	}
	
	/// <summary>
	/// Works out HUD rectangles in screen pixels, scaled by the height multiplier. The action
	/// buttons stack upward from the bottom-right pause button, one button height
	/// (ButtonTargetHeight × multiplier) per step.
	/// </summary>
	private void ConstructHUD()
	{
		// Example with HeightMultiplier 1 on a 1920×1080 screen: fXPos = 1920 − 140 − 10 = 1770.
		// With a button height of 100, fYPos = 1080 − 100 − 10 = 970, super boost sits at 870,
		// boost at 770 and super resurrection at 670.
		float fButtonWidth = 140f * DrawingSettings.HeightMultiplier;
		float fButtonHeight = ButtonTargetHeight * DrawingSettings.HeightMultiplier;
		float fXPos = Screen.width - fButtonWidth - (10f * DrawingSettings.HeightMultiplier);
		float fYPos = Screen.height - fButtonHeight - (10f * DrawingSettings.HeightMultiplier);
		
		HUDPauseButtonRect = new Rect(fXPos,fYPos,fButtonWidth,fButtonHeight);
		
        HUDTextures.RectSuperResurrection = new Rect(fXPos, fYPos - fButtonHeight * 3.0f, fButtonWidth, fButtonHeight);
		HUDTextures.RectBoost = new Rect(fXPos,fYPos - fButtonHeight*2.0f, fButtonWidth, fButtonHeight);
		HUDTextures.RectSuperBoost= new Rect(fXPos,fYPos - fButtonHeight, fButtonWidth, fButtonHeight);
		
		float fScoreHShiftVal = 10f * DrawingSettings.HeightMultiplier;
		float fScoreVShiftVal = 12f * DrawingSettings.HeightMultiplier;
		float fScoreXPos = fScoreHShiftVal;
		float fScoreYPos = fScoreVShiftVal;
		// The score rect takes its size from the score texture's own pixel size times the
		// multiplier, so changing that texture's dimensions resizes the rect.
		float fScoreWidth = HUDTextures.HUDScoreTexture.width * DrawingSettings.HeightMultiplier;
		float fScoreHeight = HUDTextures.HUDScoreTexture.height * DrawingSettings.HeightMultiplier;
		
		HUDScoreTextRect = new Rect(fScoreXPos,fScoreYPos,fScoreWidth,fScoreHeight);
		
		float fMultiplierTextWidth = 56f * DrawingSettings.HeightMultiplier;
		float fMultiplierTextHeight = 430f * DrawingSettings.HeightMultiplier;
		float fMultiplierXPos = 15f * DrawingSettings.HeightMultiplier;
		// Centres the 430-unit multiplier bar vertically and then pushes it 10 scaled pixels down.
		// Example at multiplier 1 and height 1080: 540 − 215 + 10 = 335.
		float fMultiplierYPos = ((Screen.height/2)-((fMultiplierTextHeight)/2f)) + (10f * DrawingSettings.HeightMultiplier);
		
		HUDMultiplierRect = new Rect(fMultiplierXPos,fMultiplierYPos,fMultiplierTextWidth,fMultiplierTextHeight);
		HUDMultiplierTextRect = new Rect(HUDMultiplierRect.x,HUDMultiplierRect.y, 50f * DrawingSettings.HeightMultiplier, 60f * DrawingSettings.HeightMultiplier);
		
		float w = 86f * DrawingSettings.HeightMultiplier;
		float h = 86f * DrawingSettings.HeightMultiplier;
		
		// The glow rect is 86 square and starts 15 scaled pixels up and to the left of the
		// multiplier bar's top-left corner.
		HUDMultiplierGlowRect = new Rect(HUDMultiplierRect.x - (15f * DrawingSettings.HeightMultiplier), HUDMultiplierRect.y - (15f * DrawingSettings.HeightMultiplier), w, h);
		
		float fScoreBashedRectWidth = 142f * DrawingSettings.HeightMultiplier;
		float fScoreBashedRectHeight = 30f * DrawingSettings.HeightMultiplier;
		float fScoreBashedXPos = 0f;
		float fScoreBashedYPos = (80f * DrawingSettings.HeightMultiplier);
		
		HUDChavsBashedRect = new Rect(fScoreBashedXPos,fScoreBashedYPos,fScoreBashedRectWidth,fScoreBashedRectHeight);
		
		// The counter text starts 5 scaled pixels to the right of the icon rect. Its −25 y shift
		// and +50 height are plain pixels, not multiplied.
		HUDChavsBashedTextRect = new Rect(HUDChavsBashedRect.x + HUDChavsBashedRect.width + (5f * DrawingSettings.HeightMultiplier),HUDChavsBashedRect.y-25f,HUDChavsBashedRect.width,HUDChavsBashedRect.height + 50f);

        // Builds the same counter as a control tree: the background, the icon as its child, and
        // the count label beside them in the coin text style. The distance panel reuses the same
        // background texture, 100 design pixels lower.
        m_GUIChavsBashedControl = new GUITextureControl(HUDTextures.stChavsBashedBack, new Rect(-15f, 55f, 266f, 132f), AVScaleType.Height);
        m_GUIChavsBashedControl.Children.Add(new GUITextureControl(HUDTextures.stChavsBashed, new Rect(50f, 51f, 142f, 30f), AVScaleType.Height));
        m_GUIChavsBashedTextControl = new GUILabelControl("0", new Rect(200f, 0f, 266f, 132f), this.StyleCoinsText, AVScaleType.Height);
        m_GUIChavsBashedControl.Children.Add(m_GUIChavsBashedTextControl);

        m_GUIDistanceControl = new GUITextureControl(HUDTextures.stChavsBashedBack, new Rect(-15f, 155f, 266f, 132f), AVScaleType.Height);
        m_GUIDistanceTextControl = new GUILabelControl("1000m", new Rect(0f, 0f, 266f, 132f), this.StyleDistanceText, AVScaleType.Height);
        m_GUIDistanceControl.Children.Add(m_GUIDistanceTextControl);

        // Double-jump and resurrection counters share anchor (1,0), size and label offset, and
        // differ only in y (70 versus 135) and background texture.
        m_GUIDoubleJumpsRemaining = new GUITextureControl(HUDTextures.stDoubleJumpBack, new Rect(113f, 70f, 200f, 64f), AVScaleType.Height);
        m_GUIDoubleJumpsRemaining.Anchor = new Vector2(1f, 0f);
        m_GUIDoubleJumpsText = new GUILabelControl("0", new Rect(68f, 0f, 200f, 64f), this.StyleCoinsText, AVScaleType.Height);
        m_GUIDoubleJumpsRemaining.Children.Add(m_GUIDoubleJumpsText);

        m_GUIResurrectionsRemaining = new GUITextureControl(HUDTextures.stResurrectionBack, new Rect(113f, 135f, 200f, 64f), AVScaleType.Height);
        m_GUIResurrectionsRemaining.Anchor = new Vector2(1f, 0f);
		m_GUIResurrectionsText = new GUILabelControl ("0", new Rect (68f, 0f, 200f, 64f), this.StyleCoinsText, AVScaleType.Height);
        m_GUIResurrectionsRemaining.Children.Add(m_GUIResurrectionsText);
		
		// Copies the panel textures into the GUITexture components and sets their pixel insets in
		// scaled pixels. The two panels are then switched off, so this code doesn't show them.
		HUDTextures.ScorePanelBack.texture = HUDTextures.s_TexScorePanelBack.Texture;
		HUDTextures.CoinPanelBack.texture = HUDTextures.s_TexCoinPanelBack.Texture;
		HUDTextures.ScorePanelBack.pixelInset = new Rect(0,-69f * DrawingSettings.HeightMultiplier,320f * DrawingSettings.HeightMultiplier,64f * DrawingSettings.HeightMultiplier);
		HUDTextures.CoinPanelBack.pixelInset = new Rect(-186f * DrawingSettings.HeightMultiplier,-69f * DrawingSettings.HeightMultiplier,186f * DrawingSettings.HeightMultiplier,64f * DrawingSettings.HeightMultiplier);
		HUDTextures.CoinPanelBack.gameObject.active = false;
		HUDTextures.ScorePanelBack.gameObject.active = false;
	}
	
	/// <summary>
	/// The logo is scaled by height first. If that makes it wider than the screen, it is scaled by
	/// width instead. Example: HeightMultiplier 2 gives 1230 wide; on a 1024-wide screen that is
	/// too wide, so WidthMultiplier is used. The logo is then centred horizontally, 10 scaled
	/// pixels from the top.
	/// </summary>
	private void ConstructLogoRect()
	{
		float fLogoWidth = 615f * DrawingSettings.HeightMultiplier;
		float fLogoHeight = 299f * DrawingSettings.HeightMultiplier;

		if (fLogoWidth > Screen.width)
		{
			fLogoWidth = 615f * DrawingSettings.WidthMultiplier;
			fLogoHeight = 299f * DrawingSettings.WidthMultiplier;
		}

		m_LogoRect = new Rect((Screen.width/2)-(fLogoWidth/2f),10f* DrawingSettings.HeightMultiplier,fLogoWidth,fLogoHeight);
	}

	private void ConstructMainMenuButtons()
	{
		AVScaleType scaleType = AVScaleType.Width;
		
		// These cached layout values are worked out in pixels from the height multiplier, and the
		// X position centres a button of that width on the screen. The buttons below take their
		// positions from their own width-scaled rects instead.
		m_MainMenuButtonGap              = 5f * DrawingSettings.HeightMultiplier;
		m_MainMenuButtonWidth            = ButtonTargetWidth * DrawingSettings.HeightMultiplier;
		m_MainMenuButtonHeight           = ButtonTargetHeight * DrawingSettings.HeightMultiplier;
		m_MainMenuButtonXPos             = (Screen.width/2)-(m_MainMenuButtonWidth/2f);
		m_MainMenuButtonStartHeight      = 300f * DrawingSettings.HeightMultiplier;
		
		// Play is anchored bottom-centre at y -135, and the store, achievements, social, customer,
		// remove-ads and settings buttons are its children, placed by offsets from it.
		m_GUIMainMenuPlayButton = new GUIButtonControl(ButtonStyles.Play,string.Empty,new Rect(0f,-135f,370f,122f),OnPlayPressed,scaleType);
		m_GUIMainMenuPlayButton.Anchor = new Vector2(0.5f,1f);
		m_GUIMainMenuStoreButton = m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.Store,string.Empty,new Rect(0f,115f,370f,122f),OnMenuStorePressed,scaleType)) as GUIButtonControl;
		m_GUIMainMenuAchievementsButton = m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.Achievements,string.Empty,new Rect(-250f,115f,140f,122f),OnAchievementsPressed,scaleType,new Vector2(0.5f,0f))) as GUIButtonControl;
		m_GUIMainMenuFBButton = m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.FBButton, string.Empty, new Rect(-250f, 0f, 140f, 122f), OnFBPressed, scaleType, new Vector2(0.5f, 0f))) as GUIButtonControl;
        m_Customer = m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.CustomerButton, string.Empty, new Rect(-230f, 15f, 160f, 90f), OnCustomerPressed, scaleType, new Vector2(0.5f, 0f))) as GUIButtonControl;
		m_GUIRemoveAdsButton = m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.RemoveAdsButton, string.Empty, new Rect(0f, -90f, 230f, 90f), OnRemoveAdsPress, scaleType, new Vector2(0.5f, 0f))) as GUIButtonControl;
        // Only sets the remove-ads button active when the stored flag is 0. For any other value,
        // the button keeps whatever Active state it was created with.
        if (PlayerPrefs.GetInt("Remove Ads Spider Angry Run", 0) == 0)
        {
            m_GUIRemoveAdsButton.Active = true;
        }
		m_GUIMainMenuSettingsButton = m_GUIMainMenuPlayButton.AddChild(new GUIButtonControl(ButtonStyles.Settings,string.Empty,new Rect(250f,115f,140f,122f),OnSettingsPressed,scaleType,new Vector2(0.5f,0f))) as GUIButtonControl;
				
		float fStatsTitleWidth  = 344f * DrawingSettings.HeightMultiplier;
		float fStatsTitleHeight = 72f  * DrawingSettings.HeightMultiplier;
		
		StatisticsTitleRect = new Rect((Screen.width/2)-(fStatsTitleWidth/2f),30f* DrawingSettings.HeightMultiplier,fStatsTitleWidth,fStatsTitleHeight);
		
		float fPauseTitleWidth  = 235f * DrawingSettings.HeightMultiplier;
		float fPauseTitleHeight = 72f  * DrawingSettings.HeightMultiplier;
		
		PauseTitleRect = new Rect((Screen.width/2)-(fPauseTitleWidth/2f),30f* DrawingSettings.HeightMultiplier,fPauseTitleWidth,fPauseTitleHeight);
		
		// The achievement icon and the standalone back, leaderboard, more-coins and more-games
		// buttons are created here but not added to any tree, so each one is placed on its own by
		// its anchor.
		AchievementControl = new GUITextureControl(AchievementIcon,new Rect(-10f,-150f,78f,75f),AVScaleType.Height,new Vector2(1f,1f));
		
		m_ControlBackButton = new GUIButtonControl(StyleBackButton,string.Empty,new Rect(15f,-15f,140f,122f),OnBackPressed,AVScaleType.Width,new Vector2(0f,1f));
		m_ControlLeaderboardMoreButton = new GUIButtonControl(StyleLeaderboardMoreButton,string.Empty,new Rect(15f,-15f,140f,122f),LeaderboardMorePressed, AVScaleType.Width, new Vector2(0.8f,1f));
		m_BuyMoreCoins = new GUIButtonControl(StyleMoreCoinsButton,string.Empty,new Rect(200f,-15f,230f,122f),OnMoreCoinsPressed,AVScaleType.Width,new Vector2(0f,1f));
		m_ButtonMoreGame = new GUIButtonControl(StyleMoreGameButton,string.Empty,new Rect(200f,-25f,100f,100f),ButtonMoreGame,AVScaleType.Width,new Vector2(0.5f,1f));

	}

    private void OnFBPressed()
    {
        Debug.Log("OnFBPressed");
    }
	
    /// <summary>
    /// Hides the main-menu social button once a login is reported, so it has to be called after
    /// ConstructMainMenuButtons has created that button.
    /// </summary>
    public void facebookLogged()
    {
        m_GUIMainMenuFBButton.Active = false;
    }

    private void ConstructMoreCoinsTextures()
    {
        GUIMoreCoins.StyleCoinAmountText.font = AVFontManager.Manager.GetFont(string.Empty, 60);

        GUIMoreCoins.StyleCoinAmountShadowText.font = AVFontManager.Manager.GetFont(string.Empty, 60);

        GUIMoreCoins.StyleCoinPriceText.font = AVFontManager.Manager.GetFont(string.Empty, 35);

        // The title rect is only worked out when a title texture is assigned; otherwise
        // MoreCoinsTitleRect keeps its earlier value.
        if (MoreCoinsTitleTexture != null)
        {
            float fMoreCoinTitleWidth = 369f * DrawingSettings.HeightMultiplier;
            float fMoreCoinTitleHeight = 73f * DrawingSettings.HeightMultiplier;

            MoreCoinsTitleRect = new Rect((Screen.width / 2) - (fMoreCoinTitleWidth / 2f), 11f * DrawingSettings.HeightMultiplier, fMoreCoinTitleWidth, fMoreCoinTitleHeight);
        }

        // The coin packs form a chain: each one is the child of the one before it, 105 design
        // pixels lower, so they stack down the screen. Widths grow from 338 to 494, and the last
        // pack is 240 tall. The variable letters don't follow the handlers: buttonD calls the E
        // handler and buttonE calls the D handler.
        float yPosition = 105f;
        GUIMoreCoins.ButtonCoinPurchaseA = new GUIButtonControl(ButtonStyles.MoreCoinsBronze, string.Empty, new Rect(0f, 150f, 338f, 111f), OnCoinAPurchasePressed, AVScaleType.Height, new Vector2(0.5f, 0f));
        GUIButtonControl buttonB = new GUIButtonControl(ButtonStyles.MoreCoinsSilver, string.Empty, new Rect(0f, yPosition, 390f, 111f), OnCoinBPurchasePressed, AVScaleType.Height, new Vector2(0.5f, 0f));
        GUIMoreCoins.ButtonCoinPurchaseA.Children.Add(buttonB);
        GUIButtonControl buttonC = new GUIButtonControl(ButtonStyles.MoreCoinsGold, string.Empty, new Rect(0f, yPosition, 442f, 111f), OnCoinCPurchasePressed, AVScaleType.Height, new Vector2(0.5f, 0f));
        buttonB.Children.Add(buttonC);
        GUIButtonControl buttonD = new GUIButtonControl(ButtonStyles.MoreCoinsGoldLarge, string.Empty, new Rect(0f, yPosition, 493f, 111f), OnCoinEPurchasePressed, AVScaleType.Height, new Vector2(0.5f, 0f));
        buttonC.Children.Add(buttonD);
        GUIButtonControl buttonE = new GUIButtonControl(ButtonStyles.MoreCoinsDiamond, string.Empty, new Rect(0f, yPosition, 494f, 240f), OnCoinDPurchasePressed, AVScaleType.Height, new Vector2(0.5f, 0f));
        buttonD.Children.Add(buttonE);

        // The like and restore buttons all use anchor (1,1) and step left in 170-pixel slots (-10,
        // -180, -350).
        GUIMoreCoins.ButtonFacebookLike = new GUIButtonControl(ButtonStyles.Facebook250Icon, string.Empty, new Rect(-10f, -15f, 170f, 122f), OnFacebookLikePressed, AVScaleType.Width, new Vector2(1f, 1f));
        GUIMoreCoins.ButtonTwitterLike = new GUIButtonControl(ButtonStyles.Twitter250Icon, string.Empty, new Rect(-180f, -15f, 170f, 122f), OnTwitterLikePressed, AVScaleType.Width, new Vector2(1f, 1f));
        GUIMoreCoins.ButtonRestore = new GUIButtonControl(ButtonStyles.Restore, string.Empty, new Rect(-350f, -15f, 140f, 122f), OnRestorePressed, AVScaleType.Width, new Vector2(1f, 1f));

        // Any nonzero liked flag hides that like button. The restore button is hidden only when
        // the remove-ads preference is exactly 1.
        if(PlayerData.FacebookLiked != 0)
        {
            GUIMoreCoins.ButtonFacebookLike.Active = false;
        }

        if (PlayerData.TwitterLiked != 0)
        {
            GUIMoreCoins.ButtonTwitterLike.Active = false;
        }

        if (PlayerPrefs.GetInt("Remove Ads Spider Angry Run", 0) == 1)
        {
              GUIMoreCoins.ButtonRestore.Active = false;
        }
    }
	
	private void ConstructOptions()
	{	
		// The option textures must be built before the sliders, because each slider is given the
		// slider and thumb textures.
		ConstructOptionsTextures();
		
		float fSlidersWidth = 387f * DrawingSettings.WidthMultiplier;

		// The slider's left edge is centred using the width scaled by WidthMultiplier, while the
		// rect itself gets the unscaled 387 by 35 size and fixed y values 300, 500 and 700.
		m_SensitivitySlider = new GUISlider(m_SliderTexture,m_SliderThumbTexture,new Rect((Screen.width/2)-(fSlidersWidth/2f),300f,387f,35f));
		m_SoundSlider = new GUISlider(m_SliderTexture,m_SliderThumbTexture,new Rect((Screen.width/2)-(fSlidersWidth/2f),500f,387f,35f));
		m_MusicSlider = new GUISlider(m_SliderTexture,m_SliderThumbTexture,new Rect((Screen.width/2)-(fSlidersWidth/2f),700f,387f,35f));
		
		UpdateButtonText();
		
		// The chained assignment copies each saved setting into the runtime option value and then
		// into the slider position, so all three start equal.
		m_SensitivitySlider.sliderPos = GameData.OptionSensitivity = PlayerData.Sensitivity;
		m_MusicSlider.sliderPos = GameData.OptionMusicVolume = PlayerData.Music;
		m_SoundSlider.sliderPos = GameData.OptionSoundVolume = PlayerData.Sound;
	}
}
