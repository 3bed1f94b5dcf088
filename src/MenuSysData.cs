/*
 * Holds the shared state for the menus and the in-game HUD, and has no methods of its own. Public
 * fields hold styles, textures, audio sources and layout groups that are assigned in the Unity
 * Inspector. Protected fields hold the rects, controls, timers and flags that subclasses set up in
 * code and read later. The static Instance field gives one global reference, typed as MenuSys.
 */
using UnityEngine;

public class MenuSysData : MonoBehaviour
{
	/// <summary>
	/// Static, so there is one slot shared by every MenuSysData. Each assignment replaces the
	/// previous reference, and it stays null until something sets it.
	/// </summary>
	public static MenuSys Instance;
	
	/// <summary>
	/// Reference button size, with a width-to-height ratio of 410/122, about 3.36 to 1. Because
	/// these are const, their values are compiled into any code that reads them.
	/// </summary>
	protected const float ButtonTargetHeight = 122f;
	protected const float ButtonTargetWidth	 = 410f;
	/// <summary>
	/// Starts false, and nothing in this class changes it.
	/// </summary>
	protected bool m_WasInStore = false;
	
	/// <summary>
	/// Unity serializes public fields like this one, so they can be assigned in the Inspector.
	/// Protected fields below are not serialized by default and must be set in code.
	/// </summary>
	public GUIMessageBox MessageBox;
	/// <summary>
	/// Music and sound effects each have their own AudioSource, so each keeps its own volume and
	/// playback state.
	/// </summary>
	public AudioSource m_MusicSource;
	public AudioSource m_SoundSource;

	public AudioClip MainMusic;
	public AudioClip AmbientNoise;
	
	protected csTempleRun templeRunobject;
	protected Texture2D m_FadeTexture;
	
	public GUIStyle StyleMenuText;
	public GUIStyle StyleGameText;
	public GUIStyle StyleScoreRect;
	public GUIStyle StyleDeathReason;
	public GUIStyle StyleBackButton;
	public GUIStyle StyleMainMenuButton;
	public GUIStyle StylePlayButton;
	public GUIStyle StyleMoreCoinsButton;
	public GUIStyle StyleMoreGameButton;
	public GUIStyle StyleStoreButton;
	public GUIStyle StyleStatsButton;
	public GUIStyle StyleFacebookButton;
	public GUIStyle StyleOptionsButton;
	public GUIStyle StylePauseButton;
	public GUIStyle StylePauseResumeButton;
	public GUIStyle StylePauseNewGameButton;
	public GUIStyle StyleDistanceText;
	public GUIStyle StyleCoinsText;
	public GUIStyle StyleMoreCoinsBuyButton;
	public GUIStyle StyleRunAgainButton;
	
	public GUIStyle StyleGameOverMainMenuButton;
	public GUIStyle StyleGameOverRunButton;
	public GUIStyle StyleGameOverStoreButton;
	public GUIStyle StyleGameOverFacebookButton;
	public GUIStyle StyleGameOverFacebookYesButton;
	public GUIStyle StyleGameOverFacebookNoButton;
	public GUIStyle StyleGameOverStatText;
	public GUIStyle StyleGameOverUpgradesAvailable;
	public GUIStyle StyleStoreSmallButton;
	public GUIStyle StyleLeaderboardMoreButton;


	/// <summary>
	/// These start as empty strings rather than null, so reading them before any assignment gives a
	/// non-null string.
	/// </summary>
	protected string score = string.Empty;
	protected string coins = string.Empty;
	protected string m_CoinCountString = string.Empty;

	
	public SmartTexture2D OptionsPlus;
	public SmartTexture2D OptionsMinus;
	public SmartTexture2D OptionsSoundTexture;
	public SmartTexture2D OptionsMusicTexture;
	public SmartTexture2D OptionsSensitivityTexture;
	public SmartTexture2D OptionsHeaderTexture;
	
	/// <summary>
	/// Rect is a struct, so every Rect field here starts as a zero-sized rectangle at the origin
	/// until code assigns it.
	/// </summary>
	protected Rect OptionsTitleRect;
	protected Rect OptionsSoundRect;
	protected Rect OptionsMusicRect;
	protected Rect OptionsSensitivityRect;
	public GUISkin SkinOptions;
	
	public Texture2D StatisticsTitleTexture;
	public Texture2D m_StatisticsHeaderTexture;
	protected Rect StatisticsTitleRect;
	
	public Texture2D PauseTitleTexture;
	protected Rect PauseTitleRect;

    public Texture2D UpArrow;
    public Texture2D DownArrow;
	
	public Texture2D MoreCoinsCoinIconATexture;
	public Texture2D MoreCoinsCoinIconBTexture;
	public Texture2D MoreCoinsCoinIconCTexture;
	public Texture2D MoreCoinsCoinIconDTexture;
	public Texture2D MoreCoinsTitleTexture;
	public Texture2D MoreCoinsButtonBackTexture;
	public Texture2D MoreCoinsButtonBuyTexture;
	protected Rect MoreCoinsTitleRect;

	public Texture2D CoinCountTexture;
	protected Rect CoinCountImageRect;
	protected Rect CoinCountTextRect;
	
	// *** Flashing Letter Textures ***
	public GUITextureControl PlusA;
	public GUITextureControl PlusB;
	public GUITextureControl PlusC;
	public GUITextureControl MinusA;
	public GUITextureControl MinusB;
	public GUITextureControl MinusC;
	
	// *** HUD ***
	public GUITexture PauseButtonTexture;
	public GUITexture ScoreTexture;
	public GameObject LensFlareObj;
	public GranRunHUDTextures HUDTextures;

	// *** Game Over Textures ****
	public Texture2D GameOverTitleTexture;
	public Texture2D GameOverScoreTexture;
	public Texture2D GameOverCoinsTexture;
	public Texture2D GameOverHighScoreBack;
	public Texture2D GameOverHighScoreText;
	public Texture2D m_DistanceBackTexture;
	public Texture2D GameOverDistanceTexture;
	public Texture2D GameOverMultiplierTexture;
	public Texture2D GameOverStoreCounterTexture;
	public Texture2D GameOverFacebookPanelTexture;
	
	// *** Achievement Counter ***
	protected GUITextureControl m_GUIChavsBashedControl;
	protected GUILabelControl m_GUIChavsBashedTextControl;
	protected GUITextureControl m_GUIDistanceControl;
	protected GUILabelControl m_GUIDistanceTextControl;
	protected GUILabelControl m_GUIResurrectionsText;
	protected GUILabelControl m_GUIDoubleJumpsText;
	protected GUITextureControl m_GUIResurrectionsRemaining;
	protected GUITextureControl m_GUIDoubleJumpsRemaining;
	
	// *** Achievements ***
	public Texture2D AchievementIcon;
	protected GUITextureControl AchievementControl;
	
	// **** HUD Elements ****
	protected Rect HUDPauseButtonRect;
	protected Rect HUDScoreRect;
	protected Rect HUDCoinsRect;
	protected Rect HUDMultiplierRect;
	protected Rect HUDMultiplierTextRect;
	protected Rect HUDMultiplierGlowRect;
	protected Rect HUDMultiplierFillRect;
	protected Rect HUDDistanceCounterRect;
	
	protected Rect HUDScoreTextRect;
	protected Rect HUDChavsBashedRect;
	protected Rect HUDChavsBashedTextRect;
	protected Rect HUDCoinsTextureRect;
	protected float HUDDisplayedMultiplier = 0;
	
	protected Rect ScoreRect;
	/// <summary>
	/// This has no initializer and starts at 0, unlike the -140 base value declared beside it.
	/// </summary>
	protected float scoreRectOffset;
	protected float scoreRectOffsetBase = -140f;
	/// <summary>
	/// This offset and DistanceRectDisplayOffset both start at -250, further negative than the
	/// score's -140 base.
	/// </summary>
	protected float ChavBashRectOffset = -250f;
	
	// **** Display Current Distance ***
	protected bool DistanceRectDisplaying = false;
	protected float DistanceRectDisplayTimer = 0;
	protected float DistanceRectDisplayOffset = -250f;
	
	
	// **** Store ****
	protected Rect StoreTitleRect;
	protected Rect StoreMoreCoinsRect;
	public GranRunStoreTextures StoreTextures;
	public GranRunStoreIcons StoreIconTextures;
	
	/// <summary>
	/// There are fourteen power-up store buttons here and ten skin buttons (A to J) below. All are
	/// null until built in code.
	/// </summary>
	protected GUITouchScrollButton StoreButtonDoubleJump;
	protected GUITouchScrollButton StoreButtonInvincibility;
	protected GUITouchScrollButton StoreButtonBoost;
	protected GUITouchScrollButton StoreButtonTimeSlow;
	protected GUITouchScrollButton StoreButtonResurrection;
	protected GUITouchScrollButton StoreButtonMagnet;
	protected GUITouchScrollButton StoreButtonTripleValue;
	protected GUITouchScrollButton StoreButtonSprint;
	protected GUITouchScrollButton StoreButtonCoinMultiplier;
	protected GUITouchScrollButton StoreButtonSuperResurrection;
	protected GUITouchScrollButton StoreButtonSuperBoost;
	protected GUITouchScrollButton StoreButtonPermaDoubleJump;
	protected GUITouchScrollButton StoreButtonPermaBoost;
	protected GUITouchScrollButton StoreButtonPermaSuperBoost;
	
	protected GUITouchScrollButton StoreButtonSkinA;
	protected GUITouchScrollButton StoreButtonSkinB;
	protected GUITouchScrollButton StoreButtonSkinC;
	protected GUITouchScrollButton StoreButtonSkinD;
	protected GUITouchScrollButton StoreButtonSkinE;
	protected GUITouchScrollButton StoreButtonSkinF;
	protected GUITouchScrollButton StoreButtonSkinG;
	
	protected GUITouchScrollButton StoreButtonSkinH;
	protected GUITouchScrollButton StoreButtonSkinI;
	protected GUITouchScrollButton StoreButtonSkinJ;
	
	public GranRunCharacters Characters;
	/// <summary>
	/// The timer starts at 1.0 rather than 0, while canBoost and canSuperBoost take the bool
	/// default of false.
	/// </summary>
	protected float storeTimer = 1.0f;
	protected bool canBoost;
	protected bool canSuperBoost;
	
	// *** Pause Screen GUI Positions ***
	public GranRunPauseScreen GUIPause;
	protected GUIButtonControl m_Customer;
	
	
	
	
	
	// *** Gameover GUI Positions ***
	public GranRunGameOverGUI GUIGameover;
	
	// *** GUIMoreCoins ***
	public GranRunGUIMoreCoins GUIMoreCoins;
	
	// *** GUI Tutorial ***
	public GranRunTutorialScreen GUITutorial;
	
	
	// *** GUI Style ***
	public GranRunGUIButtonStyles ButtonStyles;
	
	// *** GUI Achievements ***
	public GranRunAchievementScreen GUIAchievements;
	protected bool m_AchievementShowing = false;
	
	// *** Super GUI ****
	protected MenuScreenManager m_MenuManager;
	protected GUIRectangleControl m_GUIParentControl;
	
	// *** Slide Functions ***
	public delegate void MenuSlideFunction();
	protected MenuSlideFunction m_MenuSlideFunction;
	protected Rect m_ScreenRect;
	/// <summary>
	/// This initializer runs once, when the component object is constructed, so later changes to
	/// screen height don't update it. For example, a 1080-pixel-tall screen gives 3240.
	/// </summary>
	protected float m_BackBarSpeed = Screen.height * 3f;
	protected Rect m_LogoRect;
	
	// *** Menu Elements ***	
	protected GUIButtonControl m_GUIMainMenuMoreCoinsButton;
	
	// **** iOS ****
	protected GUIButtonControl m_IOSButtonOne;
	protected GUIButtonControl m_GUIMainMenuPlayButton;
	protected GUIButtonControl m_GUIMainMenuAchievementsButton;
	protected GUIButtonControl m_GUIMainMenuFBButton;
	protected GUIButtonControl m_GUIRemoveAdsButton;
	protected GUIButtonControl m_GUIRestorePurchasesButton;
	protected GUIButtonControl m_GUIFBShare;
	
	
	// **** Android ****
	protected GUIButtonControl m_AndroidButtonOne;
	protected GUIButtonControl m_GUIMainMenuSettingsButton;
	protected GUIButtonControl m_GUIMainMenuStoreButton;
	protected GUIButtonControl m_ControlBackButton;
	protected GUIButtonControl m_ControlLeaderboardMoreButton;
	/// <summary>
	/// Layout values for the column of main menu buttons. They all start at 0 until computed.
	/// </summary>
	protected float m_MainMenuButtonWidth;
	protected float m_MainMenuButtonHeight;
	protected float m_MainMenuButtonXPos;
	protected float m_MainMenuButtonStartHeight;
	protected float m_MainMenuButtonGap;
	protected GUIButtonControl m_ControlMoreCoinsButton;
	
	// *** Character Unlock Labels ***
	protected GUILabelControl m_CharacterUnlockLabel;

	// *** Arrow Positions ***
	protected float m_ArrowHeight;
	protected float m_ArrowWidth;
	protected float m_ArrowXPos;
	protected float m_UpArrowYPos;
	protected float m_DownArrowYPos;
	protected float m_ArrowOffset;

	// *** Standard Button Width ***
	protected float m_ButtonXPos;
	protected float m_ButtonWidth;
	protected float m_ButtonHeight;
	
	// *** Arrows ***
	protected bool arrowsUp = true;
	
	// *** High Score Positions ***
	protected float m_HighScoreBackWidth;
	protected float m_HighScoreBackHeight;
	
	protected float m_HighscoreSizeOffset;
	protected bool highscoreBounceUp;
	
	// *** Menu Access ***
	public SmartTexture2D m_Logo;
	
	// *** Options Slider ***
	protected GUISlider m_MusicSlider;
	protected GUISlider m_SoundSlider;
	protected GUISlider m_SensitivitySlider;
	
	// *** Sliding body objects ***
	public SmartTexture2D m_SliderTexture;
	public SmartTexture2D m_SliderThumbTexture;
	
	// *** Menu Variables ***
	public bool m_FacebookPopupOpen = false;
	
	public GUITouchScroll m_TouchScroll;
	
	/// <summary>
	/// Starts at 0 and holds a count of upgrades rather than a flag.
	/// </summary>
	protected int m_UpgradesAvailable = 0;
	
	// *** Social Media string *** 
	protected bool m_SentFacebookScore = false;
	
	// *** Store GameOver Pulse ***
	public GameObject FlashMoreGranButton;
}
