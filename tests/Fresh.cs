using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine and PlayerPrefs are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new launch of the player: an empty world, cleared PlayerPrefs (kept in a
/// file of the tests' own) and a new session.
/// </summary>
public abstract class Fresh
{
    static Fresh() => Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests", "prefs.json"));

    protected Fresh()
    {
        SceneManager.sceneLoaded -= Scenes.Load;
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Engine.BuildScenes = Scenes.BuildOrder;
        GameManager.Instance.SessionStatus = 0;
        GameManager.Instance.GameStatus = null;
        GameManager.Instance.IsGameStart = false;
    }

    protected const float OneFrame = Engine.FrameTime;

    /// <summary>
    /// The saved gold and money.
    /// </summary>
    protected static (int, int) Purse => (PlayerPrefManager.GetGold(), PlayerPrefManager.GetMoney());

    /// <summary>
    /// Starts the player as the example does: build scene 0, the splash, which loads the menu.
    /// </summary>
    protected static MainMenu Launch()
    {
        SceneManager.sceneLoaded -= Scenes.Load;
        SceneManager.sceneLoaded += Scenes.Load;
        SceneManager.LoadScene(0);
        Engine.Run(0.1f);
        return MainMenu.instence;
    }

    protected static string Printed(Action act)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
