using System;
using System.IO;
using UnityEngine;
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
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Engine.BuildScenes = Scenes.BuildOrder;
        GameManager.Instance.SessionStatus = 0;
        GameManager.Instance.GameStatus = null;
        GameManager.Instance.IsGameStart = false;
    }
}
