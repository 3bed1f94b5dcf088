/*
 * Draws and updates the menu screens and the in-run HUD, and handles their button presses. Update
 * runs once per frame and switches on GameData.GameState, updating the controls of the current
 * screen. The OnGUI methods here draw each screen. Button handlers move between screens through
 * the Open methods, which set GameState, load data from PlayerData into GameData and start entry
 * animations. A run begins with OnPlayPressed or OnRunAgainPressed, pauses and resumes through a
 * three-second countdown, and returns to the menus through the home, quit or store paths.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;


public partial class MenuSys : MenuSysData
{
	/// <summary>
	/// Draws the in-run HUD. The pause button is hidden during camera cutscenes. Power-up buttons
	/// are offered only for the first 50 units of distance. The remaining labels and counters are
	/// drawn after those buttons.
	/// </summary>
	void OnGUIPlaying() {
		
		// Pausing sets timeScale to 0, which freezes the run. The pause labels are filled once
		// here, not on every frame.
		if (!GameData.IsCameraInCutscene && (GUI.Button(HUDPauseButtonRect, string.Empty, StylePauseButton)))
		{  
			if (GameObject.Find ("RevMob") != null) {
				GameObject.Find ("RevMob").GetComponent <RevMobAds> ().AppLovinFullScreen ();
			}
			Debug.Log ("Onpause");
			GameData.GameState = GameState.Pause;
			Time.timeScale = 0f;
			GUIPause.LabelScoreText.DrawText = AVUtility.NumberWithCommas ((int)(GameData.ScoreThisRun));
			GUIPause.LabelDistanceText.DrawText = AVUtility.NumberWithCommas (GameData.DistanceThisRun);
			GUIPause.LabelCoinsText.DrawText = AVUtility.NumberWithCommas (GameData.CoinsCollectedOnRun);
			GUIPause.LabelMultiplierText.DrawText = (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier).ToString ();
		}
		// Every power-up button below is hidden once DistanceThisRun reaches 50.
		if (GameData.DistanceThisRun < 50) {
			// Offered only when neither resurrection is active and stock remains. After
			// activation, the store button level is refreshed from PlayerData.SuperResurrection.
			if (!GameData.IsSuperResurrectionActive && !GameData.IsResurrectionActive && GameData.SuperResurrectionQuantity > 0) {
				if (GUI.Button (HUDTextures.RectSuperResurrection, string.Empty, HUDTextures.ButtonSuperResurrection)) {
					GamePlayer player = FindObjectOfType (typeof(GamePlayer)) as GamePlayer;
					if (player != null) {
						player.ActivateSuperResurrection (); 
						if (StoreButtonSuperResurrection != null) {
							StoreButtonSuperResurrection.Level = PlayerData.SuperResurrection;
						}
					}
				}
			}

			// Boost and super boost share this guard. Pressing either sets its flag, which hides
			// both buttons on the next GUI pass.
			if (!GameData.IsBoosting && !GameData.IsSuperBoosting) {
				// PermaBoost == 1 keeps the button available and skips the stock decrement.
				// Otherwise a stock of 1 drops to 0, is copied to PlayerData.Boost, and the button
				// no longer shows.
				if (GameData.BoostQuantity > 0 || PlayerData.PermaBoost == 1) {
					if (GUI.Button (HUDTextures.RectBoost, string.Empty, HUDTextures.ButtonBoost)) {
						if (PlayerData.PermaBoost == 0) {
							GameData.BoostQuantity--; 
							PlayerData.Boost = GameData.BoostQuantity;
							if (StoreButtonBoost != null) {
								StoreButtonBoost.Level = GameData.BoostQuantity; 
							}
						}
						GameData.IsBoosting = true;
						GamePlayer player = FindObjectOfType (typeof(GamePlayer)) as GamePlayer;
						if (player != null) {
							player.SetPlayerAsPowered (); 
						}
						//clear the powerup mesh
						foreach (stCell c in templeRunobject.m_cells) {
							if (c.PowerUp != null) {
								PoolingManager.Recycle (c.PowerUp.mesh);
								c.PowerUp = null;
							}
						}
					}
				}
			}

			if (!GameData.IsBoosting && !GameData.IsSuperBoosting) {
				// Same flow as boost, but it uses the super boost stock, the PermaSuperBoost flag
				// and IsSuperBoosting.
				if (GameData.SuperBoostQuantity > 0 || PlayerData.PermaSuperBoost == 1) {
					if (GUI.Button (HUDTextures.RectSuperBoost, string.Empty, HUDTextures.ButtonSuperBoost)) {
						if (PlayerData.PermaSuperBoost == 0) {
							GameData.SuperBoostQuantity--; 
							PlayerData.SuperBoost = GameData.SuperBoostQuantity;
							if (StoreButtonSuperBoost != null) {
								StoreButtonSuperBoost.Level = GameData.SuperBoostQuantity; 
							}
						}
						Debug.Log ("SuperBoost" + PlayerData.PermaSuperBoost);
						GameData.IsSuperBoosting = true;
						GamePlayer player = FindObjectOfType (typeof(GamePlayer)) as GamePlayer;
						if (player != null) {
							player.SetPlayerAsPowered (); 
						}
						foreach (stCell c in templeRunobject.m_cells) {
							if (c.PowerUp != null) {
								PoolingManager.Recycle (c.PowerUp.mesh);
								c.PowerUp = null;
							}
						}
					}
				}
			}
		}

		GUI.Label (HUDScoreRect, score, StyleScoreRect);
		GUI.Label(HUDCoinsRect, GameData.CoinHUDString, StyleGameText);
		GUI.DrawTexture(HUDMultiplierFillRect, HUDTextures.HUDMultiplierFill);
		GUI.DrawTexture(HUDMultiplierRect, HUDTextures.HUDMultiplierTexture);
		// Sets the skin for the GUI calls that follow in this pass.
		GUI.skin = SkinOptions; 
		// The shown multiplier is the sum of the two multipliers. For example, 3 and 2 give "5x".
		GUI.Label (HUDMultiplierTextRect, (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier).ToString ()+"x", StyleGameOverUpgradesAvailable);
		if (GameData.MultiplierGlowTime > 0)
			GUI.DrawTexture(HUDMultiplierGlowRect, HUDTextures.HUDMultiplierGlow);
		
		// Each of these two panels is drawn only while its offset is above -150.
		if (ChavBashRectOffset > -150)
			m_GUIChavsBashedControl.OnDraw(m_ScreenRect);
		
		if (DistanceRectDisplayOffset > -150)
			m_GUIDistanceControl.OnDraw(m_ScreenRect);
		
		if (GameData.DoubleJumpQuantity > 0){
			Debug.Log("Quant" + GameData.DoubleJumpQuantity);
			m_GUIDoubleJumpsRemaining.OnDraw(m_ScreenRect);
		}
		// The resurrection counter shows only when stock remains, the cooldown has run out and no
		// resurrection is active.
		if (GameData.ResurrectionQuantity > 0 && GameData.ResurrectionCooldownLeft <= 0 && !GameData.IsResurrectionActive && !GameData.IsSuperResurrectionActive)
			m_GUIResurrectionsRemaining.OnDraw(m_ScreenRect);
		
		if (GameData.IsInTutorial)
		{
			GUITutorial.ControlChavBashTexture.OnDraw(m_ScreenRect);
			GUITutorial.ControlUpArrow.OnDraw(m_ScreenRect);
			GUITutorial.ControlDownArrow.OnDraw(m_ScreenRect);
			GUITutorial.ControlLeftArrow.OnDraw(m_ScreenRect);
			GUITutorial.ControlRightArrow.OnDraw(m_ScreenRect);
		}
		
		// The countdown label exists only after the first resume. PlayCountdownTimer creates it.
		if (m_CountdownTimerControl != null)
			m_CountdownTimerControl.OnDraw(m_ScreenRect);
	}
	
	/// <summary>
	/// Draws the achievements list over a fade texture. A scroll arrow is shown only in a direction
	/// where the list can still move.
	/// </summary>
	private void OnGUIStatistics()
	{
		GUI.DrawTexture(m_ScreenRect, m_FadeTexture);
		GUIAchievements.RectAchievements.OnDraw(m_ScreenRect);
		GUIAchievements.TextureControlTitle.OnDraw(m_ScreenRect);
		m_ControlBackButton.OnDraw(m_ScreenRect);
		m_ControlLeaderboardMoreButton.OnDraw(m_ScreenRect);
		if (!GUIAchievements.RectAchievements.IsScrollAtTop())
			GUI.DrawTexture(new Rect(m_ArrowXPos, m_UpArrowYPos + m_ArrowOffset, m_ArrowWidth, m_ArrowHeight), UpArrow);
		if (!GUIAchievements.RectAchievements.IsScrollAtBottom())
			GUI.DrawTexture(new Rect(m_ArrowXPos, m_DownArrowYPos + m_ArrowOffset, m_ArrowWidth, m_ArrowHeight), DownArrow);
	}
	
	/// <summary>
	/// Draws the store overlay. The arrows follow the touch scroller rather than the achievements
	/// list.
	/// </summary>
	private void OnGUIStore()
	{
		GUI.DrawTexture(m_ScreenRect, m_FadeTexture);
		
		GUI.DrawTexture(StoreTitleRect, StoreTextures.StoreTitleTexture.Texture);
		
		DrawCoins();
		m_BuyMoreCoins.OnDraw(m_ScreenRect);
		m_ButtonMoreGame.OnDraw(m_ScreenRect);
		m_ControlBackButton.OnDraw(m_ScreenRect);
		
		if (m_TouchScroll.CanShowUpArrow())
		{
			GUI.DrawTexture(new Rect(m_ArrowXPos, m_UpArrowYPos + m_ArrowOffset, m_ArrowWidth, m_ArrowHeight), UpArrow);
		}
		
		if (m_TouchScroll.CanShowDownArrow())
		{
			GUI.DrawTexture(new Rect(m_ArrowXPos, m_DownArrowYPos + m_ArrowOffset, m_ArrowWidth, m_ArrowHeight), DownArrow);
		}
	}
	
	/// <summary>
	/// Ends the run before opening the main menu. It also hides the character select and its
	/// backdrop and turns the lens flare back on, which reverses what OpenDeathMenu turns off.
	/// </summary>
	private void OnHomePressed()
	{ 
		templeRunobject.EndGame();
		OpenMenu();
		
		AudioManager.PlayAmbientStreet();
		AudioManager.PlayMenuBack();
		Characters.Deactivate ();
		Characters.Back.SetActiveRecursively (false);
		if (LensFlareObj != null)
			LensFlareObj.SetActiveRecursively (true);
	}
	private void OnIOSPressed()
	{
		AVUtility.OpenURL("website");
	}
	/// <summary>
	/// Opens the store from the menus without ending a run. The character display is hidden as the
	/// store opens.
	/// </summary>
	private void OnMenuStorePressed()
	{
		OpenStore ();
		Characters.Deactivate ();
		AudioManager.PlayMenuForward ();
		Characters.Back.SetActiveRecursively (false);
	}
	private void ButtonMoreGame()
	{
		print("Button Spider Press");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.oblera.spiderangryrun");
	}
	
	/// <summary>
	/// Records in m_WasInStore whether this was reached from the store. It also turns the touch
	/// scroller off, and Update's MenuStore case turns it back on.
	/// </summary>
	private void OnMoreCoinsPressed()
	{
		print("More Coins Button press");
		if (GameData.GameState == GameState.MenuStore)
			m_WasInStore = true;
		OpenMoreCoins();
		AudioManager.PlayMenuForward();
		m_TouchScroll.gameObject.active = false;
	}
	/// <summary>
	/// Opens the death menu and then sets the Death state directly, with the back bar moving down.
	/// </summary>
	private void OnCustomerPressed()
	{
		print("Customer Button press");
		m_Logo.Unload();
		OpenDeathMenu();
		GameData.GameState = GameState.Death;
		GameData.MovingBackBarDown = true;
		
		
	}
	
	private void OnMoreGamesPressed()
	{
		AVUtility.OpenURL("website");
	}
	/// <summary>
	/// Hides the banner that OpenDeathMenu shows. It then clears every tutorial flag so the prompts
	/// can appear again, and starts a new game. The boost flags are cleared last, by resetData,
	/// after the game has started.
	/// </summary>
	private void OnPlayPressed()
	{
		if (GameObject.Find ("RevMob") != null) {
			GameObject.Find ("RevMob").GetComponent <RevMobAds> ().HideBanner ();
		}
		cancelArrows = false;
		UpdateAchievements();
		UnloadUnneededMenuResources();
		m_TutorialDisplayTime = 0;
		m_TutorialChavBashShown = false;
		m_TutorialJumpShown = false;
		m_TutorialSlideShown = false;
		m_TutorialCornersShown = false;
		m_TutorialLeanShown = false;
		m_TutorialMultiplierShown = false;
		
		templeRunobject.StartNewGame();
		GameData.MovingBackBarDown = false;
		m_SentFacebookScore = false;
		AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);
		Characters.Deactivate ();
		Characters.Back.SetActiveRecursively (false);
		if (LensFlareObj != null)
			LensFlareObj.SetActiveRecursively (true);
		resetData();
	}

	/// <summary>
	/// MainMenu is set again after KillPlayer, so that is the state in place when this method
	/// returns. The run is ended after the player is killed.
	/// </summary>
	private void OnQuitToMenu() {
		OpenMenu();
		GamePlayer player = FindObjectOfType (typeof(GamePlayer)) as GamePlayer;
		if (player != null) {
			player.KillPlayer ("menu");
		}
			
		GameData.GameState = GameState.MainMenu;

		templeRunobject.EndGame();
		AudioManager.PlayAmbientStreet();
		AudioManager.PlayMenuBack();
		Characters.Deactivate ();
		Characters.Back.SetActiveRecursively (false);
		if (LensFlareObj != null)
			LensFlareObj.SetActiveRecursively (true);
		

	}

/// <summary>
/// Shows a Unity Ads rewarded video. If no ad is ready, it logs the placement and returns without
/// reward. The result arrives in HandleShowResult.
/// </summary>
protected void OnRestorePressed()
	{
		print("Unity Ads button");
		if (!Advertisement.IsReady("rewardedVideo")) {
			Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
			return;
		}
		
		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show("rewardedVideo", options);
	}

	/// <summary>
	/// Only a finished ad pays out. It adds 100 to the "Coins" player preference, where a missing
	/// key counts as 0, so 40 becomes 140. It then saves and refreshes the coin display. A skipped
	/// or failed ad gives nothing.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) + 100);
			PlayerPrefs.Save ();
			UpdateCoinCount ();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
	
	/// <summary>
	/// ResumeGame must run first. It restores timeScale to 1, and with timeScale at 0 the
	/// countdown's Time.deltaTime would stay 0 and the countdown would never finish.
	/// </summary>
	private void OnResumePressed()
	{
		ResumeGame();
		PlayCountdownTimer();
	}
	
	/// <summary>
	/// Like OnPlayPressed, but it restarts through RunAgain and refreshes the character skin first.
	/// It does not hide the ad banner.
	/// </summary>
	private void OnRunAgainPressed()
	{
		UpdateAchievements();
		UpdateCharacterSkin();
		m_TutorialDisplayTime = 0;
		m_TutorialChavBashShown = false;
		m_TutorialJumpShown = false;
		m_TutorialSlideShown = false;
		m_TutorialCornersShown = false;
		m_TutorialLeanShown = false;
		m_TutorialMultiplierShown = false;
		cancelArrows = false;
		templeRunobject.RunAgain();
		m_SentFacebookScore = false;
		AudioManager.PlayMenuForward();
		Characters.Deactivate ();
		Characters.Back.SetActiveRecursively (false);
		if (LensFlareObj != null)
			LensFlareObj.SetActiveRecursively (true);
		resetData ();
	}

	/// <summary>
	/// Clears super resurrection and both boost flags so a new run starts with none active and the
	/// boost buttons offered again.
	/// </summary>
	void resetData(){
		Debug.Log ("RESET!");
		GameData.IsSuperResurrectionActive = false;
		GameData.IsBoosting = GameData.IsSuperBoosting = false;
	}
	
	private void OnSettingsPressed()
	{
		OpenOptions();
		AudioManager.PlayMenuForward();
	}
	
	/// <summary>
	/// Ends the current run, then shows the store.
	/// </summary>
	private void OnStorePressed()
	{
		templeRunobject.EndGame();
		AudioManager.PlayAmbientStreet();
		AudioManager.PlayMenuForward();
		Characters.Deactivate ();
		Characters.Back.SetActiveRecursively (false);
		if (LensFlareObj != null)
			LensFlareObj.SetActiveRecursively (true);
		
		OpenStore();
	}
	
	/// <summary>
	/// Swipes change the skin selection only on the death screen. Left passes true and right passes
	/// false to MoveCurrentSkinSelection. Every other swipe and state is ignored.
	/// </summary>
	private void OnSwipeReceived(object sender, InputManager.Swipe s)
	{
		if (GameData.GameState == GameState.Death)
		{
			if (s == InputManager.Swipe.Left)
			{
				StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, true, false));
			}
			if (s == InputManager.Swipe.Right)
			{
				StartCoroutine(MoveCurrentSkinSelection(m_CurrentSelectedSkin, false, false));
			}
		}
	}
	
	/// <summary>
	/// Ignored while a fullscreen house ad is showing. Otherwise it disables the button, marks
	/// TwitterLiked, adds 250 coins and opens the profile page.
	/// </summary>
	protected void OnTwitterLikePressed()
	{
		if (!AVHouseAdManager.Manager.IsFullscreenAdShowing())
		{
			GUIMoreCoins.ButtonTwitterLike.Active = false;
			PlayerData.TwitterLiked = 1;
			PlayerData.Coins += 250;
			ClickTwitterBanner();
			UpdateCoinCount();
		}
	}
	
	private void ClickTwitterBanner()
	{
		Application.OpenURL ("https://twitter.com/lorsatia");
		if (GameObject.Find("GA_SystemTracker") != null){
		}
	}
	/// <summary>
	/// Clears leftApp, opens the page, and if leftApp is still false after one second, opens the
	/// page a second time.
	/// </summary>
	IEnumerator OpenFacebookPage() {
		leftApp = false;
		Application.OpenURL ("https://www.facebook.com/JallaTix");
		if (GameObject.Find("GA_SystemTracker") != null){
		}
		yield return new WaitForSeconds (1f);
		if (!leftApp) {
			Application.OpenURL ("https://www.facebook.com/JallaTix");
		}
	}
	private void OnTwitterPressed()
	{
		AVHouseAdManager.Manager.GetXMLFromServer(false);
		
		// One post per death screen, because OpenDeathMenu resets HasPostedToTwitter. A player who
		// has not liked yet is taken through the home path to the More Coins screen instead of
		// posting.
		if (!AVHouseAdManager.Manager.IsFullscreenAdShowing() && !GameData.HasPostedToTwitter)
		{
			GameData.HasPostedToTwitter = true;
			if (PlayerData.TwitterLiked == 0)
			{
				OnHomePressed();
				OnMoreCoinsPressed();
			}
			else
			{
				ClickTwitterBanner();
				StringBuilder newTweetText = new StringBuilder();
				newTweetText.Append("I just got a score of ");
				newTweetText.Append(AVUtility.NumberWithCommas((int)(GameData.ScoreThisRun)));
				newTweetText.Append(" in Angry Viking Run! Try and beat me by getting it at https://www.facebook.com/JallaTix #AngryViking");
				AVTwitterUnity.Instance.PostMessage(newTweetText.ToString());
			}
		}
	}
	
	private void OnUnlockCostumePressed()
	{
		
	}
	
	/// <summary>
	/// Runs every frame. It updates only the controls of the current state. Escape quits from the
	/// main menu and goes back from the statistics, options, store and more-coins screens. Escape
	/// does nothing during play, pause or death.
	/// </summary>
	public void Update()
	{
		if (Advertisement.isReady ()) {
			print ("Unity Ready");
		} else {
			print ("Unity Not Ready");
		}
		switch (GameData.GameState)
		{
		case GameState.MainMenu:
			m_GUIMainMenuPlayButton.OnUpdate(m_ScreenRect);
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
			break;

		case GameState.MenuStatistics:
			GUIAchievements.RectAchievements.OnUpdate(m_ScreenRect);
			GUIAchievements.TextureControlTitle.OnUpdate(m_ScreenRect);
			UpdateScrollArrows();
			m_ControlBackButton.OnUpdate(m_ScreenRect);
			m_ControlLeaderboardMoreButton.OnUpdate(m_ScreenRect);
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				OnBackPressed();
			}
			break;
		case GameState.MenuOptions:

		UpdateOptions();

		m_ControlBackButton.OnUpdate(m_ScreenRect);
		if (Input.GetKeyDown(KeyCode.Escape))
			{
				OnBackPressed();
			}
			break;
		
		// Turns the touch scroller back on after OnMoreCoinsPressed has switched it off.
		case GameState.MenuStore:
			m_TouchScroll.OnUpdate();
			if (!m_TouchScroll.gameObject.active)
				m_TouchScroll.gameObject.SetActiveRecursively(true);
			
			UpdateScrollArrows();
			m_BuyMoreCoins.OnUpdate(m_ScreenRect);
			m_ButtonMoreGame.OnUpdate (m_ScreenRect);
			m_ControlBackButton.OnUpdate(m_ScreenRect);
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				OnBackPressed();
			}
			break;
		
		case GameState.MenuMoreCoins:
			// Pending purchases are checked every frame while this screen is open, before its
			// buttons update.
			CheckForPurchases();
			
			GUIMoreCoins.ButtonCoinPurchaseA.OnUpdate(m_ScreenRect);
			GUIMoreCoins.ButtonFacebookLike.OnUpdate(m_ScreenRect);
			GUIMoreCoins.ButtonTwitterLike.OnUpdate(m_ScreenRect);
			GUIMoreCoins.ButtonRestore.OnUpdate(m_ScreenRect);
			m_ControlBackButton.OnUpdate(m_ScreenRect);
			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				OnBackPressed();
			}
			break;

		case GameState.Playing:
			UpdateHUD();
			break;

		case GameState.Pause:
			GUIPause.ControlBackPanel.OnUpdate(m_ScreenRect);
			m_ControlBackButton.OnUpdate(m_ScreenRect);
			break;
		
		case GameState.Death:
			UpdateDeathMenu();
			break;
		}
		// The coin and score panel backgrounds are active only during play.
		if (GameData.GameState == GameState.Playing) {
			HUDTextures.CoinPanelBack.gameObject.active = true;
			HUDTextures.ScorePanelBack.gameObject.active = true;
		} else {
			HUDTextures.CoinPanelBack.gameObject.active = false;
			HUDTextures.ScorePanelBack.gameObject.active = false;
		}
		// The achievement popup updates in every state.
		AchievementControl.OnUpdate(m_ScreenRect);
	}
	
	
	//a whole load of screen functions		a whole load of screen functions
	//a whole load of screen functions		a whole load of screen functions
	//a whole load of screen functions		a whole load of screen functions
	public void OpenDeathMenu()
	{
		// Turns the back panel and its children on, then sets the panel's own Active flag to
		// false. The store button is enabled, the lens flare is hidden and the character select
		// backdrop is shown. Both post flags are reset. The leaderboard receives the best score,
		// not this run's score.
		GUIGameover.ControlBackPanel.SetActiveRecursively(true);
		GUIGameover.ControlBackPanel.Active = false;
		GUIGameover.ButtonStore.SetActiveRecursively(true);
		if (LensFlareObj != null)
			LensFlareObj.SetActiveRecursively (false);
		Characters.Back.SetActiveRecursively (true);
		ShowCurrentSkinInCharacterSelect();
		GameData.HasPostedToFacebook = false;
		GameData.HasPostedToTwitter = false;
		firstAfterDead = true;
		Debug.Log ("Open Death Menu");
		if (GameObject.Find ("RevMob") != null) {
			GameObject.Find ("RevMob").GetComponent <RevMobAds> ().ShowBanner ();
			GameObject.Find ("RevMob").GetComponent <RevMobAds> ().AppLovinFullScreen ();
			Debug.Log ("Dead");
		}
		SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(LEADERBOARD_ID, GameData.BestScore);
		print ("Best Score = " + GameData.BestScore);
	}
	
	public void OpenDeathPopup()
	{
		// Delegates with a default message.
		OpenDeathPopup("Submit your score to Facebook!");
	}
	public void OpenDeathPopup(string message)
	{
	}
	
	private void OpenMenu()
	{ 
		print ("Open Main Menu");
		GameData.GameState = GameState.MainMenu;
		// The state is set before the button animation coroutine starts.
		StartCoroutine(AnimateMainMenuButtons());
	}
	
	private void OpenMoreCoins()
	{
		Debug.Log ("OpenMoreCoins");
		if (GameObject.Find ("RevMob") != null) {
			GameObject.Find ("RevMob").GetComponent<RevMobAds> ().AppLovinFullScreen ();
			Debug.Log ("Show Ads in More Coins");
		}
		m_Logo.Unload();
		// The More Coins textures are built the first time only. The coin count textures are
		// rebuilt on every open.
		if (GUIMoreCoins.ButtonCoinPurchaseA == null)
			ConstructMoreCoinsTextures();
		
		ConstructCoinCountTextures();
		GameData.GameState = GameState.MenuMoreCoins;

		// When the "ResourcePack" preference is non-zero, the first child of a control three
		// levels under ButtonCoinPurchaseA is removed. The count check leaves an empty child list
		// untouched.
		if (PlayerPrefs.GetInt ("ResourcePack", 0) != 0) {
			GUIControl buttonD = GUIMoreCoins.ButtonCoinPurchaseA.Children [0].Children [0].Children [0];
			if (buttonD.Children.Count > 0) {
				buttonD.Children.Remove (buttonD.Children [0]);
			}
		}
		
		StartCoroutine(AnimateMoreCoinsButtons());
	}

	/// <summary>
	/// Stores OpenMoreCoins in m_MenuSlideFunction instead of calling it, and stops the back bar
	/// from moving down.
	/// </summary>
	protected void OpenMoreCoinsFromMessageBox()
	{
		GameData.MovingBackBarDown = false;
		m_MenuSlideFunction = OpenMoreCoins;
	}
	
	/// <summary>
	/// The controls are built on the first open. Saved values are then copied into both the
	/// GameData options and the sliders through chained assignments.
	/// </summary>
	private void OpenOptions()
	{
		if (m_SensitivitySlider == null)
			ConstructOptions();
		
		m_Logo.Unload();
		m_SensitivitySlider.sliderPos = GameData.OptionSensitivity = PlayerData.Sensitivity;
		m_MusicSlider.sliderPos = GameData.OptionMusicVolume = PlayerData.Music;
		m_SoundSlider.sliderPos = GameData.OptionSoundVolume = PlayerData.Sound;
		GameData.GameState = GameState.MenuOptions;
		m_ControlBackButton.Active = true;
	}
	
	/// <summary>
	/// Builds the achievements screen on the first open. The saved stats are copied into GameData,
	/// and UpdateAchievements runs after these copies so any of them it reads are current.
	/// </summary>
	private void OpenStatistics()
	{
		if (GUIAchievements.TextureControlTitle == null)
			ConstructAchievements();
		
		m_Logo.Unload();
		
		GameData.GameState = GameState.MenuStatistics;
		
		GameData.CoinsToSpend = PlayerData.Coins;
		GameData.CoinsTotalCollected = PlayerData.TotalCoins;
		GameData.CoinsMostCollectedOnRun = PlayerData.MostCoins;
		GameData.DistanceMostRun = PlayerData.FurthestDistance;
		GameData.DistanceTotalRun = PlayerData.TotalDistance;
		
		UpdateAchievements();
		
		m_ControlBackButton.Active = true;
	}
	
	private void OpenStore()
	{
		if (GameObject.Find ("RevMob") != null) {
			GameObject.Find ("RevMob").GetComponent<RevMobAds> ().AppLovinFullScreen ();
			Debug.Log ("Show Ads in Store");
		}
		Debug.Log("open_store");
		m_Logo.Unload();
		// The store is built once, guarded by StoreTextures.Constructed.
		if (!StoreTextures.Constructed)
			ConstructStore();
		
		storeTimer=1f;
		m_TouchScroll.gameObject.active = true;
		
		// Upgrade levels and consumable stocks are copied from PlayerData into GameData. The store
		// button levels are then set from the same saved values before the labels and coin
		// textures are rebuilt.
		GameData.TimeSlowlevel = PlayerData.TimeSlow;
		GameData.SprintLevel = PlayerData.Sprint;
		GameData.InvincibilityLevel = PlayerData.Invincibility;
		GameData.CoinMultiplierLevel = PlayerData.CoinMultiplier;
		GameData.MagnetLevel = PlayerData.Magnet;
		GameData.TripleValueLevel = PlayerData.TripleValue;
		
		GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
		GameData.ResurrectionQuantity = PlayerData.Resurrection;
		GameData.BoostQuantity = PlayerData.Boost;
		GameData.SuperBoostQuantity = PlayerData.SuperBoost;
		
		GameData.CoinsToSpend = PlayerData.Coins;
		GameData.GameState = GameState.MenuStore;
		
		StoreButtonDoubleJump.Level = PlayerData.DoubleJump;
		StoreButtonResurrection.Level = PlayerData.Resurrection;
		StoreButtonBoost.Level = PlayerData.Boost;
		StoreButtonSuperBoost.Level = PlayerData.SuperBoost;
		
		UpdateButtonText();
		ConstructCoinCountTextures();
		
		UpdateSkins();
		
		StartCoroutine(AnimateStoreButtons());
	}
	
	private void PlayCountdownTimer()
	{
		// A fresh coroutine starts on each resume and stops the one still counting, so only the
		// newest hides m_CountdownTimerControl and clears IsPaused.
		if (m_CountdownTimerRoutine != null)
			StopCoroutine(m_CountdownTimerRoutine);
		m_CountdownTimerRoutine = StartCoroutine(PlayCountdownTimer(3.0f));
	}
	
	/// <summary>
	/// Counts down from time while GameData.IsPaused is held true. The label builds lazily on first
	/// use. It shows the whole seconds left plus one: at 2.984 it shows (int)3.984 = "3", and below
	/// 1 it shows "1". The last pass can draw "0" for one frame before the loop exits and IsPaused
	/// clears.
	/// </summary>
	private IEnumerator PlayCountdownTimer(float time)
	{
		float countdownTimer = time;
		
		if (m_CountdownTimerControl == null)
		{
			m_CountdownTimerStyle = new GUIStyle();
			m_CountdownTimerStyle.font = AVFontManager.Manager.GetFont(string.Empty, 70);
			m_CountdownTimerStyle.alignment = TextAnchor.MiddleCenter;
			m_CountdownTimerStyle.normal.textColor = Color.white;
			m_CountdownTimerControl = new GUILabelControl("3", new Rect(0, 0, Screen.width, Screen.height), m_CountdownTimerStyle, AVScaleType.NoScale);
		}
		
		m_CountdownTimerControl.Active = true;
		
		GameData.IsPaused = true;
		
		while (countdownTimer >= 0)
		{
			countdownTimer -= Time.deltaTime;
			m_CountdownTimerControl.DrawText = ((int)(countdownTimer + 1)).ToString();
			m_CountdownTimerControl.OnUpdate(m_ScreenRect);
			yield return new WaitForEndOfFrame();
		}
		
		GameData.IsPaused = false;
		m_CountdownTimerControl.Active = false;
	}
	
	/// <summary>
	/// Posts at most once per run, because OnPlayPressed and OnRunAgainPressed clear
	/// m_SentFacebookScore.
	/// </summary>
	private void PostScoreToFacebook()
	{
		if (!m_SentFacebookScore)
		{
			AVFacebookUnity.Instance.PostScore((int)GameData.ScoreThisRun);
			m_SentFacebookScore = true;
		}
	}
	
	private void PostToFacebook()
	{
	}
	
	/// <summary>
	/// Restores normal time and returns to play. Callers that need the countdown start it
	/// afterwards.
	/// </summary>
	private void ResumeGame()
	{
		Time.timeScale = 1f;
		GameData.GameState = GameState.Playing;
	}
	
	/// <summary>
	/// Scales fractions of the screen size into pixels. For example, (0.1, 0.2, 0.5, 0.1) on a
	/// 1280x720 screen gives a rect at 128,144 with a size of 640x72.
	/// </summary>
	public static Rect screenRect(float tx, float ty, float tw, float th) 
	{
		return new Rect (tx * Screen.width, ty * Screen.height, tw * Screen.width, th * Screen.height);
	}
	
	/// <summary>
	/// Some sizes come from the font manager, and others are scaled by the drawing multipliers and
	/// truncated to int. For example, 38 * 1.25 = 47.5 becomes 47.
	/// </summary>
	public void SetupFonts()
	{
		SkinOptions.box.font = AVFontManager.Manager.GetFont(string.Empty, 22);
		SkinOptions.button.font = AVFontManager.Manager.GetFont(string.Empty, 22);
		SkinOptions.label.font = AVFontManager.Manager.GetFont(string.Empty, 41);
		
		StyleCoinsText.fontSize = (int)(30.0f * DrawingSettings.HeightMultiplier);
		StyleMoreCoinsButton.font = AVFontManager.Manager.GetFont(string.Empty, 60);
		StyleMenuText.font = AVFontManager.Manager.GetFont(string.Empty, 48);
		StyleScoreRect.fontSize = (int)(38.0f * DrawingSettings.HeightMultiplier);
		StyleScoreRect.contentOffset = new Vector2(-25 * DrawingSettings.WidthMultiplier, 4.0f * DrawingSettings.HeightMultiplier);
		StyleGameText.fontSize = (int)(38 * DrawingSettings.HeightMultiplier);
		StyleGameOverStatText.font = AVFontManager.Manager.GetFont(string.Empty, 60);
		StyleDeathReason.font = AVFontManager.Manager.GetFont(string.Empty, 48);
		StyleGameOverUpgradesAvailable.font = AVFontManager.Manager.GetFont(string.Empty, 30);
		StyleDistanceText.font = AVFontManager.Manager.GetFont(string.Empty, 82);
	}
	
	/// <summary>
	/// Fades the achievement popup with sin(time * 3.14), which rises from 0 to about 1 at half a
	/// second and falls back near 0 at one second. It then sets full alpha and waits three seconds.
	/// </summary>
	public IEnumerator ShowAchievement()
	{		
		float time = 0;
		if (!m_AchievementShowing)
		{
			m_AchievementShowing = true;
			time = 0;
		}
		
		while (time <= 1)
		{
			time += Time.deltaTime;
			AchievementControl.Alpha = Mathf.Sin(time * 3.14f);
			yield return new WaitForEndOfFrame();
		}
		
		m_AchievementShowing = false;
		
		while (time <= 0.5f)
		{
			time += Time.deltaTime;
			AchievementControl.Alpha = Mathf.Sin(time * 3.14f);
			yield return new WaitForEndOfFrame();
		}
		
		AchievementControl.Alpha = 1;
		
		yield return new WaitForSeconds(3.0f);
	}
}
