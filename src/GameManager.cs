/// <summary>
/// Session state shared by the scenes. Like Preferences it is created on first use and lives as
/// long as the app.
/// </summary>
public class GameManager
{
    private static GameManager _instance;

    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameManager();
            }
            return _instance;
        }
    }

    public int SessionStatus;
    public int CurrentLevel;
    /// <summary>
    /// "Loose" once the level is lost.
    /// </summary>
    public string GameStatus;
    public bool IsGameStart;
}

/// <summary>
/// LevelManager reads status 1 as a normal session.
/// </summary>
public enum GameSessionStatus
{
    NewSession = 1
}
