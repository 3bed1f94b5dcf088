using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the endless run: starts a fresh run, moves it on while it is being played, and ends it.
/// </summary>
public class csTempleRun : MonoBehaviour
{
    /// <summary>
    /// Metres a second at the steady running pace.
    /// </summary>
    private const float RunSpeed = 20f;
    /// <summary>
    /// Metres a second while a boost or super boost is on.
    /// </summary>
    private const float BoostSpeed = 100f;
    /// <summary>
    /// The HUD's distance panel shows on each multiple of this many metres.
    /// </summary>
    private const int DistanceMark = 250;

    /// <summary>
    /// The cells of track around the player; the first is the one the player is on.
    /// </summary>
    public List<stCell> m_cells = new List<stCell>();

    private bool m_Running;
    /// <summary>
    /// The exact distance run; GameData.DistanceThisRun holds its whole metres.
    /// </summary>
    private float m_Distance;

    /// <summary>
    /// True from the start of a run until it ends.
    /// </summary>
    public bool IsRunning
    {
        get
        {
            return m_Running;
        }
    }

    /// <summary>
    /// Starts a fresh run: the run values are reset, the quantities read from PlayerData and the
    /// state set to Playing.
    /// </summary>
    public void StartNewGame()
    {
        GameData.ScoreThisRun = 0;
        GameData.DistanceThisRun = 0;
        GameData.CoinsCollectedOnRun = 0;
        GameData.PlayerTimer = 0;
        GameData.MultiplierGlowTime = 0;
        GameData.MultiplierHeight = 0;
        GameData.ResurrectionCooldownLeft = 0;
        GameData.ChavsHit = 0;
        GameData.ScoreCoinMultiplier = 0;
        GameData.IsBoosting = false;
        GameData.IsSuperBoosting = false;
        GameData.IsResurrectionActive = false;
        GameData.IsSuperResurrectionActive = false;
        GameData.IsPaused = false;
        GameData.HitHighscore = false;

        GameData.DoubleJumpQuantity = PlayerData.DoubleJump;
        GameData.ResurrectionQuantity = PlayerData.Resurrection;
        GameData.BoostQuantity = PlayerData.Boost;
        GameData.SuperBoostQuantity = PlayerData.SuperBoost;
        GameData.SuperResurrectionQuantity = PlayerData.SuperResurrection;

        GameData.CoinHUDString = GameData.CoinsCollectedOnRun.ToString();
        GameData.DoubleJumpHUDString = GameData.DoubleJumpQuantity.ToString();
        GameData.ResurrectionHUDString = GameData.ResurrectionQuantity.ToString();

        GameData.IsInTutorial = PlayerData.Tutorial == 0;
        PlayerData.NumTimesPlayed += 1;

        m_cells.Clear();
        stCell cell = new stCell();
        cell.CellType = enCellType.Normal;
        m_cells.Add(cell);
        GameData.PlayerCurrentCell = cell;

        m_Distance = 0;
        m_Running = true;
        Time.timeScale = 1f;
        GameData.GameState = GameState.Playing;
    }

    /// <summary>
    /// Starts a fresh run from the game-over screen, the same way as StartNewGame.
    /// </summary>
    public void RunAgain()
    {
        StartNewGame();
    }

    /// <summary>
    /// Stops a live run. A tutorial run, once ended, is not shown again. Does nothing when no run
    /// is live.
    /// </summary>
    public void EndGame()
    {
        if (!m_Running)
        {
            return;
        }

        m_Running = false;
        Time.timeScale = 1f;
        m_cells.Clear();

        if (GameData.IsInTutorial)
        {
            PlayerData.Tutorial = 1;
        }
    }

    void Update()
    {
        if (!m_Running || GameData.GameState != GameState.Playing || GameData.IsPaused)
        {
            return;
        }

        float speed = (GameData.IsBoosting || GameData.IsSuperBoosting) ? BoostSpeed : RunSpeed;
        m_Distance += speed * Time.deltaTime;

        // A boost covers more than a metre a frame, so the whole metres stop on the next
        // multiple of DistanceMark for one frame, and catch up with m_Distance on the next.
        int nextMark = (GameData.DistanceThisRun / DistanceMark + 1) * DistanceMark;
        GameData.DistanceThisRun = Mathf.Min((int)m_Distance, nextMark);

        GameData.PlayerTimer += Time.deltaTime;
        GameData.ScoreThisRun = GameData.DistanceThisRun * (GameData.ScoreMultiplier + GameData.ScoreCoinMultiplier);
        GameData.CoinHUDString = GameData.CoinsCollectedOnRun.ToString();
    }
}
