/*
 * Runs the menu and HUD side of a running game, together with the other parts of this partial
 * class. Start loads saved progress, copies player settings into GameData, sizes layout values
 * from DrawingSettings, builds each screen and subscribes to swipe input. The Update methods scale
 * their motion by Time.deltaTime, so each call moves their animations forward by one frame. They
 * share state through fields that persist between calls (slide offsets, bounce flags, tutorial
 * timers and shown flags) and through the static GameData, PlayerData and AchievementData. The
 * Unload methods release textures for menus that are no longer needed.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public partial class MenuSys : MenuSysData {
    /// <summary>
    /// Selects the saved skin in the character select screen and refreshes the unlock-costume
    /// button for it.
    /// </summary>
    void ShowCurrentSkinInCharacterSelect() {
        Characters.Deactivate();
        m_CurrentSelectedSkin = PlayerData.SkinSelected;
        // The working index is one below the saved selection and wraps within 0..8, so a saved
        // value of 0 becomes -1 and then 8. The coroutine starts with both flags true, while the
        // arrow and tap handlers in UpdateDeathMenu pass false as the last flag.
        m_CurrentSelectedSkin--;

        if (m_CurrentSelectedSkin < 0) {
            m_CurrentSelectedSkin = 8;
        }

        if (m_CurrentSelectedSkin > 8) {
            m_CurrentSelectedSkin = 0;
        }

        StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, true, true));

        DecideUnlockCostumeButton();
    }

    /// <summary>
    /// Coroutine that waits until a run reaches both a time and a distance threshold, then sweeps
    /// an arrow from src to dst over about one second. Several of these may share one control, as
    /// UpdateHUD starts three per tutorial step.
    /// </summary>
    IEnumerator ShowTutorialArrow(GUITextureControl arrowControl, float distance, float timer, Vector2 src, Vector2 dst) {
        // Only x and y of this rect are ever set, so OnUpdate receives a zero-size rect that works
        // as a position.
        Rect drawRect = new Rect();
        var t = 0.0f;

        // Yielding a value pauses the coroutine for one frame; execution then resumes at the next
        // statement.
        if (!cancelArrows) {
            yield return false;
        }
        
        // Both conditions must be met before the arrow shows. For example, with distance 225 and
        // timer 0.1, the arrow waits until the run has passed 225 distance units and at least 0.1
        // of player time.
        while (GameData.PlayerTimer < timer || GameData.DistanceThisRun < distance) {
            if (cancelArrows) {
                yield return false;
            }

            yield return new WaitForEndOfFrame();
        }

        arrowControl.Active = true;
        arrowControl.Alpha = 1.0f;

        // t grows by the frame time, so the sweep lasts about one second unless cancelArrows is
        // set partway through.
        while (t < 1 && !cancelArrows) {
            t += Time.deltaTime;
            drawRect.x = Mathf.Lerp(src.x, dst.x, t);
            drawRect.y = Mathf.Lerp(src.y, dst.y, t);
            // The alpha follows half a sine wave. It is about 0 at t = 0, peaks near 1 at t = 0.5
            // and falls back to about 0.0016 at t = 1.
            arrowControl.Alpha = Mathf.Sin(t * 3.14f);
            arrowControl.OnUpdate(drawRect);
            yield return new WaitForEndOfFrame();
        }

        // Hides the arrow both when the sweep finishes and when it is cancelled.
        arrowControl.Active = false;
    }

    /// <summary>
    /// Draws an invisible-text button of base size 162x79 and reports whether it was clicked this
    /// GUI pass. It is centred horizontally by subtracting half the width, 81. Both width and
    /// height scale by WidthMultiplier, so the aspect ratio does not change; only the vertical
    /// position uses HeightMultiplier.
    /// </summary>
    bool SmallButtonPressed(float height, GUIStyle buttonStyle) {
        return GUI.Button(new Rect(Screen.width / 2 - 81 * DrawingSettings.WidthMultiplier, height * DrawingSettings.HeightMultiplier, 162 * DrawingSettings.WidthMultiplier,
            79 * DrawingSettings.WidthMultiplier), String.Empty, buttonStyle);
    }

    void purchaseProduct(String str) {
    }

    void purchaseFailed(String reason) {
        Debug.Log("purchaseFailedEvent: " + reason);
    }

    void purchaseCancelled(String reason) {
    }


    /// <summary>
    /// The order matters here. Screen dimensions must be detected before any rect below reads the
    /// Width or Height multipliers. Achievements must be loaded before UpdateAchievements walks
    /// their array.
    /// </summary>
    void Start() {
        IAPInit();

        DrawingSettings.DetectDimensions();

        GameData.LoadSavedData();

        AchievementData.LoadAchievements();
        UpdateAchievements();

        // Turns off Unity's GUILayout pass for this behaviour; every control in this file is
        // placed with explicit Rects.
        useGUILayout = false;

        // Using `as` leaves templeRunobject null if no csTempleRun exists in the scene.
        templeRunobject = FindObjectOfType(typeof(csTempleRun)) as csTempleRun;

        m_FadeTexture = DrawingSettings.FadeTexture;
        m_ScreenRect = new Rect(0, 0, Screen.width, Screen.height);
        // Places main-menu buttons 205 scaled pixels left of the screen centre.
        m_ButtonXPos = Screen.width / 2 - (205 * DrawingSettings.WidthMultiplier);
        m_ButtonWidth = ButtonTargetWidth * DrawingSettings.WidthMultiplier;
        m_ButtonHeight = ButtonTargetHeight * DrawingSettings.WidthMultiplier;
        // Copies the saved options into GameData. The music source volume is applied here, at
        // once, so music starts at the saved level.
        GameData.OptionSensitivity = PlayerData.Sensitivity;
        GameData.OptionMusicVolume = PlayerData.Music;
        GameData.OptionSoundVolume = PlayerData.Sound;
        m_MusicSource.volume = GameData.OptionMusicVolume;
        GameData.BestScore = (int)PlayerData.BestScore;

        ConstructLogoRect();
        ConstructMainMenuButtons();
        ConstructCoinCountTextures();
        ConstructGameOverScreen();
        ConstructHUD();
        ConstructTutorial();
        ConstructPauseScreen();
        SetupFonts();
        // Runs before the menu opens. It only has an effect if the store textures are already
        // constructed.
        UpdateSkins();
        OpenMenu();

        // From here on, swipes from the InputManager singleton go to OnSwipeReceived.
        InputManager.Instance.TouchSwipe += OnSwipeReceived;
    }

    /// <summary>
    /// Releases every achievement-screen texture held in GUIAchievements.
    /// </summary>
    void UnloadAchievements() {
        GUIAchievements.TextureAchievementOff.Unload();
        GUIAchievements.TextureAchievementOn.Unload();
        GUIAchievements.TextureBestScore.Unload();
        GUIAchievements.TextureCoins.Unload();
        GUIAchievements.TextureDivider.Unload();
        GUIAchievements.TextureFarthestDistance.Unload();
        GUIAchievements.TextureMostCoins.Unload();
        GUIAchievements.TextureMultiplier.Unload();
        GUIAchievements.TextureTitle.Unload();
        GUIAchievements.TextureTotalCoins.Unload();
        GUIAchievements.TextureTotalDistance.Unload();
    }

    /// <summary>
    /// Releases the options screen's slider and label textures.
    /// </summary>
    void UnloadOptions() {
        m_SliderTexture.Unload();
        m_SliderThumbTexture.Unload();
        OptionsHeaderTexture.Unload();
        OptionsSensitivityTexture.Unload();
        OptionsMusicTexture.Unload();
        OptionsSoundTexture.Unload();
        OptionsPlus.Unload();
        OptionsMinus.Unload();
    }

    /// <summary>
    /// Releases the store's shared button and status textures.
    /// </summary>
    void UnloadStore() {
        StoreTextures.UpgradeTextButtonTexture.Unload();
        StoreTextures.UpgradeMoneyIconTexture.Unload();
        StoreTextures.FullyUpgradedTexture.Unload();
        StoreTextures.BuyTextButtonTexture.Unload();
        StoreTextures.QuantityTexture.Unload();
        StoreTextures.StoreEquipTexture.Unload();
        StoreTextures.StoreEquippedTexture.Unload();
        StoreTextures.StoreGoToPackTexture.Unload();
    }

    /// <summary>
    /// Releases the logo and the achievement, options and store textures together.
    /// </summary>
    void UnloadUnneededMenuResources() {
        m_Logo.Unload();
        UnloadAchievements();
        UnloadOptions();
        UnloadStore();
    }

    /// <summary>
    /// Rebuilds the score multiplier as 1 plus the number of achievements whose progress has
    /// reached their goal. For example, three completed achievements give a multiplier of 4.
    /// </summary>
    public void UpdateAchievements() {
        GameData.ScoreMultiplier = 1;
        for (int i = 0; i < AchievementData.Achievements.Length; i++) {
            if (AchievementData.Achievements[i].Progress >= AchievementData.Achievements[i].Goal) {
                GameData.ScoreMultiplier++;
                // Icons and labels are refreshed only once the achievement GUI exists. The
                // multiplier is always recomputed, even when no icons are built yet.
                if (GUIAchievements.AchievementIcons != null)
                    GUIAchievements.AchievementIcons[i].DrawTex = GUIAchievements.TextureAchievementOn;
            }
            else if (GUIAchievements.AchievementIcons != null)
                GUIAchievements.AchievementIcons[i].DrawTex = GUIAchievements.TextureAchievementOff;
        }

        if (GUIAchievements.AchievementIcons != null) {
            GUIAchievements.LabelMultiplier.DrawText = GameData.ScoreMultiplier.ToString();
            GUIAchievements.LabelCoins.DrawText = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
            GUIAchievements.LabelBestScore.DrawText = AVUtility.NumberWithCommas(GameData.BestScore);
            GUIAchievements.LabelMostCoins.DrawText = AVUtility.NumberWithCommas(GameData.CoinsMostCollectedOnRun);
            GUIAchievements.LabelFarthestDistance.DrawText = AVUtility.NumberWithCommas(GameData.DistanceMostRun); 
            GUIAchievements.LabelTotalCoins.DrawText = AVUtility.NumberWithCommas(GameData.CoinsTotalCollected);
            GUIAchievements.LabelTotalDistance.DrawText = AVUtility.NumberWithCommas(GameData.DistanceTotalRun); 
        }
    }

    void UpdateButtonText()
    {}

    void UpdateCharacterSkin() {
        AttemptToEquipSkin(m_CurrentSelectedSkin);
    }

    /// <summary>
    /// Reloads the spendable balance from PlayerData before formatting it. UpdateCoins below
    /// formats the current GameData value without reloading it.
    /// </summary>
    protected void UpdateCoinCount() {
        GameData.CoinsToSpend = PlayerData.Coins;
        m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
    }

    public void UpdateCoins() {
        m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
        // Rebuilds the coin textures so they match the new string.
        ConstructCoinCountTextures();
    }

    /// <summary>
    /// Refreshes the game-over screen each frame. This covers the result labels, the store badge,
    /// the pulsing high-score star, skin-switch input, the back button and the corner link.
    /// </summary>
    void UpdateDeathMenu() {
        GUIGameover.LabelScoreText.DrawText = AVUtility.NumberWithCommas((int)GameData.ScoreThisRun);
        var runDistance = new StringBuilder();
        runDistance.Append(AVUtility.NumberWithCommas(GameData.DistanceThisRun));
        runDistance.Append("m");
        GUIGameover.LabelDistanceText.DrawText = runDistance.ToString();
        GUIGameover.LabelCoinsText.DrawText = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
        var multiplier = new StringBuilder();
        // The label shows the sum of both multipliers; for example, 4 and 2 read "6x".
        multiplier.Append((GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier).ToString());
        multiplier.Append("x");
        GUIGameover.LabelMultiplierText.DrawText = multiplier.ToString();

        // The badge count comes from m_UpgradesAvailable, which UpdateNumUpgradesAvailable sets.
        // The badge is hidden when that count is zero.
        if (m_UpgradesAvailable > 0) {
            GUIGameover.LabelStoreCount.DrawText = m_UpgradesAvailable.ToString();
            GUIGameover.LabelStoreCount.Active = true;
            GUIGameover.ControlStoreCount.Active = true;
        }
        else {
            GUIGameover.LabelStoreCount.Active = false;
            GUIGameover.ControlStoreCount.Active = false;
        }

        GUIGameover.ControlBackPanel.OnUpdate(m_ScreenRect, new Vector2(0.5f, 0.0f));
        GUIGameover.ButtonStore.OnUpdate(m_ScreenRect);

        // The star size offset moves between about -20 and 0 at 60 units per second. Each
        // direction takes about a third of a second, which makes the star pulse.
        if (highscoreBounceUp) {
            m_HighscoreSizeOffset += 60.0f * Time.deltaTime;

            if (m_HighscoreSizeOffset > 0.0f) {
                highscoreBounceUp = false;
            }
        }
        else {
            m_HighscoreSizeOffset -= 60.0f * Time.deltaTime;

            if (m_HighscoreSizeOffset < -20.0f) {
                highscoreBounceUp = true;
            }
        }

        // The star and its text share one centre point: 160 scaled pixels right of the screen
        // middle and 110 scaled pixels down.
        var position = new Vector2(Screen.width / 2 + (160 * DrawingSettings.HeightMultiplier), 110 * DrawingSettings.HeightMultiplier);
        // The star grows and shrinks with the bounce offset, while the text keeps its texture
        // size.
        var starSize = (GUIGameover.TextureHighScoreStar.width + m_HighscoreSizeOffset) * DrawingSettings.HeightMultiplier;
        var starSizeHeight = (GUIGameover.TextureHighScoreStar.height + m_HighscoreSizeOffset) * DrawingSettings.HeightMultiplier;
        var textSize = GUIGameover.TextureHighScoreText.width * DrawingSettings.HeightMultiplier;
        var textSizeHeight = GUIGameover.TextureHighScoreText.height * DrawingSettings.HeightMultiplier;
        GUIGameover.RectHighScoreStar = new Rect(position.x - starSize / 2.0f, position.y - starSizeHeight / 2.0f, starSize, starSizeHeight);
        GUIGameover.RectHighScoreText = new Rect(position.x - textSize / 2.0f, position.y - textSizeHeight / 2.0f, textSize, textSizeHeight);

        if (Input.GetKeyDown(KeyCode.LeftArrow)) {
            StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, false, false));
        }

        if (Input.GetKeyDown(KeyCode.RightArrow)) {
            StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, true, false));
        }

        // Input.mousePosition has its origin at the bottom left. A click in the band from 420 to
        // 580 scaled pixels above the bottom edge acts on skins: right of 440 moves forward, left
        // of 200 moves back, and between 290 and 380 tries to unlock.
        if (Input.GetMouseButtonDown(0)) {
            if (Input.mousePosition.y > (420 * DrawingSettings.HeightMultiplier) && Input.mousePosition.y < (580 * DrawingSettings.HeightMultiplier)) {
                if (Input.mousePosition.x > 440 * DrawingSettings.WidthMultiplier) {
                    StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, true, false));
                }

                if (Input.mousePosition.x < 200 * DrawingSettings.WidthMultiplier) {
                    StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, false, false));
                }

                if (Input.mousePosition.x > 290 * DrawingSettings.WidthMultiplier && Input.mousePosition.x < 380 * DrawingSettings.WidthMultiplier) {
                    OnUnlockCostumePressed();
                }
            }
        }

		// GetKey is true on every frame the key is held, so this branch can run on several frames
		// in a row. Before going home it hides the banner of a RevMob object, if one exists.
		if (Input.GetKey(KeyCode.Escape)) {
			if(GameObject.Find("RevMob")!=null) {
				GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();
				Debug.Log("Hide Ads in BackButton");
			}
			
            OnHomePressed();
        }

        // The link area is a strip 113 pixels wide at the right edge, with its height scaled. The
        // mouse y is flipped into GUI coordinates, whose origin is at the top left, before the hit
        // test.
        Rect LinkRect = new Rect(Screen.width - 113, Screen.height - 262f * DrawingSettings.HeightMultiplier, 113f, 262f * DrawingSettings.HeightMultiplier);

        if (LinkRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {
            // This method only ever sets the flag to true.
            GUIControl.IsMouseOverLink = true;

            if (Input.GetMouseButtonDown(0)) {
                AVUtility.OpenURL("website");
            }
        }
    }

    /// <summary>
    /// Refreshes the in-run HUD. This covers the score, boost availability, the coin and multiplier
    /// bars, sliding banners for the bash zone and distance milestones, pause keys and the
    /// distance-triggered tutorial.
    /// </summary>
    void UpdateHUD() {
        score = ((int)GameData.ScoreThisRun).ToString();

        // Boost availability is updated only during the first 30 distance units and while no boost
        // is active. After that, canBoost and canSuperBoost keep their last values.
        if (GameData.DistanceThisRun < 30 && !GameData.IsBoosting && !GameData.IsSuperBoosting) {
            if (GameData.BoostQuantity > 0) {
                canBoost = true;
            }
            else {
                canBoost = false;
            }

            if (GameData.SuperBoostQuantity > 0) {
                canSuperBoost = true;
            }
            else {
                canSuperBoost = false;
            }
        }

        HUDScoreRect = new Rect(0, 5 * DrawingSettings.HeightMultiplier, 320 * DrawingSettings.HeightMultiplier, 64 * DrawingSettings.HeightMultiplier);
        // The coin backing moves 18 pixels left for each character of the coin string, so longer
        // counts still fit.
        HUDCoinsTextureRect = new Rect(Screen.width - 80 * DrawingSettings.HeightMultiplier - GameData.CoinHUDString.Length * 18, 5 * DrawingSettings.HeightMultiplier,
            HUDTextures.HUDCoinBack.width * DrawingSettings.HeightMultiplier, HUDTextures.HUDCoinBack.height * DrawingSettings.HeightMultiplier);
        HUDCoinsRect = new Rect(Screen.width - 500 - 10 * DrawingSettings.HeightMultiplier, 5 * DrawingSettings.HeightMultiplier, 500,
            HUDTextures.HUDCoinBack.height * DrawingSettings.HeightMultiplier);
        // Each call moves the shown fill halfway towards the target. With a target of 1 from 0,
        // the fill reads 0.5, 0.75, then 0.875.
        HUDDisplayedMultiplier = (HUDDisplayedMultiplier + GameData.MultiplierHeight) / 2.0f;
        var multifillsize = 376 * HUDDisplayedMultiplier * DrawingSettings.HeightMultiplier;
        var multifillsizeWidth = 23 * DrawingSettings.HeightMultiplier;
        // The fill is 376 scaled pixels tall at full value. It is centred in the multiplier frame
        // and anchored 5 scaled pixels above the frame's bottom.
        HUDMultiplierFillRect = new Rect(HUDMultiplierRect.x + HUDMultiplierRect.width / 2 - multifillsizeWidth / 2, HUDMultiplierRect.height + HUDMultiplierRect.y -
            multifillsize - 5 * DrawingSettings.HeightMultiplier, multifillsizeWidth, multifillsize);
        GameData.MultiplierGlowTime -= Time.deltaTime;

        // In a ChavBash cell the counter shows ChavsHit minus one. The panel slides in at 700
        // pixels per second until its offset reaches 0. Anywhere else it slides out to -300 times
        // the width multiplier.
        if (GameData.PlayerCurrentCell.CellType == enCellType.ChavBash) {
            m_GUIChavsBashedTextControl.DrawText = (GameData.ChavsHit - 1).ToString();

            if (ChavBashRectOffset < 0.0f) {
                ChavBashRectOffset += 700.0f * Time.deltaTime;

                if (ChavBashRectOffset > 0) {
                    ChavBashRectOffset = 0;
                }
            }
        }
        else {
            if (ChavBashRectOffset > -300.0f * DrawingSettings.WidthMultiplier) {
                ChavBashRectOffset -= 700.0f * Time.deltaTime;

                if (ChavBashRectOffset < -300.0f * DrawingSettings.WidthMultiplier) {
                    ChavBashRectOffset = -300.0f * DrawingSettings.WidthMultiplier;
                }
            }
        }

        m_GUIChavsBashedControl.OnUpdate(new Rect(ChavBashRectOffset, 0.0f, 0.0f, 0.0f));

        // Fires when the distance is a nonzero multiple of 250. The sound plays only on the frame
        // the banner starts showing. The 2-second timer resets on every frame the distance stays
        // on that multiple.
        if (GameData.DistanceThisRun % 250 == 0 && GameData.DistanceThisRun > 0) {
            m_GUIDistanceTextControl.DrawText = AVUtility.NumberWithCommas(GameData.DistanceThisRun) + "m";

            if (!DistanceRectDisplaying) {
                AudioManager.PlayDistanceAchieved();
            }

            DistanceRectDisplaying = true;
            DistanceRectDisplayTimer = 2.0f;
        }

        // While shown, the banner slides in to offset 0 and counts down its timer. Once the timer
        // expires it slides out to -300 times the width multiplier.
        if (DistanceRectDisplaying) {
            if (DistanceRectDisplayOffset < 0.0f) {
                DistanceRectDisplayOffset += 700.0f * Time.deltaTime;

                if (DistanceRectDisplayOffset > 0.0f) {
                    DistanceRectDisplayOffset = 0.0f;
                }
            }

            DistanceRectDisplayTimer -= Time.deltaTime;

            if (DistanceRectDisplayTimer <= 0.0f) {
                DistanceRectDisplaying = false;
            }
        }
        else {
            if (DistanceRectDisplayOffset > -300.0f * DrawingSettings.WidthMultiplier) {
                DistanceRectDisplayOffset -= 700.0f * Time.deltaTime;

                if (DistanceRectDisplayOffset < -300.0f * DrawingSettings.WidthMultiplier) {
                    DistanceRectDisplayOffset = -300.0f * DrawingSettings.WidthMultiplier;
                }
            }
        }

        // Pause is called directly on every frame that Escape or P is held.
        if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.P)) {
            OnApplicationPause();
        }

        m_GUIDistanceControl.OnUpdate(new Rect(DistanceRectDisplayOffset, 0.0f, 0.0f, 0.0f));
        // The double-jump and resurrection groups shift 13 pixels left per character of their
        // strings, so wider counts stay on screen.
        m_GUIDoubleJumpsRemaining.OnUpdate(new Rect(GameData.DoubleJumpHUDString.Length * -13, 0.0f, Screen.width, Screen.height));
        m_GUIDoubleJumpsText.DrawText = GameData.DoubleJumpHUDString;
        m_GUIResurrectionsRemaining.OnUpdate(new Rect(GameData.ResurrectionHUDString.Length * -13, 0.0f, Screen.width, Screen.height));
        m_GUIResurrectionsText.DrawText = GameData.ResurrectionHUDString;

        GUITutorial.ControlChavBashTexture.OnUpdate(m_ScreenRect);

        // Once the display time runs out, the shared alpha fades at 1.25 per second, about 0.8
        // seconds from 1. When it reaches 0, every tutorial texture is hidden.
        if (m_TutorialDisplayTime <= 0) {
            GUITutorial.TutorialAlpha -= 1.25f * Time.deltaTime;

            if (GUITutorial.TutorialAlpha <= 0) {
                GUITutorial.ControlChavBashTexture.Active = false;
                GUITutorial.ControlJumpTexture.Active = false;
                GUITutorial.ControlSlideTexture.Active = false;
                GUITutorial.ControlCornerTexture.Active = false;
                GUITutorial.ControlTiltTexture.Active = false;
                GUITutorial.ControlMultiplierTexture.Active = false;
            }
        }
        else {
            m_TutorialDisplayTime -= Time.deltaTime;
        }

        // Each milestone follows the same pattern. Once its distance is passed, its texture copies
        // the shared alpha. The first time only, it shows the texture, restarts the 2.5-second
        // display time and resets the alpha to 1. Its shown flag stops it from firing again.
        if (GameData.IsInTutorial) {
            if (GameData.DistanceThisRun >= 50) {
                GUITutorial.ControlChavBashTexture.Alpha = GUITutorial.TutorialAlpha;

                if (!m_TutorialChavBashShown) {
                    GUITutorial.ControlChavBashTexture.Active = true;
                    m_TutorialDisplayTime = 2.5f;
                    m_TutorialChavBashShown = true;
                    GUITutorial.TutorialAlpha = 1.0f;
                }
            }

            if (GameData.DistanceThisRun >= 175) {
                GUITutorial.ControlJumpTexture.Alpha = GUITutorial.TutorialAlpha;

                if (!m_TutorialJumpShown) {
                    // Three arrows on one control are set to start 50 distance units apart. Each
                    // sweeps upward through 100 pixels either side of the screen centre.
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlUpArrow, 225, 0.1f, new Vector2(Screen.width / 2, Screen.height / 2 + 100), new Vector2(Screen.width / 2, Screen.height / 2 - 100)));
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlUpArrow, 275, 0.1f, new Vector2(Screen.width / 2, Screen.height / 2 + 100), new Vector2(Screen.width / 2, Screen.height / 2 - 100)));
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlUpArrow, 325, 0.1f, new Vector2(Screen.width / 2, Screen.height / 2 + 100), new Vector2(Screen.width / 2, Screen.height / 2 - 100)));
                    GUITutorial.ControlJumpTexture.Active = true;
                    m_TutorialDisplayTime = 2.5f;
                    m_TutorialJumpShown = true;
                    GUITutorial.TutorialAlpha = 1.0f;
                }
            }

            if (GameData.DistanceThisRun >= 350) {
                GUITutorial.ControlSlideTexture.Alpha = GUITutorial.TutorialAlpha;

                if (!m_TutorialSlideShown) {
                    // Three downward arrows are set to start at 400, 450 and 500 distance units.
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlDownArrow, 400, 0.1f, new Vector2(Screen.width / 2, Screen.height / 2 - 100), new Vector2(Screen.width / 2, Screen.height / 2 + 100)));
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlDownArrow, 450, 0.1f, new Vector2(Screen.width / 2, Screen.height / 2 - 100), new Vector2(Screen.width / 2, Screen.height / 2 + 100)));
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlDownArrow, 500, 0.1f, new Vector2(Screen.width / 2, Screen.height / 2 - 100), new Vector2(Screen.width / 2, Screen.height / 2 + 100)));
                    GUITutorial.ControlSlideTexture.Active = true;
                    m_TutorialDisplayTime = 2.5f;
                    m_TutorialSlideShown = true;
                    GUITutorial.TutorialAlpha = 1.0f;
                }
            }

            if (GameData.DistanceThisRun >= 525) {
                GUITutorial.ControlCornerTexture.Alpha = GUITutorial.TutorialAlpha;

                if (!m_TutorialCornersShown) {
                    // Left and right arrows alternate on separate controls, at 600, 650 and 700
                    // distance units.
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlLeftArrow, 600, 0.1f, new Vector2(Screen.width / 2 + 100, Screen.height / 2), new Vector2(Screen.width / 2 - 100, Screen.height / 2)));
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlRightArrow, 650, 0.1f, new Vector2(Screen.width / 2 - 100, Screen.height / 2), new Vector2(Screen.width / 2 + 100, Screen.height / 2)));
                    StartCoroutine(ShowTutorialArrow(GUITutorial.ControlLeftArrow, 700, 0.1f, new Vector2(Screen.width / 2 + 100, Screen.height / 2), new Vector2(Screen.width / 2 - 100, Screen.height / 2)));
                    GUITutorial.ControlCornerTexture.Active = true;
                    m_TutorialDisplayTime = 2.5f;
                    m_TutorialCornersShown = true;
                    GUITutorial.TutorialAlpha = 1.0f;
                }
            }

            if (GameData.DistanceThisRun >= 725) {
                GUITutorial.ControlTiltTexture.Alpha = GUITutorial.TutorialAlpha;

                if (!m_TutorialLeanShown) {
                    GUITutorial.ControlTiltTexture.Active = true;
                    m_TutorialDisplayTime = 2.5f;
                    m_TutorialLeanShown = true;
                    GUITutorial.TutorialAlpha = 1.0f;
                }
            }

            if (GameData.DistanceThisRun >= 1000) {
                GUITutorial.ControlMultiplierTexture.Alpha = GUITutorial.TutorialAlpha;

                if (!m_TutorialMultiplierShown) {
                    GUITutorial.ControlMultiplierTexture.Active = true;
                    m_TutorialDisplayTime = 2.5f;
                    m_TutorialMultiplierShown = true;
                    GUITutorial.TutorialAlpha = 1.0f;
                }
            }
        }
    }

    /// <summary>
    /// Counts how many of the six upgrades are still below level 5 and cost no more than the coins
    /// on hand. Each price array is indexed by the current level, so the level &lt; 5 check keeps
    /// the index within 0..4. For example, TimeSlow at level 2 counts when TimeSlowPrices[2] is at
    /// most CoinsToSpend.
    /// </summary>
    public void UpdateNumUpgradesAvailable() {
        m_UpgradesAvailable = 0;

        if (PlayerData.TimeSlow < 5 && GameData.CoinsToSpend >= PlayerData.TimeSlowPrices[PlayerData.TimeSlow]) {
            m_UpgradesAvailable++;
        }

        if (PlayerData.Sprint < 5 && GameData.CoinsToSpend >= PlayerData.SprintPrices[PlayerData.Sprint]) {
            m_UpgradesAvailable++;
        }

        if (PlayerData.Invincibility < 5 && GameData.CoinsToSpend >= PlayerData.InvincibilityPrices[PlayerData.Invincibility]) {
            m_UpgradesAvailable++;
        }

        if (PlayerData.CoinMultiplier < 5 && GameData.CoinsToSpend >= PlayerData.CoinMultiplierPrices[PlayerData.CoinMultiplier]) {
            m_UpgradesAvailable++;
        }

        if (PlayerData.Magnet < 5 && GameData.CoinsToSpend >= PlayerData.MagnetPrices[PlayerData.Magnet]) {
            m_UpgradesAvailable++;
        }

        if (PlayerData.TripleValue < 5 && GameData.CoinsToSpend >= PlayerData.TripleValuePrices[PlayerData.TripleValue]) {
            m_UpgradesAvailable++;
        }
    }

    /// <summary>
    /// While the primary button is held, all three sliders receive the pointer converted to GUI
    /// coordinates. Only the music slider is applied here: the music volume follows it live.
    /// </summary>
    void UpdateOptions() {
        if (Input.GetMouseButton(0)) {
            m_SensitivitySlider.UpdateSlider(new Vector2(Input.mousePosition.x, -Input.mousePosition.y + Screen.height));
            m_SoundSlider.UpdateSlider(new Vector2(Input.mousePosition.x, -Input.mousePosition.y + Screen.height));
            m_MusicSlider.UpdateSlider(new Vector2(Input.mousePosition.x, -Input.mousePosition.y + Screen.height));
        }

        if (m_MusicSource.volume != m_MusicSlider.sliderPos) {
            m_MusicSource.volume = m_MusicSlider.sliderPos;
        }

        MinusA.OnUpdate(m_ScreenRect);
        MinusB.OnUpdate(m_ScreenRect);
        MinusC.OnUpdate(m_ScreenRect);
        PlusA.OnUpdate(m_ScreenRect);
        PlusB.OnUpdate(m_ScreenRect);
        PlusC.OnUpdate(m_ScreenRect);
    }

    /// <summary>
    /// Bobs the scroll arrows between offsets 0 and 5 at 50 units per second, taking 0.1 seconds
    /// each way. The offset is clamped at each end before the direction flips.
    /// </summary>
    void UpdateScrollArrows() {
        if (arrowsUp) {
            m_ArrowOffset += 50.0f * Time.deltaTime;

            if (m_ArrowOffset > 5) {
                m_ArrowOffset = 5;
                arrowsUp = false;
            }
        }
        else {
            m_ArrowOffset -= 50.0f * Time.deltaTime;

            if (m_ArrowOffset < 0) {
                m_ArrowOffset = 0;
                arrowsUp = true;
            }
        }
    }

    /// <summary>
    /// Counts the unlocked skin packs among the nine unlock flags, but only once the store textures
    /// are constructed. It sets achievement 26 at one or more packs, 29 at two or more, and 30 at
    /// four or more. Progress is only ever raised to 1 here and never reset.
    /// </summary>
    void UpdateSkins() {
        if (StoreTextures.Constructed) {
            int PacksUnlocked = 0;

            if (PlayerData.SkinBUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinCUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinDUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinEUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinFUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinGUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinHUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinGirlUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PlayerData.SkinNinjaUnlocked > 0) {
                PacksUnlocked++;
            }

            if (PacksUnlocked > 0) {
                AchievementData.Achievements[26].Progress = 1;
            }

            if (PacksUnlocked > 1) {
                AchievementData.Achievements[29].Progress = 1;
            }

            if (PacksUnlocked > 3) {
                AchievementData.Achievements[30].Progress = 1;
            }
        }
    }
}
