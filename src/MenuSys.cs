public partial class MenuSys : MenuSysData {
    private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    public const string COINS_ITEM = "spider_angry_run_0.99";
    public const string COINS_REMOVE_ADD = "spider_angry_run_1.99";
    public const string COINS_BOOST = "spider_angry_run_4.99";
    public const string COINS_RESOURES_PACK = "spider_angry_run_9.99";
    public const string COINS_BOOST_LAGER = "spider_angry_run_19.99";
    public const string COINS_BOOST_VIP = "spider_angry_run_49.99";
    public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
    private bool cancelArrows;
    private GUILabelControl m_CountdownTimerControl;
    private UnityEngine.Coroutine m_CountdownTimerRoutine;
    private UnityEngine.GUIStyle m_CountdownTimerStyle;
    private int m_CurrentSelectedSkin;
    private bool m_TutorialChavBashShown;
    private bool m_TutorialCornersShown;
    private float m_TutorialDisplayTime;
    private bool m_TutorialJumpShown;
    private bool m_TutorialLeanShown;
    private bool m_TutorialMultiplierShown;
    private bool m_TutorialSlideShown;
    private GUIButtonControl m_BuyMoreCoins;
    private GUIButtonControl m_ButtonMoreGame;
    /// <summary>
    /// True only while the CheckForPurchases(float) coroutine is waiting; the parameterless
    /// CheckForPurchases reads it so that only one timer runs at a time.
    /// </summary>
    protected bool m_WaitingOnPurchaseCheck;
    private int moving;
    private static bool IsAuntificated;
    /// <summary>
    /// Set to true only after product details have been retrieved successfully, and exposed through
    /// isInited. It is static, so every MenuSys instance sees the same value.
    /// </summary>
    private static bool _isInited;
    /// <summary>
    /// Static guard so products are added and the three static billing events are subscribed only
    /// once per process. A second subscription would make every purchase and consume callback run
    /// twice. Because it is static, a later MenuSys instance skips registration, and the handlers
    /// stay bound to the instance that first ran IAPInit.
    /// </summary>
    private static bool ListnersAdded;
    private bool leftApp;
    private bool firstAfterDead;
    private static System.Collections.Generic.Dictionary<string, int> adm;
    private static System.Collections.Generic.Dictionary<string, int> adn;
    private static SmartTexture2D m_LinkCursor = null;
    /// <summary>
    /// Starts the billing chain: setup finished goes to OnBillingConnected, then product details
    /// are retrieved and OnRetrieveProductsFinised reconciles the inventory. Purchases then go
    /// through OnProductPurchased, which consumes them, and OnProductConsumed, which grants the
    /// reward.
    /// </summary>
    private void IAPInit() {
        if (ListnersAdded) {
            return;
        }
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(COINS_ITEM);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(COINS_BOOST);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(COINS_BOOST_LAGER);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(COINS_BOOST_VIP);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(COINS_RESOURES_PACK);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(COINS_REMOVE_ADD);
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        // Handlers are subscribed before LoadStore, so the setup-finished event cannot fire before
        // OnBillingConnected is attached.
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();
        ListnersAdded = true;
    }
    /// <summary>
    /// Only starts the purchase; the outcome arrives later through ActionProductPurchased in
    /// OnProductPurchased.
    /// </summary>
    public void purchase(string SKU) {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SKU);
    }
    /// <summary>
    /// The outcome arrives asynchronously through ActionProductConsumed in OnProductConsumed, which
    /// is where the reward is granted.
    /// </summary>
    public void consume(string SKU) {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(SKU);
    }
    public static bool isInited {
        get {
            return _isInited;
        }
    }
    /// <summary>
    /// No reward is given here; a successful purchase is only handed on to be consumed. The second
    /// log line runs on both the success and the failure path.
    /// </summary>
    private void OnProductPurchased(BillingResult result) {
        if (result.isSuccess) {
            OnProcessingPurchasedProduct(result.purchase);
        } else {
            UnityEngine.Debug.Log("Product Purchase Failed: " + result.response.ToString() + " " + result.message);
        }
        UnityEngine.Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
    }
    /// <summary>
    /// Rewards are granted only after a consume succeeds. A failed consume leaves the product
    /// owned, so UpdateStoreData finds it on the next store load and consumes it again.
    /// </summary>
    private void OnProductConsumed(BillingResult result) {
        if (result.isSuccess) {
            OnProcessingConsumeProduct(result.purchase);
        } else {
            UnityEngine.Debug.Log("Product Consume Failed: " + result.response.ToString() + " " + result.message);
        }
        UnityEngine.Debug.Log("Consume Responce: " + result.response.ToString() + " " + result.message);
    }
    private void OnBillingConnected(BillingResult result) {
        // Unsubscribes first so that a later setup event cannot request product details a second
        // time. On failure nothing else runs, and isInited stays false.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if (result.isSuccess) {
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
            SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
        }
        UnityEngine.Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
    }
    private void OnRetrieveProductsFinised(BillingResult result) {
        // One-shot handler. On failure the inventory is not reconciled and isInited stays false.
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
        if (result.isSuccess) {
            UpdateStoreData();
            _isInited = true;
        } else {
            UnityEngine.Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
        }
    }
    /// <summary>
    /// Treats all six products as consumables. Any product still owned when the store loads, such
    /// as one whose earlier consume never completed, is consumed now, and its reward is then
    /// granted through OnProductConsumed.
    /// </summary>
    private void UpdateStoreData() {
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(COINS_ITEM)) {
            consume(COINS_ITEM);
        }
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(COINS_BOOST)) {
            consume(COINS_BOOST);
        }
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(COINS_BOOST_LAGER)) {
            consume(COINS_BOOST_LAGER);
        }
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(COINS_BOOST_VIP)) {
            consume(COINS_BOOST_VIP);
        }
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(COINS_RESOURES_PACK)) {
            consume(COINS_RESOURES_PACK);
        }
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(COINS_REMOVE_ADD)) {
            consume(COINS_REMOVE_ADD);
        }
    }
    /// <summary>
    /// Consumes exactly the SKU that was bought. A SKU not listed here matches no case, so it stays
    /// owned and gives no reward.
    /// </summary>
    private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
        switch (purchase.SKU) {
        case COINS_ITEM:
            consume(COINS_ITEM);
            break;
        case COINS_BOOST:
            consume(COINS_BOOST);
            break;
        case COINS_BOOST_LAGER:
            consume(COINS_BOOST_LAGER);
            break;
        case COINS_BOOST_VIP:
            consume(COINS_BOOST_VIP);
            break;
        case COINS_RESOURES_PACK:
            consume(COINS_RESOURES_PACK);
            break;
        case COINS_REMOVE_ADD:
            consume(COINS_REMOVE_ADD);
            break;
        }
    }
    /// <summary>
    /// Maps each consumed SKU to its reward handler. The handler letters do not follow declaration
    /// order (COINS_BOOST_VIP goes to E and COINS_RESOURES_PACK goes to D), so keep this mapping
    /// when you add products.
    /// </summary>
    public void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
        switch (purchase.SKU) {
        case COINS_ITEM:
            OnCoinAPurchaseBought();
            break;
        case COINS_BOOST:
            OnCoinBPurchaseBought();
            break;
        case COINS_BOOST_LAGER:
            OnCoinCPurchaseBought();
            break;
        case COINS_BOOST_VIP:
            OnCoinEPurchaseBought();
            break;
        case COINS_RESOURES_PACK:
            OnCoinDPurchaseBought();
            break;
        case COINS_REMOVE_ADD:
            OnRemoveAdsBought();
            break;
        }
    }
    private void AddAmountToMoreCoinsButton(GUIControl button, string text) {
        // 104 is the default horizontal offset of the amount label.
        AddAmountToMoreCoinsButton(button, text, 104);
    }
    /// <summary>
    /// Builds a shadow label at (distance, 32) with a child label in the main text style, offset by
    /// (-2, -2). The text therefore sits two units up and left of its shadow.
    /// </summary>
    private void AddAmountToMoreCoinsButton(GUIControl button, string text, int distance) {
        GUILabelControl shadowLabel = new GUILabelControl(text, new UnityEngine.Rect(distance, 32f, 2000f, 2000f), GUIMoreCoins.StyleCoinAmountShadowText, AVScaleType.Height);
        shadowLabel.Children.Add(new GUILabelControl(text, new UnityEngine.Rect(-2f, -2f, 2000f, 2000f), GUIMoreCoins.StyleCoinAmountText, AVScaleType.Height));
        button.Children.Add(shadowLabel);
    }
    private void AddBuyButtonToMoreCoinsButton(GUIControl button) {
        // Adds the buy icon at 149 by 100 design units with anchor (1, 0.5) and x -15.
        button.Children.Add(new GUITextureControl(GUIMoreCoins.TextureBuyIcon, new UnityEngine.Rect(-15f, 0f, 149f, 100f), AVScaleType.Height, new UnityEngine.Vector2(1f, 0.5f)));
    }
    private void AddIconToButton(GUIControl button, UnityEngine.Texture2D icon) {
        // Centres the icon on x = 60 using integer division. An 80-wide icon gets x = 20 and spans
        // 20 to 100; an 81-wide icon also gets x = 20, because 81 / 2 is 40.
        button.Children.Add(new GUITextureControl(icon, new UnityEngine.Rect(60 - icon.width / 2, 0f, icon.width, icon.height), AVScaleType.Height, new UnityEngine.Vector2(0f, 0.5f)));
    }
    private void AddPriceToButton(GUIControl button, string text) {
        // 100 is the default price offset.
        AddPriceToButton(button, text, 100);
    }
    private void AddPriceToButton(GUIControl button, string text, int distance) {
    }
    /// <summary>
    /// Coroutine that shows Play immediately, hides the other buttons, and then reveals them in
    /// steps: Store after 0.1 s, then Achievements and Settings after another 0.2 s. The Facebook
    /// button is hidden here and is never reactivated by this routine.
    /// </summary>
    private System.Collections.IEnumerator AnimateMainMenuButtons() {
        m_GUIMainMenuPlayButton.Active = true;
        m_GUIMainMenuStoreButton.Active = false;
        m_GUIMainMenuAchievementsButton.Active = false;
        m_GUIRemoveAdsButton.Active = false;
        m_GUIMainMenuFBButton.Active = false;
        m_GUIMainMenuSettingsButton.Active = false;
        yield return new UnityEngine.WaitForSeconds(0.1f);
        m_GUIMainMenuStoreButton.Active = true;
        yield return new UnityEngine.WaitForSeconds(0.2f);
        m_GUIMainMenuAchievementsButton.Active = true;
        m_GUIMainMenuSettingsButton.Active = true;
        // Remove Ads reappears only when the saved flag is 0. GetInt returns 0 when the key is
        // absent, so a fresh install shows the button.
        if (UnityEngine.PlayerPrefs.GetInt("Remove Ads Spider Angry Run", 0) == 0) {
            m_GUIRemoveAdsButton.Active = true;
        }
        yield return new UnityEngine.WaitForSeconds(0.3f);
    }
    private System.Collections.IEnumerator AnimateMoreCoinsButtons() {
        yield return false;
    }
    private System.Collections.IEnumerator AnimateStoreButtons() {
        // Shows the back button and then waits 0.1 s.
        m_ControlBackButton.Active = true;
        yield return new UnityEngine.WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Comment 3: Each constant is a store product ID that IAPInit registers and that the purchase
    /// and consume switches match on, so a new product needs an entry in all three places.
    /// </summary>
    private void AttemptToEquipSkin(int skin) {
        switch (skin) {
        case 1:
            if (PlayerData.SkinBUnlocked != 0) {
                break;
            }
            return;
        case 2:
            if (PlayerData.SkinCUnlocked != 0) {
                break;
            }
            return;
        case 3:
            if (PlayerData.SkinDUnlocked != 0) {
                break;
            }
            return;
        case 4:
            if (PlayerData.SkinEUnlocked != 0) {
                break;
            }
            return;
        case 5:
            // The skin numbers do not follow the letter order of the unlock fields: 5 is H, 6 is
            // Girl, 7 is Ninja, 8 is F and 9 is G.
            if (PlayerData.SkinHUnlocked != 0) {
                break;
            }
            return;
        case 6:
            if (PlayerData.SkinGirlUnlocked != 0) {
                break;
            }
            return;
        case 7:
            if (PlayerData.SkinNinjaUnlocked != 0) {
                break;
            }
            return;
        case 8:
            if (PlayerData.SkinFUnlocked != 0) {
                break;
            }
            return;
        case 9:
            if (PlayerData.SkinGUnlocked != 0) {
                break;
            }
            return;
        }
        // Skin 0, and any number outside 1 to 9, matches no case and is assigned without an unlock
        // check.
        PlayerData.SkinSelected = skin;
    }
    private void Awake() {
        // The singleton is set before anything else. Unity runs every Awake before any Start, so
        // other scripts can reach MenuSysData.Instance from their own Start.
        MenuSysData.Instance = this;
        if (UnityEngine.Advertisements.Advertisement.isSupported) {
            UnityEngine.Advertisements.Advertisement.allowPrecache = true;
            // The second argument is the Unity Ads test-mode flag, so ads initialise in normal
            // mode. This is reached only on supported platforms, and precaching is enabled
            // beforehand.
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        } else {
            UnityEngine.Debug.Log("Platform not supported");
        }
    }
    private bool BackButtonPressed() {
        // Immediate-mode button, so it only works when called from OnGUI, and it returns true on
        // the frame it is clicked. The height scales by WidthMultiplier, as the width does, so the
        // button keeps its shape. With width 0.5 and height 0.75 the rect is (10.5, 618, 70, 61).
        return UnityEngine.GUI.Button(new UnityEngine.Rect(21f * DrawingSettings.WidthMultiplier, 824f * DrawingSettings.HeightMultiplier, 140f * DrawingSettings.WidthMultiplier, 122f * DrawingSettings.WidthMultiplier), string.Empty, StyleBackButton);
    }
    private bool LeaderboardMoreButtonPressed() {
        // Uses the same rect as BackButtonPressed with a different style, so the two share one
        // screen position.
        return UnityEngine.GUI.Button(new UnityEngine.Rect(21f * DrawingSettings.WidthMultiplier, 824f * DrawingSettings.HeightMultiplier, 140f * DrawingSettings.WidthMultiplier, 122f * DrawingSettings.WidthMultiplier), string.Empty, StyleLeaderboardMoreButton);
    }
    private bool ButtonPressed(float height, UnityEngine.GUIStyle buttonStyle) {
        // Only y is scaled from design units here. The x position, width and height come from
        // fields that are already in screen units.
        return UnityEngine.GUI.Button(new UnityEngine.Rect(m_ButtonXPos, height * DrawingSettings.HeightMultiplier, m_ButtonWidth, m_ButtonHeight), string.Empty, buttonStyle);
    }
    protected void CancelMessageBoxFromStore() {
        // Reactivates the touch scroll object when a message box opened from the store is
        // cancelled.
        m_TouchScroll.gameObject.active = true;
    }
    private void CheckForAchievements() {
        // Finds the lowest of the six upgrade levels with nested Min calls. Levels 3, 5, 6, 5, 5,
        // 5 give 3.
        int lowestLevel = UnityEngine.Mathf.Min(UnityEngine.Mathf.Min(UnityEngine.Mathf.Min(UnityEngine.Mathf.Min(UnityEngine.Mathf.Min(GameData.TimeSlowlevel, GameData.SprintLevel), GameData.InvincibilityLevel), GameData.CoinMultiplierLevel), GameData.MagnetLevel), GameData.TripleValueLevel);
        // Achievement 14 needs every upgrade at level 1 or higher, and achievement 25 needs every
        // upgrade at level 5 or higher. Progress is only ever set to 1 here, never cleared.
        if (lowestLevel > 0) {
            AchievementData.Achievements[14].Progress = 1;
            if (lowestLevel > 4) {
                AchievementData.Achievements[25].Progress = 1;
            }
        }
    }
    protected void CheckForPurchases() {
        // A call made while the timer is pending is ignored rather than queued.
        if (!m_WaitingOnPurchaseCheck) {
            StartCoroutine(CheckForPurchases(1f));
        }
    }
    protected System.Collections.IEnumerator CheckForPurchases(float timeBetweenChecks) {
        // Holds the waiting flag for timeBetweenChecks seconds and then clears it.
        m_WaitingOnPurchaseCheck = true;
        yield return new UnityEngine.WaitForSeconds(timeBetweenChecks);
        m_WaitingOnPurchaseCheck = false;
    }
    private System.Collections.IEnumerator CheckPurchases() {
        // Waits 1 s only when the game is in the More Coins menu state; otherwise it ends at once.
        if (GameData.GameState == GameState.MenuMoreCoins) {
            yield return new UnityEngine.WaitForSeconds(1f);
        }
    }
    private void ConstructAchievements() {
        // The arrows sit against the right screen edge, 80 scaled units above and below the
        // vertical centre. Screen.height / 2 is integer division, done before the float
        // arithmetic.
        m_ArrowWidth = UpArrow.width * DrawingSettings.HeightMultiplier;
        m_ArrowHeight = UpArrow.height * DrawingSettings.HeightMultiplier;
        m_ArrowXPos = UnityEngine.Screen.width - m_ArrowWidth;
        m_UpArrowYPos = UnityEngine.Screen.height / 2 - 80f * DrawingSettings.HeightMultiplier;
        m_DownArrowYPos = UnityEngine.Screen.height / 2 + 80f * DrawingSettings.HeightMultiplier;
        GUIAchievements.TextureControlTitle = new GUITextureControl(GUIAchievements.TextureTitle, new UnityEngine.Rect(0f, 10f, 569f, 65f), AVScaleType.Width, new UnityEngine.Vector2(0.5f, 0f));
        int achievementCount = AchievementData.Achievements.Length;
        GUIAchievements.StyleAchievementTitleText.font = AVFontManager.Manager.GetFont(string.Empty, 48);
        GUIAchievements.StyleAchievementStatText.font = AVFontManager.Manager.GetFont(string.Empty, 48);
        GUIAchievements.StyleAchievementDescriptionText.font = AVFontManager.Manager.GetFont(string.Empty, 30);
        // Content height is one 100-unit row per achievement plus 410 for the stats block above
        // the list. The divider ends near 384 and the rows start at 390. For 30 achievements the
        // height is 3410.
        GUIAchievements.RectAchievements = new GUIScrollViewControl(new UnityEngine.Rect(0f, 100f, 640f, 730f), new UnityEngine.Rect(0f, 0f, 600f, achievementCount * 100 + 410), AVScaleType.Height);
        GUIAchievements.RectAchievements.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        float baseY = 0f;
        float iconOffsetY = 10f;
        float labelX = 95f;
        float iconX = 85f;
        // Stat rows are spaced 50 units apart. Each label is at baseY + 10 + k * 50 and its icon
        // at baseY + k * 50 + iconOffsetY, so label and icon share a row.
        GUIAchievements.LabelMultiplier = new GUILabelControl("1x", new UnityEngine.Rect(labelX, baseY + 10f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelMultiplier.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelMultiplier);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureMultiplier, new UnityEngine.Rect(iconX, baseY + iconOffsetY, 160f, 48f), AVScaleType.Height, new UnityEngine.Vector2(0f, 0f)));
        GUIAchievements.LabelCoins = new GUILabelControl("15856", new UnityEngine.Rect(labelX, baseY + 60f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelCoins.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelCoins);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureCoins, new UnityEngine.Rect(iconX, baseY + 50f + iconOffsetY, 142f, 48f), AVScaleType.Height, new UnityEngine.Vector2(0f, 0f)));
        GUIAchievements.LabelBestScore = new GUILabelControl("15856", new UnityEngine.Rect(labelX, baseY + 110f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelBestScore.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelBestScore);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureBestScore, new UnityEngine.Rect(iconX, baseY + 100f + iconOffsetY, 182f, 40f), AVScaleType.Height, new UnityEngine.Vector2(0f, 0f)));
        GUIAchievements.LabelMostCoins = new GUILabelControl("15856", new UnityEngine.Rect(labelX, baseY + 160f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelMostCoins.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelMostCoins);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureMostCoins, new UnityEngine.Rect(iconX, baseY + 150f + iconOffsetY, 181f, 39f), AVScaleType.Height, new UnityEngine.Vector2(0f, 0f)));
        GUIAchievements.LabelFarthestDistance = new GUILabelControl("9999m", new UnityEngine.Rect(labelX, baseY + 210f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelFarthestDistance.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelFarthestDistance);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureFarthestDistance, new UnityEngine.Rect(iconX, baseY + 200f + iconOffsetY, 290f, 39f), AVScaleType.Height, new UnityEngine.Vector2(0f, 0f)));
        GUIAchievements.LabelTotalCoins = new GUILabelControl("489464", new UnityEngine.Rect(labelX, baseY + 260f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelTotalCoins.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelTotalCoins);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureTotalCoins, new UnityEngine.Rect(iconX, baseY + 250f + iconOffsetY, 180f, 38f), AVScaleType.Height, new UnityEngine.Vector2(0f, 0f)));
        GUIAchievements.LabelTotalDistance = new GUILabelControl("15856m", new UnityEngine.Rect(labelX, baseY + 310f, 200f, 200f), GUIAchievements.StyleAchievementStatText, AVScaleType.Height);
        GUIAchievements.LabelTotalDistance.Anchor = new UnityEngine.Vector2(0.5f, 0f);
        GUIAchievements.RectAchievements.Children.Add(GUIAchievements.LabelTotalDistance);
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureTotalDistance, new UnityEngine.Rect(iconX, baseY + 300f + iconOffsetY, 232f, 38f), AVScaleType.Height, new UnityEngine.Vector2(0f, 0f)));
        // The divider sits 65 units below the last stat row and separates the stats from the
        // achievement list.
        GUIAchievements.RectAchievements.Children.Add(new GUITextureControl(GUIAchievements.TextureDivider, new UnityEngine.Rect(0f, baseY + 300f + iconOffsetY + 65f, 592f, 9f), AVScaleType.Height, new UnityEngine.Vector2(0.5f, 0f)));
        // The array length matches AchievementData.Achievements, so index i here is achievement i.
        GUIAchievements.AchievementIcons = new GUITextureControl[achievementCount];
        for (int i = 0; i < achievementCount; i++) {
            // Each title label is 100 units below the previous one, starting at 390. The icon and
            // description are its children, at (-90, 15) and 52 units down.
            GUILabelControl titleLabel = new GUILabelControl(AchievementData.Achievements[i].Title, new UnityEngine.Rect(0f, 390 + i * 100, 240f, 200f), GUIAchievements.StyleAchievementTitleText, AVScaleType.Height){Anchor = new UnityEngine.Vector2(0.5f, 0f)};
            GUIAchievements.RectAchievements.Children.Add(titleLabel);
            // Every icon starts with the "off" texture and is kept in AchievementIcons, so its
            // texture can be changed by achievement index.
            GUIAchievements.AchievementIcons[i] = new GUITextureControl(GUIAchievements.TextureAchievementOff, new UnityEngine.Rect(-90f, 15f, 78f, 75f), AVScaleType.Height);
            titleLabel.Children.Add(GUIAchievements.AchievementIcons[i]);
            titleLabel.Children.Add(new GUILabelControl(AchievementData.Achievements[i].Description, new UnityEngine.Rect(0f, 52f, 240f, 200f), GUIAchievements.StyleAchievementDescriptionText, AVScaleType.Height));
        }
    }
    /// <summary>
    /// Computes rects for the coin image and the comma-formatted coin count beside it. The string
    /// and rects are cached, so call this again whenever CoinsToSpend changes the text width.
    /// </summary>
    private void ConstructCoinCountTextures() {
        float imageWidth = 283f * DrawingSettings.HeightMultiplier;
        float imageHeight = 60f * DrawingSettings.HeightMultiplier;
        m_CoinCountString = AVUtility.NumberWithCommas(GameData.CoinsToSpend);
        // x = screen centre - imageWidth/2 - gap - textWidth/2. For a 640-wide screen, multiplier
        // 1 and text 100 wide: 320 - 141.5 - 10 - 50 = 118.5.
        float xPos = UnityEngine.Screen.width / 2 - imageWidth / 2f - 10f * DrawingSettings.HeightMultiplier - StyleCoinsText.CalcSize(new UnityEngine.GUIContent(m_CoinCountString)).x / 2f;
        float yPos = 90f * DrawingSettings.HeightMultiplier;
        CoinCountImageRect = new UnityEngine.Rect(xPos, yPos, imageWidth, imageHeight);
        // The text rect starts after the image plus a 10-unit gap, which is 411.5 in the example
        // above, and reuses the image's size.
        CoinCountTextRect = new UnityEngine.Rect(xPos + imageWidth + 10f * DrawingSettings.HeightMultiplier, yPos, imageWidth, imageHeight);
    }
}
