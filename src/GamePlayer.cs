using UnityEngine;

/// <summary>
/// The runner: dies, boosts, uses super resurrections and unlocks outfits.
/// </summary>
public class GamePlayer : MonoBehaviour
{
    private csTempleRun m_TempleRun;
    /// <summary>
    /// The distance at which the current boost ends.
    /// </summary>
    private int m_BoostEndDistance;

    void Start()
    {
        m_TempleRun = FindObjectOfType(typeof(csTempleRun)) as csTempleRun;
    }

    void Update()
    {
        if ((GameData.IsBoosting || GameData.IsSuperBoosting) && GameData.DistanceThisRun >= m_BoostEndDistance)
        {
            GameData.IsBoosting = false;
            GameData.IsSuperBoosting = false;
        }
    }

    /// <summary>
    /// Ends a live run: records the best score and totals, and opens the game-over screen for a
    /// death in the run, not when the player quits to the menu. Does nothing when no run is live.
    /// </summary>
    public void KillPlayer(string reason)
    {
        if (!m_TempleRun.IsRunning)
        {
            return;
        }

        Debug.Log("Player killed: " + reason);

        if (GameData.ScoreThisRun > GameData.BestScore)
        {
            GameData.HitHighscore = true;
            GameData.BestScore = (int)GameData.ScoreThisRun;
            PlayerData.BestScore = GameData.BestScore;
        }

        PlayerData.FurthestDistance = Mathf.Max(PlayerData.FurthestDistance, GameData.DistanceThisRun);
        PlayerData.TotalDistance += GameData.DistanceThisRun;
        PlayerData.MostCoins = Mathf.Max(PlayerData.MostCoins, GameData.CoinsCollectedOnRun);
        PlayerData.TotalCoins += GameData.CoinsCollectedOnRun;
        GameData.DistanceMostRun = PlayerData.FurthestDistance;
        GameData.DistanceTotalRun = PlayerData.TotalDistance;
        GameData.CoinsMostCollectedOnRun = PlayerData.MostCoins;
        GameData.CoinsTotalCollected = PlayerData.TotalCoins;

        m_TempleRun.EndGame();
        GameData.GameState = GameState.Death;
        MenuSysData.Instance.UpdateNumUpgradesAvailable();
        if (reason != "menu")
        {
            MenuSysData.Instance.OpenDeathMenu();
        }
    }

    /// <summary>
    /// Starts the boost that GameData.IsBoosting or IsSuperBoosting names: it lasts for the
    /// boost's distance from here.
    /// </summary>
    public void SetPlayerAsPowered()
    {
        if (GameData.IsSuperBoosting)
        {
            m_BoostEndDistance = GameData.DistanceThisRun + PlayerData.SuperBoostDistance;
        }
        else if (GameData.IsBoosting)
        {
            m_BoostEndDistance = GameData.DistanceThisRun + PlayerData.BoostDistance;
        }
    }

    /// <summary>
    /// Uses one super resurrection.
    /// </summary>
    public void ActivateSuperResurrection()
    {
        GameData.SuperResurrectionQuantity--;
        PlayerData.SuperResurrection--;
        GameData.IsSuperResurrectionActive = true;
    }

    /// <summary>
    /// Unlocks the game-over carousel's outfit at this index for its price. Returns false, and
    /// charges nothing, when the coins fall short, the outfit is already unlocked or the index
    /// has no price.
    /// </summary>
    public bool unlockChar(int index)
    {
        switch (index)
        {
            case 1:
                if (PlayerData.SkinBUnlocked == 1 || !Charge(PlayerData.SkinBPrice)) return false;
                PlayerData.SkinBUnlocked = 1;
                return true;
            case 2:
                if (PlayerData.SkinCUnlocked == 1 || !Charge(PlayerData.SkinCPrice)) return false;
                PlayerData.SkinCUnlocked = 1;
                return true;
            case 3:
                if (PlayerData.SkinDUnlocked == 1 || !Charge(PlayerData.SkinDPrice)) return false;
                PlayerData.SkinDUnlocked = 1;
                return true;
            case 4:
                if (PlayerData.SkinEUnlocked == 1 || !Charge(PlayerData.SkinEPrice)) return false;
                PlayerData.SkinEUnlocked = 1;
                return true;
            case 5:
                if (PlayerData.SkinHUnlocked == 1 || !Charge(PlayerData.SkinFPrice)) return false;
                PlayerData.SkinHUnlocked = 1;
                return true;
            case 6:
                if (PlayerData.SkinGirlUnlocked == 1 || !Charge(PlayerData.SkinGPrice)) return false;
                PlayerData.SkinGirlUnlocked = 1;
                return true;
            case 7:
                if (PlayerData.SkinNinjaUnlocked == 1 || !Charge(PlayerData.SkinHPrice)) return false;
                PlayerData.SkinNinjaUnlocked = 1;
                return true;
            case 8:
                if (PlayerData.SkinFUnlocked == 1 || !Charge(PlayerData.SkinIPrice)) return false;
                PlayerData.SkinFUnlocked = 1;
                return true;
            case 9:
                if (PlayerData.SkinGUnlocked == 1 || !Charge(90000)) return false;
                PlayerData.SkinGUnlocked = 1;
                return true;
        }
        return false;
    }

    /// <summary>
    /// Takes the price from the coins when there are enough.
    /// </summary>
    private bool Charge(int price)
    {
        if (PlayerData.Coins < price)
        {
            return false;
        }

        PlayerData.Coins -= price;
        return true;
    }
}
