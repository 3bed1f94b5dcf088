/*
 * Each test starts the Level_Demo scene in a Run, plays it with timed "wait", "tap", "drag" and
 * "key" commands, and checks GameData for the live run and PlayerData for the saved values. It
 * also checks the last frame's GUI calls and the log. The helpers read HUD and game-over texts
 * from the frame, find the resume countdown and the carousel's highlighted dot, and count log
 * lines. Die ends a run through GamePlayer.KillPlayer and waits for the death screen. As in the
 * menu tests, Run.Prefs fed to a second Run stands for a restart with the same saved data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The run, its HUD, boosts, pause, tutorial and the game-over and outfit screen, played
/// through the Level_Demo scene.
/// </summary>
public class RunTests
{
    /// <summary>
    /// Logged when a store page opens. On the outfit screen both the Facebook and the Twitter
    /// button open it.
    /// </summary>
    private const string StorePage = "[url] opened https://play.google.com/store/apps/details?id=";

    private static string[] Texts(Run run, string style)
    {
        return run.Frame.Where(c => c.Name == style).Select(c => c.Text).ToArray();
    }

    private static string Countdown(Run run)
    {
        // The resume countdown is the only label drawn without a style name. Null means no
        // countdown is on screen.
        GUI.Call label = run.Frame.FirstOrDefault(c => c.Kind == "Label" && string.IsNullOrEmpty(c.Name));
        return label == null ? null : label.Text;
    }

    /// <summary>
    /// The carousel index that the game-over screen's highlighted dot stands for.
    /// </summary>
    private static int SelectedDot(Run run)
    {
        // Sorting by x puts the dots in carousel order. Nine dots are expected, one per outfit,
        // and the result is -1 if none is highlighted.
        List<GUI.Call> dots = run.Frame.Where(c => c.Name == "TextureCharacterDot" || c.Name == "TextureCharacterDotSelect")
            .OrderBy(c => c.Rect.x).ToList();
        Assert.Equal(9, dots.Count);
        return dots.FindIndex(c => c.Name == "TextureCharacterDotSelect");
    }

    private static int Count(string log, string line)
    {
        // Regex.Escape makes the search literal, so the brackets in lines such as "[sound]
        // DistanceAchieved" match as text.
        return Regex.Matches(log, Regex.Escape(line)).Count;
    }

    private static void Die(Run run)
    {
        Run.Get<GamePlayer>().KillPlayer("hit a bin");
        // Half a second is enough for the death screen to be drawn before the caller checks it.
        run.Do("wait 0.5");
    }

    [Fact]
    public void PlayStartsARunWhoseHudShowsScoreCoinsMultiplierAndPause()
    {
        using (Run run = new Run("Level_Demo"))
        {
            // One second of running covers 15 to 25 metres. At the 1x multiplier the score shown
            // equals the distance, and the coin count is 0.
            run.Do("wait 0.5", "tap Play", "wait 1");

            Assert.False(run.Drawn("Play"));
            Assert.True(run.Drawn("StylePauseButton"));
            Assert.Equal(new[] { "0" }, Texts(run, "StyleGameText"));
            Assert.Equal(new[] { "1x" }, Texts(run, "StyleGameOverUpgradesAvailable"));
            int distance = GameData.DistanceThisRun;
            Assert.InRange(distance, 15, 25);
            Assert.Equal(new[] { distance.ToString() }, Texts(run, "StyleScoreRect"));

            run.Do("wait 1");
            Assert.InRange(GameData.DistanceThisRun, distance + 15, distance + 25);
            Assert.Equal(new[] { GameData.DistanceThisRun.ToString() }, Texts(run, "StyleScoreRect"));
        }
    }

    [Fact]
    public void BoostButtonsShowInTheFirst50MetresAndATapSpendsOneAndStartsIt()
    {
        // The boost buttons appear only when the player owns that boost. The second Run, with none
        // owned, checks that they stay hidden.
        using (Run run = new Run("Level_Demo", beforeStart: () =>
        {
            PlayerData.Boost = 2;
            PlayerData.SuperBoost = 1;
            PlayerData.SuperResurrection = 1;
        }))
        {
            run.Do("wait 0.5", "tap Play", "wait 0.1");
            Assert.True(run.Drawn("ButtonSuperResurrection"));
            Assert.True(run.Drawn("ButtonBoost"));
            Assert.True(run.Drawn("ButtonSuperBoost"));

            // Tapping spends the one super resurrection, activates it and hides its button.
            run.Do("tap ButtonSuperResurrection", "wait 0.1");
            Assert.Equal(0, PlayerData.SuperResurrection);
            Assert.True(GameData.IsSuperResurrectionActive);
            Assert.False(run.Drawn("ButtonSuperResurrection"));

            int start = GameData.DistanceThisRun;
            // Starting a boost hides both boost buttons while it lasts.
            run.Do("tap ButtonBoost", "wait 0.1");
            Assert.Equal(1, PlayerData.Boost);
            Assert.True(GameData.IsBoosting);
            Assert.False(run.Drawn("ButtonBoost"));
            Assert.False(run.Drawn("ButtonSuperBoost"));

            // After the boost ends the run has gone past the first 50 metres, so the button does
            // not come back. The run covers BoostDistance plus at most 20 metres of normal
            // running.
            run.Do("wait 10.5");
            Assert.False(GameData.IsBoosting);
            Assert.InRange(GameData.DistanceThisRun, start + PlayerData.BoostDistance, start + PlayerData.BoostDistance + 20);
            Assert.False(run.Drawn("ButtonBoost"));
        }
        using (Run run = new Run("Level_Demo"))
        {
            run.Do("wait 0.5", "tap Play", "wait 0.1");
            Assert.False(run.Drawn("ButtonSuperResurrection"));
            Assert.False(run.Drawn("ButtonBoost"));
            Assert.False(run.Drawn("ButtonSuperBoost"));
        }
    }

    [Fact]
    public void PauseStopsTheRunResumeCountsDownAndMainMenuRecordsIt()
    {
        using (Run run = new Run("Level_Demo"))
        {
            // Pausing sets the time scale to 0. The pause screen shows the distance, 0 coins and a
            // multiplier of 1.
            run.Do("wait 0.5", "tap Play", "wait 1", "tap StylePauseButton", "wait 0.1");
            int distance = GameData.DistanceThisRun;
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(new[] { distance.ToString() }, Texts(run, "StyleScoreText"));
            Assert.Equal(new[] { distance.ToString(), "0", "1" }, Texts(run, "StyleStatsText"));
            run.Do("wait 1");
            Assert.Equal(distance, GameData.DistanceThisRun);

            // Resume counts down 3, 2, 1, one second each, with the run still frozen. Only after
            // the third second does the distance grow again.
            run.Do("tap StylePauseResumeButton", "wait 0.1");
            Assert.Equal("3", Countdown(run));
            run.Do("wait 1");
            Assert.Equal("2", Countdown(run));
            run.Do("wait 1");
            Assert.Equal("1", Countdown(run));
            Assert.Equal(distance, GameData.DistanceThisRun);
            run.Do("wait 1");
            Assert.Null(Countdown(run));
            Assert.True(GameData.DistanceThisRun > distance);

            // The P key pauses as well.
            run.Do("key P", "wait 0.1");
            Assert.Equal(0f, Time.timeScale);
            Assert.True(run.Drawn("StylePauseResumeButton"));
            // Waiting 3.2 s gets past the countdown, and Escape then pauses the run again.
            run.Do("tap StylePauseResumeButton", "wait 3.2", "key Escape", "wait 0.1");
            Assert.Equal(0f, Time.timeScale);
            distance = GameData.DistanceThisRun;
            Assert.Equal(new[] { distance.ToString(), "0", "1" }, Texts(run, "StyleStatsText"));

            // Main menu from the pause screen ends the run. It hides the "Gran" renderers,
            // restores the time scale to 1 and records the distance as best score, furthest
            // distance and total distance.
            run.Do("tap StyleMainMenuButton", "wait 1");
            Assert.True(run.Drawn("Play"));
            Assert.True(run.Drawn("Store"));
            Assert.DoesNotContain((Renderer[])UnityEngine.Object.FindObjectsOfType(typeof(Renderer)), r => r.enabled && r.name.StartsWith("Gran"));
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal((float)distance, PlayerData.BestScore);
            Assert.Equal(distance, PlayerData.FurthestDistance);
            Assert.Equal(distance, PlayerData.TotalDistance);
            Assert.Equal(distance, GameData.DistanceThisRun);
        }
    }

    [Fact]
    public void FirstRunShowsTheTutorialHintsAndEvery250MetresTheDistancePanel()
    {
        string[] shown = { "ChavBashTex", "JumpTex", "TexUpArrow", "SlideTex", "TexDownArrow", "CornerTex", "TexLeftArrow", "TexRightArrow", "TiltTex", "MultiplierTex" };
        Dictionary<string, int> first = new Dictionary<string, int>();
        Dictionary<string, int> last = new Dictionary<string, int>();
        HashSet<string> panels = new HashSet<string>();
        HashSet<float> panelX = new HashSet<float>();
        string prefs;
        using (Run run = new Run("Level_Demo"))
        {
            run.Do("wait 0.5", "tap Play");
            // Polls every 0.05 s up to 1,010 metres, noting the first and last distance at which
            // each hint is drawn, every distance-panel text and the panel's x positions.
            while (GameData.DistanceThisRun < 1010)
            {
                run.Do("wait 0.05");
                foreach (GUI.Call call in run.Frame)
                {
                    if (shown.Contains(call.Name))
                    {
                        if (!first.ContainsKey(call.Name))
                        {
                            first[call.Name] = GameData.DistanceThisRun;
                        }
                        last[call.Name] = GameData.DistanceThisRun;
                    }
                    if (call.Name == "StyleDistanceText")
                    {
                        panels.Add(call.Text);
                    }
                    if (call.Name == "stChavsBashedBack")
                    {
                        panelX.Add(call.Rect.x);
                    }
                }
            }

            // Expected first distances for each entry of shown, in the same order, with one metre
            // of slack for the polling step.
            int[] at = { 50, 175, 225, 350, 400, 525, 600, 650, 725, 1000 };
            for (int i = 0; i < shown.Length; i++)
            {
                Assert.InRange(first[shown[i]], at[i], at[i] + 1);
            }
            // These five hints stay on screen for 60 to 70 metres. The arrows and the multiplier
            // hint are not timed.
            foreach (string hint in new[] { "ChavBashTex", "JumpTex", "SlideTex", "CornerTex", "TiltTex" })
            {
                Assert.InRange(last[hint] - first[hint], 60, 70);
            }
            // Sorted as strings, so "1,000m" comes before "250m".
            Assert.Equal(new[] { "1,000m", "250m", "500m", "750m" }, panels.OrderBy(p => p));
            Assert.Equal(4, Count(run.Log, "[sound] DistanceAchieved"));
            // The panel rests at x -15 and slides in from further left, so smaller x values were
            // also seen.
            Assert.Equal(-15f, panelX.Max());
            Assert.True(panelX.Min() < -15f);

            // Dying after the tutorial run saves Tutorial as 1. The restarted run then shows no
            // hint for 15 seconds.
            Die(run);
            Assert.Equal(1, PlayerData.Tutorial);
            prefs = run.Prefs;
        }
        using (Run run = new Run("Level_Demo", prefs: prefs))
        {
            run.Do("wait 0.5", "tap Play");
            for (int i = 0; i < 30; i++)
            {
                run.Do("wait 0.5");
                Assert.DoesNotContain(run.Frame, c => shown.Contains(c.Name));
            }
        }
    }

    [Fact]
    public void GameOverScreenShowsTheRunAndItsOutfitCarouselUnlocksAndEquips()
    {
        using (Run run = new Run("Level_Demo", beforeStart: () =>
        {
            PlayerData.Coins = 20000;
            PlayerData.Magnet = 5;
            PlayerData.TripleValue = 5;
            // Achievement 26 completed before start gives the 2x multiplier shown on the outfit
            // screen.
            PlayerPrefs.SetInt("Achievement26", 1);
        }))
        {
            run.Do("wait 0.5", "tap CustomerButton", "wait 0.5");
            Assert.Equal("2x", Texts(run, "StyleStatsText")[2]);
            run.Do("tap Home", "wait 0.5", "tap Play", "wait 1");
            Die(run);
            Assert.Equal(new[] { ((int)GameData.ScoreThisRun).ToString() }, Texts(run, "StyleScoreText"));
            Assert.Equal(new[] { GameData.DistanceThisRun + "m", "20,000", "2x" }, Texts(run, "StyleStatsText"));
            Assert.True(run.Drawn("TextureStoreCount"));
            Assert.Equal(new[] { "4" }, Texts(run, "StyleStoreCounterText"));
            Assert.True(run.Drawn("TextureHighScoreStar"));
            Assert.Equal(0, SelectedDot(run));

            // Dragging left moves to the next outfit and dragging right moves back.
            run.Do("drag 500 300 200 300", "wait 0.5");
            Assert.Equal(1, SelectedDot(run));
            run.Do("drag 200 300 500 300", "wait 0.5");
            Assert.Equal(0, SelectedDot(run));
            // The arrow keys wrap: Left from 0 goes to 8 and Right from 8 goes to 0.
            run.Do("key LeftArrow", "wait 0.5");
            Assert.Equal(8, SelectedDot(run));
            run.Do("key RightArrow", "wait 0.5");
            Assert.Equal(0, SelectedDot(run));
            // A tap at x 80 steps left and a tap at x 560 steps right, so 8 becomes 0 and then 1.
            run.Do("tap 80 460", "wait 0.5");
            Assert.Equal(8, SelectedDot(run));
            run.Do("tap 560 460", "wait 0.5", "tap 560 460", "wait 0.5");
            Assert.Equal(1, SelectedDot(run));

            Assert.True(run.Drawn("TexturePadlock"));
            Assert.Equal(new[] { "15k coins to unlock" }, Texts(run, "StyleDeathReasonText"));
            Assert.False(run.Drawn("RunAgain"));
            // Outfit 1 costs 15,000: 20,000 - 15,000 = 5,000. After that the padlock and the
            // unlock button go away.
            run.Do("tap UnlockCostume", "wait 0.1");
            Assert.Equal(1, PlayerData.SkinBUnlocked);
            Assert.Equal(5000, PlayerData.Coins);
            Assert.Equal("5,000", Texts(run, "StyleStatsText")[1]);
            Assert.False(run.Drawn("TexturePadlock"));
            Assert.False(run.Drawn("UnlockCostume"));

            // Outfit 2 costs 20,000, more than the 5,000 left, so neither the unlock button nor
            // Run Again is offered.
            run.Do("key RightArrow", "wait 0.5");
            Assert.Equal(2, SelectedDot(run));
            Assert.True(run.Drawn("TexturePadlock"));
            Assert.Equal(new[] { "20k coins to unlock" }, Texts(run, "StyleDeathReasonText"));
            Assert.False(run.Drawn("UnlockCostume"));
            Assert.False(run.Drawn("RunAgain"));

            // Run Again on an unlocked outfit equips it and starts a new run.
            run.Do("key LeftArrow", "wait 0.5", "tap RunAgain", "wait 0.5");
            Assert.Equal(1, PlayerData.SkinSelected);
            Assert.Equal(GameState.Playing, GameData.GameState);
            Assert.True(run.Drawn("StylePauseButton"));

            Die(run);
            // The carousel reopens on the equipped outfit. This short run does not beat the best
            // score, so no star is shown.
            Assert.Equal(1, SelectedDot(run));
            Assert.False(run.Drawn("TextureHighScoreStar"));
            run.Do("tap Store", "wait 0.5");
            Assert.Equal(GameState.MenuStore, GameData.GameState);
            Assert.True(run.Drawn("StoreTitleTexture"));

            run.Do("key Escape", "wait 0.5", "tap CustomerButton", "wait 0.5", "tap Home", "wait 0.5");
            Assert.Equal(GameState.MainMenu, GameData.GameState);
            Assert.True(run.Drawn("Play"));

            // Both share buttons on this screen open the store page, which makes the two counted
            // lines.
            run.Do("tap CustomerButton", "wait 0.5", "tap FBButton", "wait 0.1", "tap TwitterIcon", "wait 0.1");
            Assert.Equal(2, Count(run.Log, StorePage));
            run.Do("key Escape", "wait 0.5");
            Assert.Equal(GameState.MainMenu, GameData.GameState);
            Assert.True(run.Drawn("Play"));
        }
    }

    [Fact]
    public void UnlockCharRefusesShortCoinsAnUnlockedOutfitAndAnIndexWithNoPrice()
    {
        using (Run run = new Run("Level_Demo", beforeStart: () =>
        {
            PlayerData.Coins = 14999;
            PlayerData.SkinCUnlocked = 1;
        }))
        {
            run.Do("wait 0.5");
            GamePlayer player = Run.Get<GamePlayer>();
            // 14,999 is one coin short of the 15,000 for outfit 1.
            Assert.False(player.unlockChar(1));
            Assert.Equal(0, PlayerData.SkinBUnlocked);
            Assert.Equal(14999, PlayerData.Coins);

            PlayerData.Coins = 100000;
            // Outfit 2 is already unlocked, index 0 has no price and index 10 is past the nine
            // outfits. All three are refused without charging.
            Assert.False(player.unlockChar(2));
            Assert.False(player.unlockChar(0));
            Assert.False(player.unlockChar(10));
            Assert.Equal(100000, PlayerData.Coins);
        }
    }

    [Fact]
    public void UnlockCharChargesEachOutfitItsShownPriceAndSetsTheFlagTheScreenChecks()
    {
        // Price and unlock flag for outfits 1 to 9, in order. The table is read at index - 1.
        Tuple<int, Func<int>>[] outfits =
        {
            Tuple.Create(15000, (Func<int>)(() => PlayerData.SkinBUnlocked)),
            Tuple.Create(20000, (Func<int>)(() => PlayerData.SkinCUnlocked)),
            Tuple.Create(25000, (Func<int>)(() => PlayerData.SkinDUnlocked)),
            Tuple.Create(30000, (Func<int>)(() => PlayerData.SkinEUnlocked)),
            Tuple.Create(50000, (Func<int>)(() => PlayerData.SkinHUnlocked)),
            Tuple.Create(60000, (Func<int>)(() => PlayerData.SkinGirlUnlocked)),
            Tuple.Create(70000, (Func<int>)(() => PlayerData.SkinNinjaUnlocked)),
            Tuple.Create(80000, (Func<int>)(() => PlayerData.SkinFUnlocked)),
            Tuple.Create(90000, (Func<int>)(() => PlayerData.SkinGUnlocked)),
        };
        using (Run run = new Run("Level_Demo"))
        {
            run.Do("wait 0.5");
            for (int index = 1; index <= 9; index++)
            {
                // Seeds exactly the price, so a balance of 0 afterwards proves that exactly that
                // amount was charged.
                PlayerData.Coins = outfits[index - 1].Item1;
                Assert.True(Run.Get<GamePlayer>().unlockChar(index));
                Assert.Equal(0, PlayerData.Coins);
                Assert.Equal(1, outfits[index - 1].Item2());
            }
        }
    }

    [Fact]
    public void ARunThatDoesNotBeatTheBestGetsNoStarAndKeepsTheBestWhileTotalsAddUp()
    {
        using (Run run = new Run("Level_Demo", beforeStart: () => PlayerData.BestScore = 30))
        {
            // Two seconds of running scores more than the seeded best of 30, so the death screen
            // shows the star.
            run.Do("wait 0.5", "tap Play", "wait 2");
            Die(run);
            int best = (int)GameData.ScoreThisRun;
            int furthest = GameData.DistanceThisRun;
            Assert.True(best > 30);
            Assert.True(run.Drawn("TextureHighScoreStar"));

            // This run lasts about half as long, so it ends short of the first one.
            run.Do("tap RunAgain", "wait 1");
            Die(run);
            int distance = GameData.DistanceThisRun;
            Assert.InRange(distance, 1, furthest - 1);
            Assert.False(run.Drawn("TextureHighScoreStar"));
            // The best score and the furthest distance keep the first run's values, while the
            // total distance adds both runs.
            Assert.Equal((float)best, PlayerData.BestScore);
            Assert.Equal(best, GameData.BestScore);
            Assert.Equal(furthest, PlayerData.FurthestDistance);
            Assert.Equal(furthest + distance, PlayerData.TotalDistance);
            Assert.Equal(2, PlayerData.NumTimesPlayed);

            // A dead run's distance no longer grows on the death screen.
            run.Do("wait 1");
            Assert.Equal(distance, GameData.DistanceThisRun);
        }
    }

    [Fact]
    public void WithNoLiveRunKillPlayerAndEndGameChangeNothing()
    {
        using (Run run = new Run("Level_Demo"))
        {
            run.Do("wait 0.5");
            // With no live run, KillPlayer changes neither the state nor the screen.
            Run.Get<GamePlayer>().KillPlayer("menu");
            run.Do("wait 0.5");
            Assert.Equal(GameState.MainMenu, GameData.GameState);
            Assert.DoesNotContain("Open Death Menu", run.Log);

            // Visiting menus without playing leaves the tutorial unfinished, so its first hint
            // shows about 2.7 s into the next run.
            run.Do("tap CustomerButton", "wait 0.5", "tap Home", "wait 0.5", "tap CustomerButton", "wait 0.5", "tap Store", "wait 0.5", "key Escape", "wait 0.5");
            Assert.Equal(0, PlayerData.Tutorial);
            run.Do("tap Play", "wait 2.7");
            Assert.True(run.Drawn("ChavBashTex"));

            Die(run);
            int total = PlayerData.TotalDistance;
            int deathMenus = Count(run.Log, "Open Death Menu");
            // A second kill of an already dead player adds no distance, opens no second death
            // screen and logs no second kill.
            Die(run);
            Assert.Equal(total, PlayerData.TotalDistance);
            Assert.Equal(deathMenus, Count(run.Log, "Open Death Menu"));
            Assert.Equal(1, Count(run.Log, "Player killed"));
        }
    }

    [Fact]
    public void ATutorialRunLeftUnfinishedKeepsTheTutorialForTheNextStart()
    {
        string prefs;
        using (Run run = new Run("Level_Demo"))
        {
            // The run is left alive when the Run is disposed, so the saved prefs still hold
            // Tutorial 0.
            run.Do("wait 0.5", "tap Play", "wait 1");
            prefs = run.Prefs;
        }
        using (Run run = new Run("Level_Demo", prefs: prefs))
        {
            run.Do("wait 0.5", "tap Play", "wait 2.7");
            Assert.Equal(0, PlayerData.Tutorial);
            Assert.True(run.Drawn("ChavBashTex"));
        }
    }

    [Fact]
    public void ScoreIsTheDistanceTimesTheMultiplierOfCompletedAchievements()
    {
        using (Run run = new Run("Level_Demo", beforeStart: () =>
        {
            // Two completed achievements give 3x, and the score shown is three times the distance.
            PlayerPrefs.SetInt("Achievement26", 1);
            PlayerPrefs.SetInt("Achievement29", 1);
        }))
        {
            run.Do("wait 0.5", "tap Play", "wait 1");
            Assert.Equal(new[] { "3x" }, Texts(run, "StyleGameOverUpgradesAvailable"));
            Assert.Equal(new[] { (3 * GameData.DistanceThisRun).ToString() }, Texts(run, "StyleScoreRect"));
        }
    }

    [Fact]
    public void PermanentSuperBoostCoversItsDistanceFreeClearsThePowerUpAndMarksEvery250Metres()
    {
        // Owning the permanent super boost shows its button even though the SuperBoost count is 0,
        // and using it leaves that count at 0.
        using (Run run = new Run("Level_Demo", beforeStart: () => PlayerData.PermaSuperBoost = 1))
        {
            run.Do("wait 0.5", "tap Play", "wait 0.1");
            Assert.True(run.Drawn("ButtonSuperBoost"));
            Assert.False(run.Drawn("ButtonBoost"));
            GameObject mesh = new GameObject("PowerUpMesh");
            // Places a power-up in the player's current cell, so the test can check that a super
            // boost clears it and deactivates its mesh.
            GameData.PlayerCurrentCell.PowerUp = new stPowerUp { mesh = mesh };
            int start = GameData.DistanceThisRun;

            run.Do("tap ButtonSuperBoost", "wait 0.1");
            Assert.True(GameData.IsSuperBoosting);
            Assert.Equal(0, PlayerData.SuperBoost);
            Assert.Null(GameData.PlayerCurrentCell.PowerUp);
            Assert.False(mesh.activeSelf);

            // The boost is still going after 15 s and has ended by 51 s. It covers
            // SuperBoostDistance plus up to 30 metres.
            run.Do("wait 15");
            Assert.True(GameData.IsSuperBoosting);
            run.Do("wait 36");
            Assert.False(GameData.IsSuperBoosting);
            Assert.InRange(GameData.DistanceThisRun, start + PlayerData.SuperBoostDistance, start + PlayerData.SuperBoostDistance + 30);
            // The distance sound plays once per 250 metres covered (integer division).
            Assert.Equal(PlayerData.SuperBoostDistance / 250, Count(run.Log, "[sound] DistanceAchieved"));
        }
    }

    [Fact]
    public void SteppingBackOntoALockedOutfitShowsThePadlock()
    {
        using (Run run = new Run("Level_Demo", beforeStart: () => PlayerData.SkinGUnlocked = 1))
        {
            // Left from the first dot wraps round to dot 8.
            run.Do("wait 0.5", "tap CustomerButton", "wait 0.5", "key LeftArrow", "wait 0.5");
            Assert.Equal(8, SelectedDot(run));
            Assert.True(run.Drawn("TexturePadlock"));

            // The flag is changed while the screen is open, so the next step has to read it again.
            PlayerData.SkinFUnlocked = 1;
            run.Do("key LeftArrow", "wait 0.5");
            Assert.Equal(7, SelectedDot(run));
            Assert.True(run.Drawn("TexturePadlock"));
        }
    }

    [Fact]
    public void OnlyALongSidewaysDragMovesTheCarousel()
    {
        using (Run run = new Run("Level_Demo"))
        {
            run.Do("wait 0.5", "tap CustomerButton", "wait 0.5");
            // A 40-pixel sideways drag, a vertical drag and a 60-pixel drag that moves 200 pixels
            // down all leave the carousel where it is.
            run.Do("drag 400 300 360 300", "wait 0.5", "drag 320 200 320 400", "wait 0.5", "drag 400 200 340 400", "wait 0.5");
            Assert.Equal(0, SelectedDot(run));
            // A 60-pixel, purely sideways drag moves to the next outfit.
            run.Do("drag 400 300 340 300", "wait 0.5");
            Assert.Equal(1, SelectedDot(run));
        }
    }

    [Fact]
    public void OwnedDoubleJumpsAndResurrectionsShowTheirCountsOnTheHud()
    {
        using (Run run = new Run("Level_Demo", beforeStart: () =>
        {
            PlayerData.DoubleJump = 3;
            PlayerData.Resurrection = 2;
        }))
        {
            run.Do("wait 0.5", "tap Play", "wait 0.1");
            Assert.True(run.Drawn("stDoubleJumpBack"));
            Assert.True(run.Drawn("stResurrectionBack"));
            // The HUD shows the double-jump count first and then the resurrection count, both in
            // StyleCoinsText.
            Assert.Equal(new[] { "3", "2" }, Texts(run, "StyleCoinsText"));
        }
    }
}
