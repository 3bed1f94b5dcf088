/// <summary>
/// The screen or phase the game is in. MenuSys draws and updates the matching screen.
/// </summary>
public enum GameState
{
    MainMenu,
    MenuStatistics,
    MenuOptions,
    MenuStore,
    MenuMoreCoins,
    Playing,
    Pause,
    Death
}
