/*
 * Each test starts the Level_Demo scene in a Run and drives it with a script of "wait", "tap",
 * "drag" and "key" commands. It then checks the GUI calls of the last frame, the text log, the
 * static PlayerData and AchievementData, and the billing inventory. A beforeStart callback seeds
 * saved values before the scene starts. Run.Prefs, passed to a second Run, acts as a restart with
 * the same saved data. The private helpers turn the flat list of GUI calls into store rows, slider
 * values and achievement icons, and find tap targets by their drawn text. PlayerData and Screen
 * are static, so a test that changes Screen puts it back in a finally block.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus (main menu, options, achievements, store, more coins, remove ads) and the
/// purchase setup, driven through the player's Level_Demo scene.
/// </summary>
public class MenuTests
{
	[Fact]
	public void MainMenuShowsItsButtonsInTurnAndEscapeQuits()
	{
		using (Run run = new Run("Level_Demo"))
		{
			// Waits add up, so the checks below run at 0.05 s, 0.15 s and 0.35 s after start,
			// while the buttons arrive in turn.
			run.Do("wait 0.05");
			// Fixed rectangle for the default 640 by 960 screen that the scaling test restores.
			Assert.Equal(new Rect(12.5f, 10, 615, 299), run.Find("m_Logo").Rect);
			Assert.True(run.Drawn("Play"));
			Assert.True(run.Drawn("CustomerButton"));
			Assert.False(run.Drawn("Store"));
			Assert.False(run.Drawn("Settings"));

			run.Do("wait 0.1");
			Assert.True(run.Drawn("Store"));
			Assert.False(run.Drawn("Achievements"));

			run.Do("wait 0.2");
			foreach (string button in new[] { "Play", "Store", "Achievements", "Settings", "CustomerButton", "RemoveAdsButton" })
			{
				Assert.True(run.Drawn(button), button);
			}
			// The Facebook button belongs to the outfit screen and is never part of the main menu.
			Assert.False(run.Drawn("FBButton"));

			// Escape on the main menu logs the quit and stops the engine loop, so Engine.Running
			// turns false inside the using block.
			run.Do("key Escape");
			Assert.Contains("[app] quit", run.Log);
			Assert.False(Engine.Running);
		}
	}

	[Fact]
	public void OptionsShowTheSavedValuesFollowADragAndKeepThemAfterRestart()
	{
		// The sliders map thumb centres from 126.5 to 513.5 pixels onto 0 to 1. A drag ending at x
		// 450 gives (450 - 126.5) / 387 = 323.5 / 387 ≈ 0.836.
		float music = (450f - 126.5f) / 387f;
		string prefs;
		// Set before the scene starts, so the options screen has to read these values rather than
		// defaults.
		using (Run run = new Run("Level_Demo", beforeStart: () =>
		{
			PlayerData.Sensitivity = 0.2f;
			PlayerData.Sound = 0.4f;
			PlayerData.Music = 0.6f;
		}))
		{
			run.Do("wait 0.4", "tap Settings", "wait 0.1");
			// Frame order gives sensitivity, sound and music from top to bottom. For example,
			// music 0.6 puts its thumb centre at 126.5 + 0.6 * 387 = 358.7.
			Assert.Equal(new[] { 0.2f, 0.4f, 0.6f }, SliderPositions(run));

			// A drag at y 717 lands on the music slider. Only that value moves, and the music
			// source volume follows during the drag, before Back is pressed.
			run.Do("drag 150 717 450 717");
			Assert.Equal(new[] { 0.2f, 0.4f, 0.836f }, SliderPositions(run));
			Assert.Equal(music, Run.Get<MenuSys>().m_MusicSource.volume, 3);

			run.Do("tap StyleBackButton", "wait 0.1");
			Assert.True(run.Drawn("m_Logo"));
			Assert.Equal(0.2f, PlayerData.Sensitivity, 3);
			Assert.Equal(0.4f, PlayerData.Sound, 3);
			Assert.Equal(music, PlayerData.Music, 3);
			// Prefs are read only after Back, so they hold what the options screen saved.
			prefs = run.Prefs;
		}
		// A second Run on the saved prefs stands for a restart. The music volume must be applied
		// at start, before the options are opened.
		using (Run run = new Run("Level_Demo", prefs))
		{
			run.Do("wait 0.4");
			Assert.Equal(music, Run.Get<MenuSys>().m_MusicSource.volume, 3);
			run.Do("tap Settings", "wait 0.1");
			Assert.Equal(new[] { 0.2f, 0.4f, 0.836f }, SliderPositions(run));
			// Escape on the options screen leaves it the same way StyleBackButton does.
			run.Do("key Escape", "wait 0.1");
			Assert.True(run.Drawn("m_Logo"));
		}
	}

	[Fact]
	public void ASliderDraggedPastItsEndStopsAtTheEnd()
	{
		using (Run run = new Run("Level_Demo"))
		{
			// y 717 is the music slider and y 317 the sensitivity slider. x 10 lies left of the
			// track start at 126.5 and x 630 right of its end at 513.5, so the values clamp to 0
			// and 1.
			run.Do("wait 0.4", "tap Settings", "wait 0.1", "drag 300 717 10 717", "drag 300 317 630 317");
			Assert.Equal(0f, Run.Get<MenuSys>().m_MusicSource.volume);
			run.Do("tap StyleBackButton");
			Assert.Equal(0f, PlayerData.Music);
			Assert.Equal(1f, PlayerData.Sensitivity);
		}
	}

	[Fact]
	public void AchievementsListAllWithTheSavedStatsScrollAndShowTheLeaderboard()
	{
		using (Run run = new Run("Level_Demo", beforeStart: () =>
		{
			PlayerData.Coins = 12345;
			PlayerData.BestScore = 67890;
			PlayerData.MostCoins = 321;
			PlayerData.FurthestDistance = 4567;
			PlayerData.TotalCoins = 34567;
			PlayerData.TotalDistance = 89012;
		}))
		{
			run.Do("wait 0.4", "tap Achievements", "wait 0.1");
			// The first value is not seeded. It reads 1 with no achievement complete and 2 with
			// one complete (see the banner test). The other six are the seeded stats in order,
			// with thousands separators.
			Assert.Equal(new[] { "1", "12,345", "67,890", "321", "4,567", "34,567", "89,012" },
				run.Frame.Where(c => c.Name == "StyleAchievementStatText").Select(c => c.Text));
			Assert.True(run.Drawn("DownArrow"));
			Assert.False(run.Drawn("UpArrow"));

			// AchievementIcons leaves the list scrolled to the bottom, which is why the arrows
			// swap afterwards.
			Dictionary<string, string> icons = AchievementIcons(run);
			Assert.Equal(31, icons.Count);
			Assert.All(icons.Values, icon => Assert.Equal("TextureAchievementOff", icon));
			Assert.True(run.Drawn("UpArrow"));
			Assert.False(run.Drawn("DownArrow"));
			// Dragging 700 pixels down from the bottom lands mid-list, where both arrows show.
			run.Do("drag 320 100 320 800");
			Assert.True(run.Drawn("UpArrow"));
			Assert.True(run.Drawn("DownArrow"));

			run.Do("tap StyleLeaderboardMoreButton");
			Assert.Contains("Google Play: leaderboard YOUR_LEADERBOARD_ID shown", run.Log);
			run.Do("tap StyleBackButton", "wait 0.1");
			Assert.True(run.Drawn("m_Logo"));
		}
	}

	[Fact]
	public void StoreListsFourteenRowsSellsWhatTheCoinsAllowAndEveryUpgradeCompletesAchievement14()
	{
		using (Run run = new Run("Level_Demo", beforeStart: () => PlayerData.Coins = 5000))
		{
			run.Do("wait 0.4", "tap Store", "wait 0.2");
			Assert.Equal("5,000", run.Find("StyleCoinsText").Text);
			Assert.True(run.Drawn("DownArrow"));
			Assert.False(run.Drawn("UpArrow"));
			// Keyed by icon name, because that stays the same while a row's description and price
			// change with its level.
			Dictionary<string, string[]> rows = Rows(run).ToDictionary(r => r[0]);
			Assert.Equal(new[] { "SlowTimeIcon", "Unlock the Time Slow powerup.\nSlows time when picked up.", "UpgradeLevel0", "500" }, rows["SlowTimeIcon"]);

			// 5,000 - 500 = 4,500. The row then moves to level 1 with a new description and the
			// next price, 1,500.
			TapRow(run, "Unlock the Time Slow");
			Assert.Equal(4500, PlayerData.Coins);
			Assert.Equal(1, PlayerData.TimeSlow);
			Assert.Equal("4,500", run.Find("StyleCoinsText").Text);
			Assert.Equal(new[] { "SlowTimeIcon", "Slows time when picked up.\nSlows time for 6 seconds.", "UpgradeLevel1", "1,500" }, Rows(run)[0]);

			// Each of these unlocks costs 500. After the drag scrolls the Magnet and double-coin
			// rows into view, six unlocks have taken 5,000 down to 2,000.
			TapRow(run, "Unlock the Sprint");
			TapRow(run, "Unlock the Invincibility");
			TapRow(run, "Unlock the Coin Multiplier");
			run.Do("drag 320 700 320 152");
			TapRow(run, "Unlock the Magnet");
			// The sixth unlock completes achievement 14, but its banner is drawn only after the
			// next wait.
			Assert.False(run.Drawn("AchievementIcon"));
			TapRow(run, "Adds double value coins");
			run.Do("wait 0.1");
			Assert.True(run.Drawn("AchievementIcon"));
			Assert.Equal(1, AchievementData.Achievements[14].Progress);
			Assert.Equal(2000, PlayerData.Coins);

			// Double Jump costs the remaining 2,000. Resurrection with 0 coins then buys nothing.
			TapRow(run, "Double Jump - ");
			Assert.Equal(0, PlayerData.Coins);
			Assert.Equal(1, PlayerData.DoubleJump);
			Assert.Equal("1", Rows(run).First(r => r[0] == "DoubleJumpIcon")[2]);
			TapRow(run, "Resurrection - ");
			Assert.Equal(0, PlayerData.Coins);
			Assert.Equal(0, PlayerData.Resurrection);

			// Rows come only from what is on screen, so three passes, each followed by a 548-pixel
			// scroll, collect every row. Rows seen twice overwrite themselves in the dictionary.
			for (int drag = 0; drag < 3; drag++)
			{
				foreach (string[] row in Rows(run))
				{
					rows[row[0]] = row;
				}
				run.Do("drag 320 700 320 152");
			}
			// Of the 14 rows, 6 have level bars and 5 have counts. The remaining 3 permanent items
			// leave column 2 empty.
			Assert.Equal(14, rows.Count);
			Assert.Equal(6, rows.Values.Count(r => r[2].StartsWith("UpgradeLevel")));
			Assert.Equal(5, rows.Values.Count(r => r[2].Length > 0 && char.IsDigit(r[2][0])));
			Assert.Equal(new[] { "PermaSuperBoost", "Permanent Super Boost.\nGives you infinite\nSuper Boosts!", string.Empty, "350,000" }, Rows(run).Last());
			Assert.True(run.Drawn("UpArrow"));
			Assert.False(run.Drawn("DownArrow"));

			run.Do("tap StyleMoreGameButton");
			Assert.Contains("[url] opened https://play.google.com/store/apps/details", run.Log);
			run.Do("tap StyleBackButton", "wait 0.1");
			Assert.True(run.Drawn("m_Logo"));
		}
	}

	[Fact]
	public void MoreCoinsPacksRewardsAndVideoPayAndBackReturnsToTheStore()
	{
		using (Run run = new Run("Level_Demo"))
		{
			// MoreCoins opens from the store, not from the main menu.
			run.Do("wait 0.4", "tap Store", "wait 0.2", "tap StyleMoreCoinsButton", "wait 0.1");
			Assert.True(run.Drawn("MoreCoinsTitleTexture"));
			foreach (string pack in new[] { "MoreCoinsBronze", "MoreCoinsSilver", "MoreCoinsGold", "MoreCoinsGoldLarge", "MoreCoinsDiamond" })
			{
				// Each pack tap starts a purchase. Here every purchase fails, so coins stay at 0
				// until a product is added to the inventory by hand.
				run.Do("tap " + pack, "wait 0.05");
			}
			foreach (string product in new[] { MenuSys.COINS_ITEM, MenuSys.COINS_BOOST, MenuSys.COINS_BOOST_LAGER, MenuSys.COINS_BOOST_VIP, MenuSys.COINS_RESOURES_PACK })
			{
				Assert.Contains("Billing: purchase " + product + "\n", run.Log);
			}
			Assert.Equal(5, Count(run.Log, "Product Purchase Failed: 1 "));
			Assert.Equal(0, PlayerData.Coins);

			// Marking the product as owned and then consuming it is the path by which a bought
			// pack pays out. COINS_ITEM pays 4,999.
			SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.AddPurchase(MenuSys.COINS_ITEM);
			Run.Get<MenuSys>().consume(MenuSys.COINS_ITEM);
			run.Do("wait 0.05");
			Assert.Equal(4999, PlayerData.Coins);
			Assert.Equal("4,999", run.Find("StyleCoinsText").Text);

			// The three rewards together add 1,000 + 250 + 100 = 1,350 coins. Each social icon
			// opens its page and stops being drawn once it has been claimed.
			run.Do("tap Facebook250Icon", "tap Twitter250Icon", "tap Restore", "wait 0.05");
			Assert.Equal(4999 + 1000 + 250 + 100, PlayerData.Coins);
			Assert.Equal("6,349", run.Find("StyleCoinsText").Text);
			Assert.Contains("[url] opened https://www.facebook.com/", run.Log);
			Assert.Contains("[url] opened https://twitter.com/", run.Log);
			Assert.Contains("Ads: video shown (rewardedVideo)", run.Log);
			Assert.False(run.Drawn("Facebook250Icon"));
			Assert.False(run.Drawn("Twitter250Icon"));

			// Back from More Coins returns to the store, not to the main menu.
			run.Do("tap StyleBackButton", "wait 0.1");
			Assert.True(run.Drawn("StoreTitleTexture"));
			Assert.Equal("6,349", run.Find("StyleCoinsText").Text);
		}
	}

	[Fact]
	public void RemoveAdsStartsThePurchaseAndAnOwnedOneHidesTheAdsForGood()
	{
		string prefs;
		using (Run run = new Run("Level_Demo"))
		{
			// The purchase fails, so the button stays and the banner is not hidden.
			run.Do("wait 0.4", "tap RemoveAdsButton", "wait 0.05");
			Assert.Contains("Billing: ProductPurchased " + MenuSys.COINS_REMOVE_ADD + ": failed", run.Log);
			Assert.True(run.Drawn("RemoveAdsButton"));
			Assert.DoesNotContain("RevMob: banner hidden", run.Log);

			// An owned and consumed remove-ads product hides the banner and the button, and on the
			// More Coins screen it also hides Restore.
			SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.AddPurchase(MenuSys.COINS_REMOVE_ADD);
			Run.Get<MenuSys>().consume(MenuSys.COINS_REMOVE_ADD);
			run.Do("wait 0.05");
			Assert.Contains("RevMob: banner hidden", run.Log);
			Assert.False(run.Drawn("RemoveAdsButton"));

			run.Do("tap Store", "wait 0.2", "tap StyleMoreCoinsButton", "wait 0.1");
			Assert.True(run.Drawn("MoreCoinsBronze"));
			Assert.False(run.Drawn("Restore"));
			prefs = run.Prefs;
		}
		// After a restart the button stays hidden, so the ownership was saved in the prefs.
		using (Run run = new Run("Level_Demo", prefs))
		{
			run.Do("wait 0.4");
			Assert.True(run.Drawn("Settings"));
			Assert.False(run.Drawn("RemoveAdsButton"));
		}
	}

	[Fact]
	public void PurchaseSetupAddsTheProductsConsumesWhatIsOwnedAndEndsInited()
	{
		// Owning COINS_BOOST before start makes the purchase setup find it and consume it.
		using (Run run = new Run("Level_Demo", beforeStart: () =>
			SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.AddPurchase(MenuSys.COINS_BOOST)))
		{
			// Setup has not run yet at construction. It finishes within the first 0.1 s.
			Assert.False(MenuSys.isInited);
			run.Do("wait 0.1");
			foreach (string product in new[] { MenuSys.COINS_ITEM, MenuSys.COINS_BOOST, MenuSys.COINS_BOOST_LAGER, MenuSys.COINS_BOOST_VIP, MenuSys.COINS_RESOURES_PACK, MenuSys.COINS_REMOVE_ADD })
			{
				Assert.Contains("Billing: product added " + product + "\n", run.Log);
			}
			Assert.Contains("Billing: BillingSetupFinished: ok", run.Log);
			Assert.Contains("Billing: retrieving details of 6 products", run.Log);
			Assert.Contains("Billing: RetrieveProducsFinished: ok", run.Log);
			Assert.Contains("Billing: ProductConsumed " + MenuSys.COINS_BOOST + ": ok", run.Log);
			// Only the one owned product is consumed, paying 50,000. The other five are added and
			// queried but not consumed.
			Assert.Equal(1, Count(run.Log, "Billing: consume "));
			Assert.Equal(50000, PlayerData.Coins);
			Assert.True(MenuSys.isInited);
		}
	}

	[Fact]
	public void AShortDragOnAStoreRowScrollsWithoutBuyingAndATapOnItBuys()
	{
		using (Run run = new Run("Level_Demo", beforeStart: () => PlayerData.Coins = 5000))
		{
			// Two 40-pixel drags that start on a store row and end on it must scroll, not buy.
			run.Do("wait 0.4", "tap Store", "wait 0.2", "drag 320 650 320 610", "drag 320 610 320 650");
			Assert.Equal(5000, PlayerData.Coins);
			Assert.Equal(0, PlayerData.CoinMultiplier);
			TapRow(run, "Unlock the Coin Multiplier");
			Assert.Equal(4500, PlayerData.Coins);
			Assert.Equal(1, PlayerData.CoinMultiplier);
		}
	}

	[Fact]
	public void UpgradesStopAtLevelFivePermanentAbilitiesSellOnceAndShortCoinsBuyNothing()
	{
		// TimeSlow at level 4 puts the first row one step below the level-5 cap.
		using (Run run = new Run("Level_Demo", beforeStart: () =>
		{
			PlayerData.TimeSlow = 4;
			PlayerData.Coins = 130300;
		}))
		{
			run.Do("wait 0.4", "tap Store", "wait 0.2");
			// The level-5 step costs 10,000, so 130,300 - 10,000 = 120,300. The second tap, on a
			// "full" row, charges nothing.
			Assert.Equal("10,000", Rows(run)[0][3]);
			TapRow(run, "Slows time");
			Assert.Equal(new[] { "SlowTimeIcon", "Slows time when picked up.\nSlows time for 10 seconds.", "UpgradeLevel5", "full" }, Rows(run)[0]);
			TapRow(run, "Slows time");
			Assert.Equal(5, PlayerData.TimeSlow);
			Assert.Equal(120300, PlayerData.Coins);

			// Two 680-pixel scrolls bring the permanent rows into view.
			run.Do("drag 320 780 320 100", "drag 320 780 320 100");
			// The first tap charges 120,000 and leaves 300. The second tap finds the item owned
			// and charges nothing.
			TapRow(run, "Permanent Double Jump");
			TapRow(run, "Permanent Double Jump");
			Assert.Equal(1, PlayerData.PermaDoubleJump);
			Assert.Equal(300, PlayerData.Coins);
			Assert.Equal("300", run.Find("StyleCoinsText").Text);
			Assert.Equal("full", Rows(run).First(r => r[0] == "PermaDoubleJump")[3]);

			// 300 coins cannot buy Permanent Boost. The drag back to the top shows Sprint, which
			// costs 500, so that tap buys nothing either.
			TapRow(run, "Permanent Boost");
			run.Do("drag 320 200 320 2000");
			TapRow(run, "Unlock the Sprint");
			Assert.Equal(0, PlayerData.PermaBoost);
			Assert.Equal(0, PlayerData.Sprint);
			Assert.Equal(300, PlayerData.Coins);
		}
	}

	[Fact]
	public void OnlyAnOwnedProductIsConsumedAndOnlyOnce()
	{
		using (Run run = new Run("Level_Demo"))
		{
			run.Do("wait 0.4");
			MenuSys menu = Run.Get<MenuSys>();
			menu.consume(MenuSys.COINS_BOOST_VIP);
			run.Do("wait 0.05");
			// Consuming a product that is not owned fails with code 8 and pays nothing.
			Assert.Contains("Product Consume Failed: 8 ", run.Log);
			Assert.Equal(0, PlayerData.Coins);

			SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.AddPurchase(MenuSys.COINS_BOOST_VIP);
			// Of two consumes of one owned purchase, one pays 1,000,000 and the other fails with
			// code 8, bringing the failures to two.
			menu.consume(MenuSys.COINS_BOOST_VIP);
			menu.consume(MenuSys.COINS_BOOST_VIP);
			run.Do("wait 0.05");
			Assert.Equal(2, Count(run.Log, "Product Consume Failed: 8 "));
			Assert.Equal(1000000, PlayerData.Coins);
		}
	}

	[Fact]
	public void ResourcePackPaysOnceAndSocialRewardsStayClaimedAfterRestart()
	{
		string prefs;
		using (Run run = new Run("Level_Demo"))
		{
			// The social rewards are claimed first, so the restart below can check that they stay
			// claimed.
			run.Do("wait 0.4", "tap Store", "wait 0.2", "tap StyleMoreCoinsButton", "wait 0.1", "tap Facebook250Icon", "tap Twitter250Icon");
			for (int i = 0; i < 2; i++)
			{
				SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.AddPurchase(MenuSys.COINS_RESOURES_PACK);
				Run.Get<MenuSys>().consume(MenuSys.COINS_RESOURES_PACK);
				// The second purchase of the pack pays nothing. 151,250 is one pack plus the two
				// social rewards. After each consume the screen is back at the store.
				run.Do("wait 0.1");
			}
			Assert.True(run.Drawn("StoreTitleTexture"));
			Assert.Equal(151250, PlayerData.Coins);
			Assert.Equal(1, PlayerData.SkinHUnlocked);
			Assert.Equal(1, PlayerData.SkinNinjaUnlocked);
			Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { PlayerData.DoubleJump, PlayerData.Resurrection, PlayerData.Boost, PlayerData.SuperBoost });

			run.Do("tap StyleMoreCoinsButton", "wait 0.1");
			// The owned resource pack is not offered again.
			Assert.True(run.Drawn("MoreCoinsGoldLarge"));
			Assert.False(run.Drawn("MoreCoinsDiamond"));
			prefs = run.Prefs;
		}
		using (Run run = new Run("Level_Demo", prefs))
		{
			run.Do("wait 0.4", "tap Store", "wait 0.2", "tap StyleMoreCoinsButton", "wait 0.1");
			Assert.True(run.Drawn("MoreCoinsBronze"));
			Assert.False(run.Drawn("Facebook250Icon"));
			Assert.False(run.Drawn("Twitter250Icon"));
		}
	}

	[Fact]
	public void AchievementBannerShowsOnlyWhenFirstCompletedAndProgressIsKept()
	{
		string prefs;
		// An outfit unlocked before start completes the "New Look" achievement the first time the
		// store opens.
		using (Run run = new Run("Level_Demo", beforeStart: () => PlayerData.SkinBUnlocked = 1))
		{
			run.Do("wait 0.4", "tap Store", "wait 0.1");
			Assert.True(run.Drawn("AchievementIcon"));
			// On the second visit the achievement is already complete, so no banner is shown.
			run.Do("wait 1", "tap StyleBackButton", "wait 0.4", "tap Store", "wait 0.1");
			Assert.False(run.Drawn("AchievementIcon"));
			prefs = run.Prefs;
		}
		using (Run run = new Run("Level_Demo", prefs))
		{
			run.Do("wait 0.4", "tap Achievements", "wait 0.1");
			// One completed achievement makes this first stat 2.
			Assert.Equal("2", run.Find("StyleAchievementStatText").Text);
			Dictionary<string, string> icons = AchievementIcons(run);
			Assert.Equal("TextureAchievementOn", icons["New Look"]);
			Assert.Equal(30, icons.Values.Count(icon => icon == "TextureAchievementOff"));
		}
	}

	[Fact]
	public void ControlsAreScaledAndAnchoredInTheirParentAndAHiddenParentKeepsItsChildren()
	{
		try
		{
			using (Run run = new Run("Level_Demo", beforeStart: () =>
			{
				// Screen is static, so the finally block restores 640 by 960 for the other tests
				// whatever happens here.
				Screen.width = 960;
				Screen.height = 1280;
			}))
			{
				run.Do("wait 0.4");
				// Play and Store are centred, since (960 - 555) / 2 = 202.5. Settings ends flush
				// with the right edge, since 750 + 210 = 960.
				AssertRect(run.Find("Play"), 202.5, 894.5, 555, 183);
				AssertRect(run.Find("Store"), 202.5, 1067, 555, 183);
				AssertRect(run.Find("Settings"), 750, 1067, 210, 183);

				run.Do("tap CustomerButton", "wait 0.1");
				// The panel itself is not drawn, yet its children are still placed and drawn
				// inside it.
				Assert.False(run.Drawn("TexturePanel"));
				AssertRect(run.Find("TextureScore"), 368, 53.33, 225.33, 94.67);
				AssertRect(run.Find("StyleStatsText"), 410.67, 266.67, 266.67, 54.67);
			}
		}
		finally
		{
			Screen.width = 640;
			Screen.height = 960;
		}
	}

	/// <summary>
	/// Each visible store row as icon, description, level bar or count, and price or "full".
	/// </summary>
	private static List<string[]> Rows(Run run)
	{
		List<string[]> rows = new List<string[]>();
		string[] row = null;
		foreach (GUI.Call call in run.Frame)
		{
			if (call.Name == "RowStyle")
			{
				// RowStyle opens a new row. Columns 2 and 3 start empty for rows that have no
				// level, count, price or "full" mark.
				rows.Add(row = new[] { null, null, string.Empty, string.Empty });
			}
			else if (row == null)
			{
				// Calls before the first row, or after a row has been closed, belong to no row.
				continue;
			}
			else if (row[0] == null)
			{
				// The first call after RowStyle is taken as the row's icon.
				row[0] = call.Name;
			}
			else if (call.Name == "DescriptionStyle")
			{
				row[1] = call.Text;
			}
			else if (call.Name.StartsWith("UpgradeLevel"))
			{
				row[2] = call.Name;
			}
			else if (call.Name == "CountStyle")
			{
				row[2] = call.Text;
			}
			else if (call.Name == "PriceStyle")
			{
				row[3] = call.Text;
			}
			else if (call.Name == "FullyUpgradedTexture")
			{
				row[3] = "full";
			}
			else if (call.Name == "FadeTexture")
			{
				// FadeTexture closes the row, so calls drawn after it are not added to the last
				// row.
				row = null;
			}
		}
		return rows;
	}

	/// <summary>
	/// Taps the store row whose description starts with the given text.
	/// </summary>
	private static void TapRow(Run run, string description)
	{
		// First throws when no visible row matches, so the row has to be on screen first.
		GUI.Call label = run.Frame.First(c => c.Name == "DescriptionStyle" && c.Text.StartsWith(description));
		// Taps the centre of the description label. The invariant culture writes the coordinates
		// with a dot whatever the current culture is.
		run.Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", label.Centre.x, label.Centre.y));
	}

	/// <summary>
	/// Scrolls the achievements screen to the bottom, noting the icon drawn with each title.
	/// </summary>
	private static Dictionary<string, string> AchievementIcons(Run run)
	{
		Dictionary<string, string> icons = new Dictionary<string, string>();
		// Five drags of 700 pixels upward move the list to its bottom. Titles seen on more than
		// one page are stored once, because they are keyed by title.
		for (int drag = 0; drag < 5; drag++)
		{
			List<GUI.Call> frame = run.Frame.ToList();
			// Stops one call before the end, so that i + 1, the icon drawn after a title, is
			// always in range.
			for (int i = 0; i < frame.Count - 1; i++)
			{
				if (frame[i].Name == "StyleAchievementTitleText")
				{
					icons[frame[i].Text] = frame[i + 1].Name;
				}
			}
			run.Do("drag 320 800 320 100");
		}
		return icons;
	}

	private static float[] SliderPositions(Run run)
	{
		return run.Frame.Where(c => c.Name == "m_SliderThumbTexture")
			.Select(c => (float)System.Math.Round((c.Rect.x + c.Rect.width / 2f - 126.5f) / 387f, 3)).ToArray();
	}

	private static void AssertRect(GUI.Call call, double x, double y, double width, double height)
	{
		// A tolerance of 0.1 pixel lets two-decimal expectations such as 53.33 match scaled
		// values.
		Assert.Equal(x, call.Rect.x, 0.1);
		Assert.Equal(y, call.Rect.y, 0.1);
		Assert.Equal(width, call.Rect.width, 0.1);
		Assert.Equal(height, call.Rect.height, 0.1);
	}

	private static int Count(string text, string part)
	{
		// Counts non-overlapping occurrences. For example, three copies of a 10-character line
		// remove 30 characters, and 30 / 10 = 3.
		return (text.Length - text.Replace(part, string.Empty).Length) / part.Length;
	}
}
