/*
 * Runs the menu's shop purchases and draws its immediate-mode GUI. Coin purchases check a price
 * against GameData.CoinsToSpend and take it from PlayerData.Coins. They then copy the new balance
 * back into CoinsToSpend and rebuild m_CoinCountString, so the shown count follows every change.
 * Tiered upgrades step a level below five and push the new level and next price to their store
 * button. Perks, consumables and skins charge a single price. Real-money packs are started by the
 * "Pressed" handlers and credited by the matching "Bought" handlers. OnGUI picks one drawing
 * method per frame from GameData.GameState.
 */
using UnityEngine;
using AVGameCenter;
using System.Text;

public partial class MenuSys : MenuSysData
{
    /// <summary>
    /// Buys the next magnet tier, up to level 5. Unlike the single-price purchases below, it does
    /// not first copy PlayerData.Coins into CoinsToSpend. The two balances can therefore differ
    /// here, and the inner check relies on that.
    /// </summary>
    protected void OnBuyMagnet()
    {
        // Level 5 is the cap, so a press at the top tier does nothing: no charge, no sound and no
        // not-enough-coins message.
        if (GameData.MagnetLevel < 5)
        {
            // The price is looked up by the current level. For example, at level 2 the third entry
            // of MagnetPrices is charged.
            if (GameData.CoinsToSpend >= PlayerData.MagnetPrices[GameData.MagnetLevel])
            {
                // This branch runs when the display balance says the player can afford the tier
                // but the saved balance says they cannot. The tier is lowered by one instead of
                // raised (never below zero), and a warning dialog is shown. The price is still
                // deducted below.
                if (PlayerData.Coins < PlayerData.MagnetPrices[GameData.MagnetLevel])
                {
                    if (PlayerData.Magnet > 0)
                    {
                        PlayerData.Magnet--;
                    }

                    #region Hacking Popup
                    // showConfirmBox only gets a title and a message, with no callback, so the
                    // purchase flow carries on at once while the dialog is up.
                    AVDialogBox.showConfirmBox("Crazy Gran  is ANGRY",
                                "Cheating is bad mmkay.");
                    #endregion
                }
                else
                {
                    PlayerData.Magnet++;
                }

                // Example of a normal buy: Coins 1000, price 400 at level 2. Magnet becomes 3 and
                // Coins becomes 600. Example of the mismatched case: CoinsToSpend 1000 but Coins
                // 100. Magnet drops from 3 to 2, and Coins goes to -300, which is clamped to 0.
                PlayerData.Coins -= PlayerData.MagnetPrices[GameData.MagnetLevel];
                if (PlayerData.Coins < 0)
                {
                    PlayerData.Coins = 0;
                }

                // The GameData copies are overwritten from PlayerData, so the two stay in step
                // after any purchase, whichever branch ran.
                GameData.CoinsToSpend = PlayerData.Coins;
                GameData.MagnetLevel = PlayerData.Magnet;

                StoreButtonMagnet.Level = PlayerData.Magnet;
                // The price is read after the level changed, so the button shows the cost of the
                // next tier. A buy made from level 4 reads index 5 here.
                StoreButtonMagnet.MonetaryAmount = PlayerData.MagnetPrices[GameData.MagnetLevel];

                AudioManager.PlayShopUpgrade();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
                // Achievements are only checked after tiered upgrades, not after perks,
                // consumables or skins.
                CheckForAchievements();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// One-time perk. The balance is refreshed from PlayerData.Coins first, and the button's Level
    /// of 0 or 1 doubles as the owned flag. Once Level is 1, later presses do nothing at all.
    /// </summary>
    protected void OnBuyPermaBoost()
    {
        GameData.CoinsToSpend = PlayerData.Coins;
        if (StoreButtonPermaBoost.Level == 0)
        {
            if (GameData.CoinsToSpend >= PlayerData.PermaBoostPrice)
            {
                PlayerData.Coins -= PlayerData.PermaBoostPrice;
                GameData.CoinsToSpend = PlayerData.Coins;
                AudioManager.PlayShopUpgrade();
                PlayerData.PermaBoost = 1;
                StoreButtonPermaBoost.Level = 1;
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Same one-time pattern as OnBuyPermaBoost, with its own price, saved flag and button.
    /// </summary>
    protected void OnBuyPermaDoubleJump()
    {
        GameData.CoinsToSpend = PlayerData.Coins;
        if (StoreButtonPermaDoubleJump.Level == 0)
        {
            if (GameData.CoinsToSpend >= PlayerData.PermaDoubleJumpPrice)
            {
                PlayerData.Coins -= PlayerData.PermaDoubleJumpPrice;
                GameData.CoinsToSpend = PlayerData.Coins;
                AudioManager.PlayShopUpgrade();
                PlayerData.PermaDoubleJump = 1;
                StoreButtonPermaDoubleJump.Level = 1;
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    protected void OnBuyPermaRez()
    {
    }

    /// <summary>
    /// Same one-time pattern as OnBuyPermaBoost. The store button's Level, not
    /// PlayerData.PermaSuperBoost, decides whether the perk can be bought.
    /// </summary>
    protected void OnBuyPermaSuperBoost()
    {
        GameData.CoinsToSpend = PlayerData.Coins;
        if (StoreButtonPermaSuperBoost.Level == 0)
        {
            if (GameData.CoinsToSpend >= PlayerData.PermaSuperBoostPrice)
            {
                PlayerData.Coins -= PlayerData.PermaSuperBoostPrice;
                GameData.CoinsToSpend = PlayerData.Coins;
                AudioManager.PlayShopUpgrade();
                PlayerData.PermaSuperBoost = 1;
                StoreButtonPermaSuperBoost.Level = 1;
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Consumable with no cap: each buy adds one resurrection at a fixed price. The button's Level
    /// shows the count owned, not a tier.
    /// </summary>
    protected void OnBuyResurrection()
    {
        GameData.CoinsToSpend = PlayerData.Coins;

        if (GameData.CoinsToSpend >= PlayerData.ResurrectionPrice)
        {
            PlayerData.Coins -= PlayerData.ResurrectionPrice;
            // The count is kept in PlayerData and mirrored into GameData.ResurrectionQuantity,
            // which holds the copy read during a run.
            PlayerData.Resurrection++;
            GameData.CoinsToSpend = PlayerData.Coins;
            GameData.ResurrectionQuantity = PlayerData.Resurrection;
            StoreButtonResurrection.Level = PlayerData.Resurrection;
            AudioManager.PlayShopUpgrade();
            m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
        }
        else
        {
            NotEnoughCoins();
        }
    }

    /// <summary>
    /// The default skin has no price or unlock flag; pressing it only selects index 0.
    /// </summary>
    protected void OnBuySkinA()
    {
        PlayerData.SkinSelected = 0;
        UpdateSkins();
    }

    /// <summary>
    /// Skin buttons work as a toggle. If the skin is unlocked, a press just selects it. If not, the
    /// first press pays, unlocks and selects it in one step. Index 1 is the value kept in
    /// SkinSelected.
    /// </summary>
    protected void OnBuySkinB()
    {
        // Unlock flags are stored as ints, where 1 means owned. Any other value goes down the
        // purchase path.
        if (PlayerData.SkinBUnlocked == 1)
        {
            PlayerData.SkinSelected = 1;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            // Skins B to E cost a hard-coded 2500 coins each, not a price from PlayerData. With
            // 2499 coins the press ends in NotEnoughCoins and nothing changes.
            if (GameData.CoinsToSpend >= 2500)
            {
                PlayerData.Coins -= 2500;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinBUnlocked = 1;
                PlayerData.SkinSelected = 1;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    protected void OnBuySkinC()
    {
        if (PlayerData.SkinCUnlocked == 1)
        {
            PlayerData.SkinSelected = 2;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 2500)
            {
                PlayerData.Coins -= 2500;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinCUnlocked = 1;
                PlayerData.SkinSelected = 2;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    protected void OnBuySkinD()
    {
        if (PlayerData.SkinDUnlocked == 1)
        {
            PlayerData.SkinSelected = 3;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 2500)
            {
                PlayerData.Coins -= 2500;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinDUnlocked = 1;
                PlayerData.SkinSelected = 3;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    protected void OnBuySkinE()
    {
        if (PlayerData.SkinEUnlocked == 1)
        {
            PlayerData.SkinSelected = 4;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 2500)
            {
                PlayerData.Coins -= 2500;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinEUnlocked = 1;
                PlayerData.SkinSelected = 4;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Skins F and G cost 7500 each and take indices 5 and 6.
    /// </summary>
    protected void OnBuySkinF()
    {
        if (PlayerData.SkinFUnlocked == 1)
        {
            PlayerData.SkinSelected = 5;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 7500)
            {
                PlayerData.Coins -= 7500;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinFUnlocked = 1;
                PlayerData.SkinSelected = 5;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    protected void OnBuySkinG()
    {
        if (PlayerData.SkinGUnlocked == 1)
        {
            PlayerData.SkinSelected = 6;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 7500)
            {
                PlayerData.Coins -= 7500;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinGUnlocked = 1;
                PlayerData.SkinSelected = 6;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// This skin costs 5000 and is stored as index 8. Skin H, below, takes index 7, so indices do
    /// not follow the method order.
    /// </summary>
    protected void OnBuySkinGirl()
    {
        if (PlayerData.SkinGirlUnlocked == 1)
        {
            PlayerData.SkinSelected = 8;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 5000)
            {
                PlayerData.Coins -= 5000;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinGirlUnlocked = 1;
                PlayerData.SkinSelected = 8;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Skin H costs 5000 and takes index 7. The resource pack handler can also unlock it without a
    /// coin charge.
    /// </summary>
    protected void OnBuySkinH()
    {
        if (PlayerData.SkinHUnlocked == 1)
        {
            PlayerData.SkinSelected = 7;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 5000)
            {
                PlayerData.Coins -= 5000;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinHUnlocked = 1;
                PlayerData.SkinSelected = 7;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    protected void OnBuySkinNinja()
    {
        if (PlayerData.SkinNinjaUnlocked == 1)
        {
            PlayerData.SkinSelected = 9;
            UpdateSkins();
        }
        else
        {
            GameData.CoinsToSpend = PlayerData.Coins;
            if (GameData.CoinsToSpend >= 5000)
            {
                PlayerData.Coins -= 5000;
                GameData.CoinsToSpend = PlayerData.Coins;
                PlayerData.SkinNinjaUnlocked = 1;
                PlayerData.SkinSelected = 9;
                UpdateSkins();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Same tiered flow as OnBuyMagnet, applied to the sprint level, its prices and its store
    /// button. It also has the same level-5 cap and the same check of the display balance against
    /// the saved balance.
    /// </summary>
    protected void OnBuySprint()
    {
        if (GameData.SprintLevel < 5)
        {
            if (GameData.CoinsToSpend >= PlayerData.SprintPrices[GameData.SprintLevel])
            {
                if (PlayerData.Coins < PlayerData.SprintPrices[GameData.SprintLevel])
                {
                    if (PlayerData.Sprint > 0)
                    {
                        PlayerData.Sprint--;
                    }

                    #region Hacking Popup
                    AVDialogBox.showConfirmBox("Angry Gran Run is ANGRY",
                                "Cheating is bad mmkay.");
                    #endregion
                }
                else
                {
                    PlayerData.Sprint++;
                }

                PlayerData.Coins -= PlayerData.SprintPrices[GameData.SprintLevel];
                if (PlayerData.Coins < 0)
                {
                    PlayerData.Coins = 0;
                }

                GameData.CoinsToSpend = PlayerData.Coins;
                GameData.SprintLevel = PlayerData.Sprint;

                StoreButtonSprint.Level = PlayerData.Sprint;
                StoreButtonSprint.MonetaryAmount = PlayerData.SprintPrices[GameData.SprintLevel];

                AudioManager.PlayShopUpgrade();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
                CheckForAchievements();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    protected void OnBuySuperBoost()
    {
        GameData.CoinsToSpend = PlayerData.Coins;

        if (GameData.CoinsToSpend >= PlayerData.SuperBoostPrice)
        {
            PlayerData.Coins -= PlayerData.SuperBoostPrice;
            PlayerData.SuperBoost++;
            GameData.CoinsToSpend = PlayerData.Coins;
            GameData.SuperBoostQuantity = PlayerData.SuperBoost;
            AudioManager.PlayShopUpgrade();
            StoreButtonSuperBoost.Level = PlayerData.SuperBoost;
            m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
        }
        else
        {
            NotEnoughCoins();
        }
    }

    protected void OnBuySuperResurrection()
    {
        GameData.CoinsToSpend = PlayerData.Coins;

        if (GameData.CoinsToSpend >= PlayerData.SuperResurrectionPrice)
        {
            PlayerData.Coins -= PlayerData.SuperResurrectionPrice;
            PlayerData.SuperResurrection++;
            GameData.CoinsToSpend = PlayerData.Coins;
            GameData.SuperResurrectionQuantity = PlayerData.SuperResurrection;
            StoreButtonSuperResurrection.Level = PlayerData.SuperResurrection;
            AudioManager.PlayShopUpgrade();
            m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
        }
        else
        {
            NotEnoughCoins();
        }
    }

    /// <summary>
    /// Tiered upgrade for time slow. It follows the same steps as OnBuyMagnet. Note the GameData
    /// field is spelled TimeSlowlevel.
    /// </summary>
    protected void OnBuyTimeSlow()
    {
        if (GameData.TimeSlowlevel < 5)
        {
            if (GameData.CoinsToSpend >= PlayerData.TimeSlowPrices[GameData.TimeSlowlevel])
            {
                if (PlayerData.Coins < PlayerData.TimeSlowPrices[GameData.TimeSlowlevel])
                {
                    if (PlayerData.TimeSlow > 0)
                    {
                        PlayerData.TimeSlow--;
                    }

                    #region Hacking Popup
                    AVDialogBox.showConfirmBox("Angry Gran Run is ANGRY",
                                "Cheating is bad mmkay.");
                    #endregion
                }
                else
                {
                    PlayerData.TimeSlow++;
                }

                PlayerData.Coins -= PlayerData.TimeSlowPrices[GameData.TimeSlowlevel];
                if (PlayerData.Coins < 0)
                {
                    PlayerData.Coins = 0;
                }

                GameData.CoinsToSpend = PlayerData.Coins;
                GameData.TimeSlowlevel = PlayerData.TimeSlow;

                StoreButtonTimeSlow.Level = PlayerData.TimeSlow;
                StoreButtonTimeSlow.MonetaryAmount = PlayerData.TimeSlowPrices[GameData.TimeSlowlevel];

                AudioManager.PlayShopUpgrade();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
                CheckForAchievements();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Tiered upgrade for triple value, following the OnBuyMagnet flow. After the buy, the button's
    /// MonetaryAmount shows the next tier's price.
    /// </summary>
    protected void OnBuyTripleValue()
    {
        if (GameData.TripleValueLevel < 5)
        {
            if (GameData.CoinsToSpend >= PlayerData.TripleValuePrices[GameData.TripleValueLevel])
            {
                if (PlayerData.Coins < PlayerData.TripleValuePrices[GameData.TripleValueLevel])
                {
                    if (PlayerData.TripleValue > 0)
                    {
                        PlayerData.TripleValue--;
                    }

                    #region Hacking Popup
                    AVDialogBox.showConfirmBox("Angry Gran Run is ANGRY",
                                "Cheating is bad mmkay.");
                    #endregion
                }
                else
                {
                    PlayerData.TripleValue++;
                }

                PlayerData.Coins -= PlayerData.TripleValuePrices[GameData.TripleValueLevel];
                if (PlayerData.Coins < 0)
                {
                    PlayerData.Coins = 0;
                }

                GameData.CoinsToSpend = PlayerData.Coins;
                GameData.TripleValueLevel = PlayerData.TripleValue;

                StoreButtonTripleValue.Level = PlayerData.TripleValue;
                StoreButtonTripleValue.MonetaryAmount = PlayerData.TripleValuePrices[GameData.TripleValueLevel];

                AudioManager.PlayShopUpgrade();
                m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
                CheckForAchievements();
            }
            else
            {
                NotEnoughCoins();
            }
        }
    }

    /// <summary>
    /// Only starts the Android store purchase for the remove-ads item. The ads are removed later,
    /// in OnRemoveAdsBought, once the purchase is reported.
    /// </summary>
    protected void OnRemoveAdsPress()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(COINS_REMOVE_ADD);
        print("Press Button Remove Add");
    }

    /// <summary>
    /// Hides the banner if the ad object is in the scene. It then sets and saves the remove-ads
    /// flag in PlayerPrefs on the first call only. A repeat call hides the banner again but leaves
    /// the buttons alone.
    /// </summary>
    protected void OnRemoveAdsBought()
    {
        // GameObject.Find returns null when no active object has that name. The check avoids a
        // null dereference in scenes without the ad object.
        if (GameObject.Find("RevMob") != null)
            GameObject.Find("RevMob").GetComponent<RevMobAds>().HideBanner();

		// The PlayerPrefs default of 0 means "ads still on", so a fresh install goes into this
		// branch once.
		if (PlayerPrefs.GetInt("Remove Ads Spider Angry Run", 0) == 0)
		{
			PlayerPrefs.SetInt("Remove Ads Spider Angry Run", 1);
			PlayerPrefs.Save();

			if (GUIMoreCoins.ButtonRestore != null)
			{
				GUIMoreCoins.ButtonRestore.Active = false;
			}

			m_GUIRemoveAdsButton.Active = false;
		}
    }

    /// <summary>
    /// Credits a bought coin pack. The amount is added to both Coins and CoinsToSpend rather than
    /// copied across, so they match afterwards only if they matched before.
    /// </summary>
    protected void OnCoinAPurchaseBought()
    {
        PlayerData.Coins += 4999;

        // The coin textures are rebuilt before the count string is set, and both are redrawn from
        // the new total.
        GameData.CoinsToSpend += 4999;
        ConstructCoinCountTextures();

        AudioManager.PlayShopUpgrade();
        m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
    }

    /// <summary>
    /// Each "Pressed" handler starts a store purchase by product id. Coins are granted only in the
    /// matching "Bought" handler.
    /// </summary>
    protected void OnCoinAPurchasePressed()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(COINS_ITEM);
        print("Press coinpack1");
    }

    protected void OnCoinBPurchaseBought()
    {
        PlayerData.Coins += 50000;

        GameData.CoinsToSpend += 50000;
        ConstructCoinCountTextures();

        AudioManager.PlayShopUpgrade();
        m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
    }

    protected void OnCoinBPurchasePressed()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(COINS_BOOST);
        print("Press coinpack2");
    }

    protected void OnCoinCPurchaseBought()
    {
        PlayerData.Coins += 300000;

        GameData.CoinsToSpend += 300000;
        ConstructCoinCountTextures();

        AudioManager.PlayShopUpgrade();
        m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
    }

    protected void OnCoinCPurchasePressed()
    {

        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(COINS_BOOST_LAGER);
    }

    /// <summary>
    /// Resource pack: 150000 coins and two skin unlocks, plus two each of double jump,
    /// resurrection, boost and super boost. Each count is mirrored into its GameData quantity and
    /// its store button Level.
    /// </summary>
    protected void OnCoinDPurchaseBought()
    {
        // The "ResourcePack" PlayerPrefs flag makes this a one-time grant. A second call, such as
        // a repeated or restored purchase report, adds nothing.
        if (PlayerPrefs.GetInt("ResourcePack", 0) != 1)
        {
            PlayerData.Coins += 150000;

            GameData.CoinsToSpend += 150000;
            ConstructCoinCountTextures();

            //
            //  Skin
            //
            PlayerData.SkinHUnlocked = 1;
            PlayerData.SkinNinjaUnlocked = 1;
            UpdateSkins();


            //
            //  Double Jump
            //
            PlayerData.DoubleJump += 2;
            // The GameData copy and the button Level are both taken from PlayerData after the +=
            // 2, so all three show the same count.
            GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
            StoreButtonDoubleJump.Level = PlayerData.DoubleJump;

            //
            //  Rezzurection
            //
            PlayerData.Resurrection += 2;
            GameData.ResurrectionQuantity = PlayerData.Resurrection;
            StoreButtonResurrection.Level = PlayerData.Resurrection;

            //
            //  Boost
            //
            PlayerData.Boost += 2;
            GameData.BoostQuantity = PlayerData.Boost;
            StoreButtonBoost.Level = PlayerData.Boost;

            //
            //  Super Boost
            //
            PlayerData.SuperBoost += 2;
            GameData.SuperBoostQuantity = PlayerData.SuperBoost;
            StoreButtonSuperBoost.Level = PlayerData.SuperBoost;

            //
            //  Equip New Skins
            //
            UpdateSkins();


            // The flag is set after every grant. Nothing between the check and this line returns
            // early.
            PlayerPrefs.SetInt("ResourcePack", 1);
            AudioManager.PlayShopUpgrade();
            m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();

            // Leaves the current screen once the pack is applied.
            OnBackPressed();
        }
    }

    protected void OnCoinDPurchasePressed()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(COINS_RESOURES_PACK);

    }

    /// <summary>
    /// Largest coin pack, one million coins. It follows the same double-credit pattern as the other
    /// coin packs.
    /// </summary>
    protected void OnCoinEPurchaseBought()
    {
        PlayerData.Coins += 1000000;

        GameData.CoinsToSpend += 1000000;
        ConstructCoinCountTextures();

        AudioManager.PlayShopUpgrade();
        m_CoinCountString = GameData.CoinsToSpend.NumberWithCommas();
    }

    protected void OnCoinEPurchasePressed()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(COINS_BOOST_VIP);

    }

    /// <summary>
    /// Grants 1000 coins for the like, unless a full-screen ad is showing. The like button is
    /// turned off first so it cannot be pressed again in this session. Only PlayerData.Coins is
    /// raised here, and UpdateCoinCount then refreshes the count.
    /// </summary>
    protected void OnFacebookLikePressed()
    {
        if (!AVHouseAdManager.Manager.IsFullscreenAdShowing())
        {
            GUIMoreCoins.ButtonFacebookLike.Active = false;

            PlayerData.Coins += 1000;
            PlayerData.FacebookLiked = 1;

            // Opening the page runs as a coroutine, so the reward and the count update below
            // happen at once, without waiting for the page.
            StartCoroutine(OpenFacebookPage());

            UpdateCoinCount();
        }
    }

    /// <summary>
    /// Fetches house-ad data each time. A player who has not liked the page is sent on to the More
    /// Coins screen. Otherwise the run's score is posted, at most once per run.
    /// </summary>
    private void OnFacebookPressed()
    {
        AVHouseAdManager.Manager.GetXMLFromServer(false);

        if (!AVHouseAdManager.Manager.IsFullscreenAdShowing() && !GameData.HasPostedToFacebook)
        {
            // Going through OnHomePressed before OnMoreCoinsPressed opens More Coins from the home
            // state, not from wherever the press came from.
            if (PlayerData.FacebookLiked == 0)
            {
                OnHomePressed();
                OnMoreCoinsPressed();
            }
            else
            {
                // The flag is set before the post, so any later press this run is stopped by the
                // check above.
                GameData.HasPostedToFacebook = true;
                StringBuilder newPostText = new StringBuilder();
                newPostText.Append("I just got a massive score of ");
                newPostText.Append(((int)GameData.ScoreThisRun).NumberWithCommas());
                newPostText.Append(" on Crazy Gran Run! Try and beat me by downloading Crazy Gran Run!");
                AVFacebookUnity.Instance.PostMessage(newPostText.ToString());
            }
        }
    }

    /// <summary>
    /// Ends the current game and opens More Coins. The ambient street sound plays together with the
    /// forward-menu sound.
    /// </summary>
    private void OnFreeCoinsPressed()
    {
        AVHouseAdManager.Manager.GetXMLFromServer(false);
        templeRunobject.EndGame();
        OpenMoreCoins();
        AudioManager.PlayAmbientStreet();
        AudioManager.PlayMenuForward();

    }

    /// <summary>
    /// Shows the achievements view unless a full-screen house ad is up. The ad data is requested
    /// either way.
    /// </summary>
    private void OnGameCenterAchievementsPressed()
    {
        AVHouseAdManager.Manager.GetXMLFromServer(false);

        if (!AVHouseAdManager.Manager.IsFullscreenAdShowing())
        {
            AVGameCenterUnity.ShowAchievements();
        }
    }

    private void OnGameCenterPressed()
    {
        AVHouseAdManager.Manager.GetXMLFromServer(false);

        if (!AVHouseAdManager.Manager.IsFullscreenAdShowing())
        {
            AVGameCenterUnity.ShowLeaderboards();
        }
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event. The skin is set on every
    /// call, and only the screen for the current state is drawn. States not named in the switch
    /// draw nothing except the achievement overlay.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = SkinOptions;

        switch (GameData.GameState)
        {
            case GameState.MainMenu:
                OnGUIMainMenu();
                break;

            case GameState.MenuStatistics:
                OnGUIStatistics();
                break;

            case GameState.MenuOptions:
                OnGUIOptions();
                break;

            case GameState.MenuStore:
                OnGUIStore();
                break;

            case GameState.MenuMoreCoins:
                OnGUIMoreCoins();
                break;

            case GameState.Playing:
                OnGUIPlaying();
                break;

            case GameState.Pause:
                OnGUIPause();
                break;

            case GameState.Death:
                OnGUIDeath();
                break;
        }

        // The achievement banner is drawn after the screen's content so it appears on top,
        // whatever the state.
        if (m_AchievementShowing)
        {
            AchievementControl.OnDraw(m_ScreenRect);
        }
    }

    /// <summary>
    /// Game-over screen: the back panel and the store button, plus the star and text only when this
    /// run set a new high score.
    /// </summary>
    private void OnGUIDeath()
    {
        GUIGameover.ControlBackPanel.OnDraw(m_ScreenRect);
        GUIGameover.ButtonStore.OnDraw(m_ScreenRect);

        if (GameData.HitHighscore)
        {
            GUI.DrawTexture(GUIGameover.RectHighScoreStar, GUIGameover.TextureHighScoreStar);
            GUI.DrawTexture(GUIGameover.RectHighScoreText, GUIGameover.TextureHighScoreText);
        }
    }

    /// <summary>
    /// The main menu only draws the logo and the play button.
    /// </summary>
    private void OnGUIMainMenu()
    {
        GUI.DrawTexture(m_LogoRect, m_Logo.Texture);
        m_GUIMainMenuPlayButton.OnDraw(m_ScreenRect);
    }

    /// <summary>
    /// The full-screen fade is drawn first so the title, coins and buttons show over a dimmed
    /// scene.
    /// </summary>
    private void OnGUIMoreCoins()
    {
        GUI.DrawTexture(m_ScreenRect, m_FadeTexture);
        GUI.DrawTexture(MoreCoinsTitleRect, MoreCoinsTitleTexture);
        DrawCoins();
        GUIMoreCoins.ButtonCoinPurchaseA.OnDraw(m_ScreenRect);
        GUIMoreCoins.ButtonFacebookLike.OnDraw(m_ScreenRect);
        GUIMoreCoins.ButtonTwitterLike.OnDraw(m_ScreenRect);
        GUIMoreCoins.ButtonRestore.OnDraw(m_ScreenRect);
        m_ControlBackButton.OnDraw(m_ScreenRect);
    }

    /// <summary>
    /// Options screen. Each label texture is drawn only when it is loaded, while the three sliders
    /// and the plus and minus buttons are always drawn.
    /// </summary>
    private void OnGUIOptions()
    {
        GUI.DrawTexture(m_ScreenRect, m_FadeTexture);

        GUI.DrawTexture(OptionsTitleRect, OptionsHeaderTexture.Texture);


        if (OptionsSensitivityTexture.Texture != null)
        {
            GUI.DrawTexture(OptionsSensitivityRect, OptionsSensitivityTexture.Texture);
        }
        m_SensitivitySlider.OnGUI(0);

        if (OptionsSoundTexture.Texture != null)
        {
            GUI.DrawTexture(OptionsSoundRect, OptionsSoundTexture.Texture);
        }
        m_SoundSlider.OnGUI(0);

        if (OptionsMusicTexture.Texture != null)
        {
            GUI.DrawTexture(OptionsMusicRect, OptionsMusicTexture.Texture);
        }
        m_MusicSlider.OnGUI(0);

        MinusA.OnDraw(m_ScreenRect);
        MinusB.OnDraw(m_ScreenRect);
        MinusC.OnDraw(m_ScreenRect);
        PlusA.OnDraw(m_ScreenRect);
        PlusB.OnDraw(m_ScreenRect);
        PlusC.OnDraw(m_ScreenRect);
        m_ControlBackButton.OnDraw(m_ScreenRect);
    }

    /// <summary>
    /// Pause screen: fade, title and the pause panel, in that back-to-front order.
    /// </summary>
    private void OnGUIPause()
    {
        GUI.DrawTexture(m_ScreenRect, m_FadeTexture);
        GUI.DrawTexture(PauseTitleRect, PauseTitleTexture);
        GUIPause.ControlBackPanel.OnDraw(m_ScreenRect);
    }
}
