/*
 * A static store for player settings, purchases, unlocks and statistics, plus fixed price and
 * amount tables. Each property maps to one PlayerPrefs key. Every setter writes its value and then
 * calls PlayerPrefs.Save, so each assignment is flushed to storage at once. Int getters without an
 * explicit default fall back to PlayerPrefs' default of 0 when the key has never been written.
 * Music, Sound and Sensitivity fall back to the constants declared below. Renaming a key string
 * makes previously saved values unreachable.
 */
using UnityEngine;

public class PlayerData
{
    /// <summary>
    /// These defaults are used only as GetFloat fallbacks, so they apply until the first write to
    /// the key.
    /// </summary>
    private const float DefaultMusicLevel = 1f;
    private const float DefaultSensitivity = 0.5f;
    private const float DefaultSoundLevel = 1f;
    /// <summary>
    /// Public so other code can use the same key strings that FacebookLiked and TwitterLiked read
    /// and write.
    /// </summary>
    public const string FacebookLikeKey = "liktK";
    /// <summary>
    /// The skin prices run from 15000 for B to 150000 for J. No price constant here covers skin A,
    /// Girl or Ninja.
    /// </summary>
    public const int SkinBPrice = 15000;
    public const int SkinCPrice = 20000;
    public const int SkinDPrice = 25000;
    public const int SkinEPrice = 30000;
    public const int SkinFPrice = 50000;
    public const int SkinGPrice = 60000;
    public const int SkinHPrice = 70000;
    public const int SkinIPrice = 80000;
    public const int SkinJPrice = 150000;
    public const string TwitterLikeKey = "likfK";
    public static int BoostDistance = 1000;
    public static int BoostPrice = 4000;
    /// <summary>
    /// This table and the five-entry-per-row tables below each hold six values, matched by position
    /// with their price array. The last two amounts repeat, here 1.15, while the matching last
    /// price is 0.
    /// </summary>
    public static float[] CoinMultiplierAmounts = new float[] { 1.03f, 1.06f, 1.09f, 1.12f, 1.15f, 1.15f };
    /// <summary>
    /// Every upgrade price table in this class shares the same sequence, 500, 1500, 4500, 6000,
    /// 10000, 0.
    /// </summary>
    public static int[] CoinMultiplierPrices = new int[] { 500, 1500, 4500, 6000, 10000, 0 };
    public static int DoubleJumpPrice = 2000;
    /// <summary>
    /// Invincibility, Sprint and TripleValue distances step by 1000, from 1000 to 6000.
    /// </summary>
    public static int[] InvincibilityDistances = new int[] { 1000, 2000, 3000, 4000, 5000, 6000 };
    public static int[] InvincibilityPrices = new int[] { 500, 1500, 4500, 6000, 10000, 0 };
    /// <summary>
    /// Magnet and TimeSlow lengths rise by 1 up to 8, then jump to 10, and the last entry repeats
    /// 10.
    /// </summary>
    public static float[] MagnetLengths = new float[] { 5f, 6f, 7f, 8f, 10f, 10f };
    public static int[] MagnetPrices = new int[] { 500, 1500, 4500, 6000, 10000, 0 };
    /// <summary>
    /// The permanent versions cost far more than the single-use prices. For example,
    /// PermaBoostPrice is 150000 against BoostPrice 4000.
    /// </summary>
    public static int PermaBoostPrice = 150000;
    public static int PermaDoubleJumpPrice = 120000;
    public static int PermaSuperBoostPrice = 350000;
    public static int ResurrectionPrice = 5000;
    public static int[] SprintDistances = new int[] { 1000, 2000, 3000, 4000, 5000, 6000 };
    public static int[] SprintPrices = new int[] { 500, 1500, 4500, 6000, 10000, 0 };
    public static int SuperBoostDistance = 5000;
    public static int SuperBoostPrice = 15000;
    public static int SuperResurrectionPrice = 10000;
    public static float[] TimeSlowLengths = new float[] { 5f, 6f, 7f, 8f, 10f, 10f };
    public static int[] TimeSlowPrices = new int[] { 500, 1500, 4500, 6000, 10000, 0 };
    public static int[] TripleValueDistances = new int[] { 1000, 2000, 3000, 4000, 5000, 6000 };
    public static int[] TripleValuePrices = new int[] { 500, 1500, 4500, 6000, 10000, 0 };

    /// <summary>
    /// Stored under the key "Rated", not under the property name, and defaults to 0.
    /// </summary>
    public static int AskedToRate
    {
        get
        {
            return PlayerPrefs.GetInt("Rated", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Rated", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Exposed as a float but stored as an int. The setter truncates, so assigning 1234.9 saves
    /// 1234, and the getter widens the stored int back to a float.
    /// </summary>
    public static float BestScore
    {
        get
        {
            return PlayerPrefs.GetInt("BestScore");
        }
        set
        {
            PlayerPrefs.SetInt("BestScore", (int)value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Holds a raw int count or flag whose meaning is left to callers. Nothing here clamps it or
    /// checks it against BoostPrice.
    /// </summary>
    public static int Boost
    {
        get
        {
            return PlayerPrefs.GetInt("Boost");
        }
        set
        {
            PlayerPrefs.SetInt("Boost", value);
            PlayerPrefs.Save();
        }
    }

    public static int CoinMultiplier
    {
        get
        {
            return PlayerPrefs.GetInt("CoinMultiplier");
        }
        set
        {
            PlayerPrefs.SetInt("CoinMultiplier", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The current coin balance, with no lower bound enforced here. A caller that subtracts a price
    /// without checking can store a negative value.
    /// </summary>
    public static int Coins
    {
        get
        {
            return PlayerPrefs.GetInt("Coins");
        }
        set
        {
            PlayerPrefs.SetInt("Coins", value);
            PlayerPrefs.Save();
        }
    }

    public static int DoubleJump
    {
        get
        {
            return PlayerPrefs.GetInt("DoubleJump");
        }
        set
        {
            PlayerPrefs.SetInt("DoubleJump", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Reads and writes through FacebookLikeKey with an explicit default of 0, which matches
    /// PlayerPrefs' own int fallback.
    /// </summary>
    public static int FacebookLiked
    {
        get
        {
            return PlayerPrefs.GetInt(FacebookLikeKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(FacebookLikeKey, value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Like MostCoins, it is overwritten blindly by any assignment. Keeping only the best value is
    /// left to the caller.
    /// </summary>
    public static int FurthestDistance
    {
        get
        {
            return PlayerPrefs.GetInt("FurthestDistance");
        }
        set
        {
            PlayerPrefs.SetInt("FurthestDistance", value);
            PlayerPrefs.Save();
        }
    }

    public static int Invincibility
    {
        get
        {
            return PlayerPrefs.GetInt("Invincibility");
        }
        set
        {
            PlayerPrefs.SetInt("Invincibility", value);
            PlayerPrefs.Save();
        }
    }

    public static int Magnet
    {
        get
        {
            return PlayerPrefs.GetInt("Magnet");
        }
        set
        {
            PlayerPrefs.SetInt("Magnet", value);
            PlayerPrefs.Save();
        }
    }

    public static int MostCoins
    {
        get
        {
            return PlayerPrefs.GetInt("MostCoins");
        }
        set
        {
            PlayerPrefs.SetInt("MostCoins", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Returns 1 until a value has been saved.
    /// </summary>
    public static float Music
    {
        get
        {
            return PlayerPrefs.GetFloat("Music", DefaultMusicLevel);
        }
        set
        {
            PlayerPrefs.SetFloat("Music", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Stored under the key "TimesPlayed", which differs from the property name.
    /// </summary>
    public static int NumTimesPlayed
    {
        get
        {
            return PlayerPrefs.GetInt("TimesPlayed", 0);
        }
        set
        {
            PlayerPrefs.SetInt("TimesPlayed", value);
            PlayerPrefs.Save();
        }
    }

    public static int PermaBoost
    {
        get
        {
            return PlayerPrefs.GetInt("PermaBoost");
        }
        set
        {
            PlayerPrefs.SetInt("PermaBoost", value);
            PlayerPrefs.Save();
        }
    }

    public static int PermaDoubleJump
    {
        get
        {
            return PlayerPrefs.GetInt("PermaDoubleJump");
        }
        set
        {
            PlayerPrefs.SetInt("PermaDoubleJump", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// This Perma entry has no matching price constant in this class, unlike PermaBoost,
    /// PermaDoubleJump and PermaSuperBoost.
    /// </summary>
    public static int PermaResurrection
    {
        get
        {
            return PlayerPrefs.GetInt("PermaResurrection");
        }
        set
        {
            PlayerPrefs.SetInt("PermaResurrection", value);
            PlayerPrefs.Save();
        }
    }

    public static int PermaSuperBoost
    {
        get
        {
            return PlayerPrefs.GetInt("PermaSuperBoost");
        }
        set
        {
            PlayerPrefs.SetInt("PermaSuperBoost", value);
            PlayerPrefs.Save();
        }
    }

    public static int Resurrection
    {
        get
        {
            return PlayerPrefs.GetInt("Resurrection");
        }
        set
        {
            PlayerPrefs.SetInt("Resurrection", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Defaults to 0.5 when unset.
    /// </summary>
    public static float Sensitivity
    {
        get
        {
            return PlayerPrefs.GetFloat("Sensitivity", DefaultSensitivity);
        }
        set
        {
            // Every assignment writes a log line before saving.
            Debug.Log("setting sensitivity: " + value);
            PlayerPrefs.SetFloat("Sensitivity", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Each SkinXUnlocked property has its own key. Never setting the key reads as 0, the same as
    /// an explicit 0.
    /// </summary>
    public static int SkinAUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinAUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinAUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinBUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinBUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinBUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinCUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinCUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinCUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinDUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinDUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinDUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinEUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinEUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinEUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinFUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinFUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinFUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Girl and Ninja skins use named keys outside the lettered series.
    /// </summary>
    public static int SkinGirlUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinGirlUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinGirlUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinGUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinGUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinGUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinHUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinHUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinHUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    public static int SkinNinjaUnlocked
    {
        get
        {
            return PlayerPrefs.GetInt("SkinNinjaUnlocked");
        }
        set
        {
            PlayerPrefs.SetInt("SkinNinjaUnlocked", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Returns 0 when no skin has ever been selected.
    /// </summary>
    public static int SkinSelected
    {
        get
        {
            return PlayerPrefs.GetInt("SkinSelected");
        }
        set
        {
            PlayerPrefs.SetInt("SkinSelected", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Like Music, this returns 1 until a value has been saved.
    /// </summary>
    public static float Sound
    {
        get
        {
            return PlayerPrefs.GetFloat("Sound", DefaultSoundLevel);
        }
        set
        {
            PlayerPrefs.SetFloat("Sound", value);
            PlayerPrefs.Save();
        }
    }

    public static int Sprint
    {
        get
        {
            return PlayerPrefs.GetInt("Sprint");
        }
        set
        {
            PlayerPrefs.SetInt("Sprint", value);
            PlayerPrefs.Save();
        }
    }

    public static int SuperBoost
    {
        get
        {
            return PlayerPrefs.GetInt("SuperBoost");
        }
        set
        {
            PlayerPrefs.SetInt("SuperBoost", value);
            PlayerPrefs.Save();
        }
    }

    public static int SuperResurrection
    {
        get
        {
            return PlayerPrefs.GetInt("SuperResurrection");
        }
        set
        {
            PlayerPrefs.SetInt("SuperResurrection", value);
            PlayerPrefs.Save();
        }
    }

    public static int TimeSlow
    {
        get
        {
            return PlayerPrefs.GetInt("TimeSlow");
        }
        set
        {
            PlayerPrefs.SetInt("TimeSlow", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// A separate key from Coins, so spending coins does not change this total unless a caller
    /// updates it.
    /// </summary>
    public static int TotalCoins
    {
        get
        {
            return PlayerPrefs.GetInt("TotalCoins");
        }
        set
        {
            PlayerPrefs.SetInt("TotalCoins", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Any running sum must be built by the caller, because the setter stores exactly the value it
    /// is given.
    /// </summary>
    public static int TotalDistance
    {
        get
        {
            return PlayerPrefs.GetInt("TotalDistance");
        }
        set
        {
            PlayerPrefs.SetInt("TotalDistance", value);
            PlayerPrefs.Save();
        }
    }

    public static int TripleValue
    {
        get
        {
            return PlayerPrefs.GetInt("TripleValue");
        }
        set
        {
            PlayerPrefs.SetInt("TripleValue", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Reads 0 on a fresh install because no default is passed.
    /// </summary>
    public static int Tutorial
    {
        get
        {
            return PlayerPrefs.GetInt("Tutorial");
        }
        set
        {
            PlayerPrefs.SetInt("Tutorial", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Mirrors FacebookLiked, using TwitterLikeKey with an explicit default of 0.
    /// </summary>
    public static int TwitterLiked
    {
        get
        {
            return PlayerPrefs.GetInt(TwitterLikeKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(TwitterLikeKey, value);
            PlayerPrefs.Save();
        }
    }
}
