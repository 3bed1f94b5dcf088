/*
 * Drives scenes through a scripted Run and checks what they draw, log, load and save. Each test
 * opens a Run on a starting scene and advances it with Do commands such as waits, taps and typed
 * text. It then inspects the frame's GUI calls, the log, the current scene or the saved prefs.
 * Taps are given in GUI points, so TapOn converts a scene object's world position first. Each Run
 * is disposed before the next starts, and the prefs test passes saved text from one Run to the
 * next to act as a restart.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashDrawsAGrowingBarOpensTheLinkOnceAndLoadsTheLevelAfterSevenSeconds()
    {
        using (Run run = new Run("Loading"))
        {
            run.Do("wait 0.1");
            GUI.Call[] drawn = run.Frame.ToArray();
            Assert.Equal(3, drawn.Length);
            Assert.Equal(new Rect(0, 0, 640, 960), run.Find("PreloaderBack").Rect);
            // The frame is 168 by 28 at 236,680, and the bar is inset 4 on x and 5 on y, so the
            // bar can be at most 168 − 8 = 160 wide, the bound used below.
            Assert.Equal(new Rect(236, 680, 168, 28), drawn[1].Rect);
            Rect bar = drawn[2].Rect;
            Assert.Equal(new Rect(240, 685, bar.width, 20), bar);
            for (int i = 0; i < 3; i++)
            {
                run.Do("wait 0.017");
                Assert.True(Bar(run).width > bar.width);
                bar = Bar(run);
            }

            // Two taps must open the link only once.
            run.Do("tap 320 200", "tap 320 200");
            Assert.Single(run.Log.Split('\n'), line => line.StartsWith("[url] opened"));

            // Elapsed time is now 0.1 + 3 × 0.017 + 6.6 = 6.751 s, just under seven, so the scene
            // is unchanged; the next 0.5 s passes seven.
            run.Do("wait 6.6");
            Assert.Equal("Loading", Engine.CurrentScene);
            Assert.InRange(Bar(run).width, bar.width, 160f);
            run.Do("wait 0.5");
            Assert.Equal("Level_Demo", Engine.CurrentScene);
            Assert.True(run.Drawn("Play"));
        }
    }

    [Fact]
    public void LoginFieldTakesTextAndOnlyTheSaveButtonLoadsTheLevel()
    {
        using (Run run = new Run("Login"))
        {
            run.Do("wait 0.1");
            LoginScene login = Run.Get<LoginScene>();
            Vector3 placeholder = login.placeholderText.transform.position;
            Rect field = run.Find("style").Rect;
            Assert.Equal(placeholder.x, field.x);
            // GUI y counts down from the top of the 960-pixel screen, so a world y of 200 lands at
            // 760.
            Assert.Equal(960 - placeholder.y, field.y);

            // Tapping FBBut and an empty corner must neither change the scene nor write to the
            // log.
            run.Do("tap style", "type Ann", TapOn("FBBut"), "tap 600 40");
            Renderer[] renderers = (Renderer[])Object.FindObjectsOfType(typeof(Renderer));
            Assert.Equal(new[] { "Placeholder", "FBBut", "SaveBut" }, renderers.Where(r => r.enabled).Select(r => r.name));
            Assert.Equal("Ann", run.Find("style").Text);
            Assert.Equal("Login", Engine.CurrentScene);
            Assert.Equal(string.Empty, run.Log);

            Renderer loading = login.loadingText.GetComponent<Renderer>();
            run.Do(TapOn("SaveBut"));
            // This reuses the renderer array found before the tap, so it checks that the earlier
            // renderers were disabled.
            Assert.Equal(new[] { loading }, renderers.Where(r => r.enabled));
            Assert.Equal("LOADING......", login.loadingText.text);
            Assert.StartsWith("RevMob: banner hidden", run.Log);
            Assert.Equal("Level_Demo", Engine.CurrentScene);
            run.Do("wait 0.1");
            Assert.True(run.Drawn("Play"));
        }
    }

    [Fact]
    public void NetworkCheckConnectsOnlyWhenThePingIsAnswered()
    {
        using (Run run = new Run("Level_Demo"))
        {
            run.Do("wait 0.5");
            Assert.Contains("Internet is available! ;)", run.Log);
            Assert.Contains("Google Play: connecting", run.Log);
        }
        using (Run run = new Run("Level_Demo", ping: "127.255.255.255"))
        {
            // The failure message must appear between 1.9 s and 2.1 s.
            run.Do("wait 1.9");
            Assert.DoesNotContain("No Internet :(", run.Log);
            run.Do("wait 0.2");
            Assert.Contains("No Internet :(", run.Log);
            Assert.DoesNotContain("Internet is available", run.Log);
            Assert.DoesNotContain("Google Play: connecting", run.Log);
        }
    }

    [Fact]
    public void SavedValuesSurviveARestartAndUnsetOnesReadTheirDefaults()
    {
        string prefs;
        using (Run run = new Run("Level_Demo"))
        {
            run.Do("wait 0.1");
            Assert.Equal(0.5f, PlayerData.Sensitivity);
            Assert.Equal(1f, PlayerData.Music);
            Assert.Equal(1f, PlayerData.Sound);
            PlayerData.Coins = 1234;
            PlayerData.Sound = 0.25f;
            PlayerData.SkinBUnlocked = 1;
            // Read before Dispose, so the second Run starts from these saved values.
            prefs = run.Prefs;
        }
        using (Run run = new Run("Level_Demo", prefs: prefs))
        {
            run.Do("wait 0.1");
            Assert.Equal(1234, PlayerData.Coins);
            Assert.Equal(0.25f, PlayerData.Sound);
            Assert.Equal(1, PlayerData.SkinBUnlocked);
        }
    }

    private static Rect Bar(Run run)
    {
        // The bar is taken as the last Texture call in the frame.
        return run.Frame.Last(c => c.Kind == "Texture").Rect;
    }

    /// <summary>
    /// A tap on a scene object; world units are screen pixels with y up, GUI points y down.
    /// </summary>
    private static string TapOn(string name)
    {
        // Example: an object at world (320, 200) with Screen.height 960 gives "tap 320 760".
        Vector3 position = GameObject.Find(name).transform.position;
        return string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", position.x, Screen.height - position.y);
    }
}
