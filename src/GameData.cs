/// <summary>
/// The game's live values, shared by the menus, the run and the player. Saved values are copied
/// in from PlayerData by LoadSavedData; the run values are reset by csTempleRun at each new run.
/// </summary>
public static class GameData
{
    public static GameState GameState;

    // *** Saved progress, copied from PlayerData ***
    public static int TimeSlowlevel;
    public static int SprintLevel;
    public static int InvincibilityLevel;
    public static int CoinMultiplierLevel;
    public static int MagnetLevel;
    public static int TripleValueLevel;

    public static int DoubleJumpQuantity;
    public static int ResurrectionQuantity;
    public static int BoostQuantity;
    public static int SuperBoostQuantity;
    public static int SuperResurrectionQuantity;

    public static int CoinsToSpend;
    public static int BestScore;
    public static int CoinsTotalCollected;
    public static int CoinsMostCollectedOnRun;
    public static int DistanceMostRun;
    public static int DistanceTotalRun;

    // *** Options ***
    public static float OptionSensitivity;
    public static float OptionMusicVolume;
    public static float OptionSoundVolume;

    // *** The current run ***
    public static float ScoreThisRun;
    public static int DistanceThisRun;
    public static int CoinsCollectedOnRun;
    /// <summary>
    /// 1 plus one for each completed achievement, set by MenuSys.UpdateAchievements.
    /// </summary>
    public static int ScoreMultiplier;
    public static int ScoreCoinMultiplier;
    public static int ChavsHit;
    public static float PlayerTimer;
    public static float MultiplierGlowTime;
    public static float MultiplierHeight;
    public static float ResurrectionCooldownLeft;
    public static stCell PlayerCurrentCell;

    public static bool IsPaused;
    public static bool IsInTutorial;
    public static bool IsCameraInCutscene;
    public static bool IsBoosting;
    public static bool IsSuperBoosting;
    public static bool IsResurrectionActive;
    public static bool IsSuperResurrectionActive;
    public static bool HitHighscore;

    // *** HUD text, never null ***
    public static string CoinHUDString = string.Empty;
    public static string DoubleJumpHUDString = string.Empty;
    public static string ResurrectionHUDString = string.Empty;

    // *** Menus ***
    public static bool MovingBackBarDown;
    public static bool HasPostedToFacebook;
    public static bool HasPostedToTwitter;

    /// <summary>
    /// Copies the saved upgrade levels, quantities, coins, best score and totals from PlayerData.
    /// </summary>
    public static void LoadSavedData()
    {
        TimeSlowlevel = PlayerData.TimeSlow;
        SprintLevel = PlayerData.Sprint;
        InvincibilityLevel = PlayerData.Invincibility;
        CoinMultiplierLevel = PlayerData.CoinMultiplier;
        MagnetLevel = PlayerData.Magnet;
        TripleValueLevel = PlayerData.TripleValue;

        DoubleJumpQuantity = PlayerData.DoubleJump;
        ResurrectionQuantity = PlayerData.Resurrection;
        BoostQuantity = PlayerData.Boost;
        SuperBoostQuantity = PlayerData.SuperBoost;
        SuperResurrectionQuantity = PlayerData.SuperResurrection;

        CoinsToSpend = PlayerData.Coins;
        BestScore = (int)PlayerData.BestScore;
        CoinsTotalCollected = PlayerData.TotalCoins;
        CoinsMostCollectedOnRun = PlayerData.MostCoins;
        DistanceMostRun = PlayerData.FurthestDistance;
        DistanceTotalRun = PlayerData.TotalDistance;
    }
}
