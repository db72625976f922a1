/*
 * Drives LevelManager through its level scene, checking which level starts, how the countdown
 * timer formats and colours itself, what a clear or a loss pays into saved gold and money, and
 * where the end-of-level buttons lead. Each test builds the level with Play, optionally changing
 * the manager in a setup callback passed to Scenes.Level before the first frame runs. Simulated
 * time is then advanced with Engine.Run so that delayed panels can be checked just before and just
 * after they change. Saved values are written through PlayerPrefManager before Play so that the
 * manager reads them when it starts, and GameManager.Instance holds the session flag and the game
 * status that the manager and the test both read.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Fresh
{
    /// <summary>
    /// Builds the level scene, runs one frame so the manager's start-up code has run, and returns
    /// the manager; setup lets a test change the manager's fields before that frame.
    /// </summary>
    static LevelManager Play(Action<LevelManager> setup = null)
    {
        var level = Scenes.Level(setup);
        Engine.Frame(OneFrame);
        return level;
    }

    /// <summary>
    /// Reads the string shown by the UI Text component on the given object.
    /// </summary>
    static string Label(GameObject text) => text.GetComponent<Text>().text;

    [Fact]
    public void LevelStartsOnStartLevelOutsideASession()
    {
        // Money earned before the level starts is zeroed when it starts, as the assertion below
        // checks.
        PlayerPrefManager.SetEarnMoney(90);
        // StartLevel is one-based here: 2 activates Levels[1] and sets GameManager's CurrentLevel
        // to 2.
        var level = Play(m => m.StartLevel = 2);

        Assert.True(level.Levels[1].LevelObject.activeSelf && level.Levels[1].Player.activeSelf);
        Assert.False(level.Levels[0].LevelObject.activeSelf);
        Assert.Equal(2, GameManager.Instance.CurrentLevel);
        Assert.All(level.Game_Elements.InputPanal, p => Assert.True(p.activeSelf));
        Assert.Equal(0, PlayerPrefManager.GetEarnMoney());
        Assert.True(level.SFX_Elements.Background_SFX.isPlaying);
        // Outside a session the banner is shown at the top.
        Assert.Equal((true, BannerPosition.TOP), (Advertisements.Instance.BannerShown, Advertisements.Instance.BannerPosition));
    }

    [Fact]
    public void InASessionTheSavedLevelStartsAndMusicFollowsTheSetting()
    {
        // SessionStatus 1 marks a running session, so the saved current level (1 for episode "0")
        // picks Levels[1] instead of StartLevel.
        GameManager.Instance.SessionStatus = 1;
        PlayerPrefManager.SetCurrentLevel(1, "0");
        // A saved BgMusic of 1 means music off, so the background source stays silent.
        PlayerPrefManager.SetBgMusic(1);
        var level = Play();

        Assert.True(level.Levels[1].LevelObject.activeSelf);
        Assert.False(level.SFX_Elements.Background_SFX.isPlaying);
    }

    [Fact]
    public void TimedLevelCountsDownTurnsRedForTheLastFifteenSecondsAndIsLostAtZero()
    {
        // Replaces the first level with a timed one of 17 seconds and one objective, keeping its
        // scene objects.
        var level = Play(m => m.Levels[0] = new Level_Data
        {
            LevelObject = m.Levels[0].LevelObject, Player = m.Levels[0].Player, Objective = 1, isTimeBased = true, LevelTime = 17,
        });
        var timer = level.Game_Elements.Timer_txt;

        // After just over one second the display has dropped from 17 to 16 seconds and is not yet
        // red.
        Engine.Run(1.02f);
        Assert.Equal("00:16", timer.text);
        Assert.NotEqual(Color.red, timer.color);
        // At 15 seconds left the text turns red and the countdown sound starts.
        Engine.Run(1);
        Assert.Equal(("00:15", Color.red), (timer.text, timer.color));
        Assert.True(level.SFX_Elements.CoundDownSFX.isPlaying);
        // Fifteen more seconds reach zero and set the status to "Loose"; the first failed panel
        // appears one second later.
        Engine.Run(15);
        Assert.Equal(("00:00", "Loose"), (timer.text, GameManager.Instance.GameStatus));
        Engine.Run(1);
        Assert.True(level.Game_Elements.LevelFailedFirst.activeSelf);
    }

    [Fact]
    public void TimerShowsMinutesAndSeconds()
    {
        // 125 seconds less the first elapsed second is 124, shown as 02 minutes and 04 seconds.
        var level = Play(m =>
        {
            m.Levels[0].isTimeBased = true;
            m.Levels[0].LevelTime = 125;
        });
        Engine.Run(1.02f);

        Assert.Equal("02:04", level.Game_Elements.Timer_txt.text);
    }

    [Fact]
    public void ClearingALevelGivesStarsAndSkullsThenBanksItsRewards()
    {
        GameManager.Instance.SessionStatus = 1;
        PlayerPrefManager.SetEpisodLength(1);
        PlayerPrefManager.SetCurrentEpLevelLength("0", 2);
        PlayerPrefManager.SetCurrentLevelMoney(300);
        PlayerPrefManager.SetCurrentLevelGold(4);
        var level = Play();
        var panels = level.Game_Elements;
        // Earned money is set after Play because the level zeroes it when it starts.
        PlayerPrefManager.SetEarnMoney(40);

        // No objectives left makes OnLevelCheck take the complete path.
        level.Objectives = 0;
        level.OnLevelCheck();
        Assert.True(level.SFX_Elements.LevelCompleteSFX.isPlaying);
        Engine.Run(1.02f);
        Assert.True(panels.LevelCompleteFirst.activeSelf);
        // A first clear of level 0 gives 3 stars, 3 skulls for episode "0" and a completed count
        // of 1.
        Assert.Equal((3, 3, 1), (PlayerPrefManager.GetLevelStar("0", "0"), PlayerPrefManager.GetSkullCounting("0"), PlayerPrefManager.GetCompletedLevel()));
        // About three seconds in, the first complete panel gives way to the button panel and the
        // rewards are banked: gold 4 and money 340, which is the saved level money 300 plus the 40
        // earned.
        Engine.Run(2.1f);
        Assert.False(panels.LevelCompleteFirst.activeSelf);
        Assert.True(panels.LevelCompleteButton.activeSelf);
        Assert.Equal((4, 340), Purse);
        Assert.Equal("340", Label(panels.LevelCompleteMoneyText));
        Assert.True(MissionComplete.missionComplete.CanvasBg.activeSelf);
    }

    [Fact]
    public void LaterLevelsGiveTwoStarsOnTheFirstClearOnly()
    {
        PlayerPrefManager.SetEpisodLength(1);
        PlayerPrefManager.SetCurrentEpLevelLength("0", 2);
        // Saved level 1 with one completed level makes each pass clear level index 1 of episode
        // "0".
        PlayerPrefManager.SetCurrentLevel(1, "0");
        PlayerPrefManager.SetCompletedLevel(1);
        // Two clears of the same level: stars and skulls stay at 2 and the completed count ends at
        // 2, not 3.
        for (int clear = 0; clear < 2; clear++)
        {
            var level = Play();
            level.Objectives = 0;
            level.OnLevelCheck();
            Engine.Run(3.1f);
            Assert.True(level.Game_Elements.LevelCompleteButton.activeSelf);
            // Reloading the scene and running one frame gives the next pass a new level.
            SceneManager.LoadScene("Level 1");
            Engine.Frame(OneFrame);
        }

        Assert.Equal((2, 2, 2), (PlayerPrefManager.GetLevelStar("0", "1"), PlayerPrefManager.GetSkullCounting("0"), PlayerPrefManager.GetCompletedLevel()));
        Assert.Equal((2, 100), Purse);
    }

    [Fact]
    public void ClearingTheLastObjectiveWinsOverLoose()
    {
        var level = Play();
        // The status is "Loose" first, yet zero objectives still wins and only the complete sound
        // plays.
        GameManager.Instance.GameStatus = "Loose";
        level.Objectives = 0;
        level.OnLevelCheck();

        Assert.True(level.SFX_Elements.LevelCompleteSFX.isPlaying);
        Assert.False(level.SFX_Elements.LevelFailedSFX.isPlaying);
    }

    [Fact]
    public void LosingShowsTheFailedPanelAndBanksOnlyTheEarnedMoney()
    {
        // Saved gold 3 is left as it is; the failed panel shows 0 gold and only the 40 earned.
        PlayerPrefManager.SetGold(3);
        var level = Play();
        var panels = level.Game_Elements;
        PlayerPrefManager.SetEarnMoney(40);

        GameManager.Instance.GameStatus = "Loose";
        level.OnLevelCheck();
        Assert.True(level.SFX_Elements.LevelFailedSFX.isPlaying);
        Engine.Run(1.02f);
        Assert.True(panels.LevelFailedFirst.activeSelf);
        Assert.Equal(("0", "40"), (Label(panels.LevelFailedGoldText), Label(panels.LevelFailedMoneyText)));
        // After about three seconds the first failed panel closes and only the earned 40 is added
        // to the money.
        Engine.Run(2.1f);
        Assert.False(panels.LevelFailedFirst.activeSelf);
        Assert.Equal((3, 40), Purse);
        Assert.True(MissionComplete.missionComplete.CanvasBg.activeSelf);
    }

    [Fact]
    public void PauseAndInstructionsHoldTheGameUntilResumed()
    {
        PlayerPrefManager.SetEpisodLength(1);
        var level = Play();

        // Pausing sets the time scale to 0, hides the banner and turns off the crosshair.
        level.PauseGame();
        Assert.Equal((0f, false, false), (Time.timeScale, Advertisements.Instance.BannerShown, LevelManager.enableCrossHair));
        Assert.True(level.SFX_Elements.ButtonPress.isPlaying);
        // While paused, the head-shot image, which otherwise hides after a second and a half, is
        // still shown after two seconds.
        level.HeadShot();
        Engine.Run(2);
        Assert.True(level.HeadShootImage.activeSelf);
        level.ResumeGame();
        Assert.Equal((1f, true, true), (Time.timeScale, Advertisements.Instance.BannerShown, LevelManager.enableCrossHair));
        // Instructions also pause audio through AudioListener.pause, and HideInstruction lifts
        // that pause.
        level.ShowInstruction();
        Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
        level.HideInstruction();
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));
    }

    [Fact]
    public void InASessionTheEpisodesLevelRunsOnItsOwnTimeAndNextSavesItsNextLevel()
    {
        // Episode 1 of length 2 with saved level 4 for episode "0": the level shown is still
        // Levels[0], using its own 20-second time.
        GameManager.Instance.SessionStatus = 1;
        PlayerPrefManager.SetEpisodLength(2);
        PlayerPrefManager.SetCurrentLevel(4, "0");
        PlayerPrefManager.SetEpisod(1);
        var level = Play(m => m.Levels[0] = new Level_Data
        {
            LevelObject = m.Levels[0].LevelObject, Player = m.Levels[0].Player, Objective = 1, isTimeBased = true, LevelTime = 20,
        });
        Engine.Run(1.02f);
        Assert.True(level.Levels[0].LevelObject.activeSelf);
        Assert.Equal("00:19", level.Game_Elements.Timer_txt.text);

        level.Objectives = 0;
        level.OnLevelCheck();
        // NextLevelNew saves level 1 for episode "1", shows the loading screen, and the level
        // select loads one frame later.
        level.NextLevelNew();
        Assert.Equal(1, PlayerPrefManager.GetCurrentLevel("1"));
        Assert.True(level.Game_Elements.LoadingScreen.activeSelf);
        Engine.Frame(OneFrame);
        Assert.Equal("3 - LevelSelect", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RetryMainMenuAndTheLastLevelLeadWhereTheySay()
    {
        PlayerPrefManager.SetEpisodLength(1);
        PlayerPrefManager.SetCurrentLevel(4, "0");
        // Each pair is a press and the scene it must load; the level scene is reloaded before each
        // press so that every press starts from a new level.
        foreach (var (press, scene) in new (Action<LevelManager>, string)[]
        {
            (l => l.NextLevelNew(), "2 - MainMenu"),
            (l => { PlayerPrefManager.SetCurrentLevel(0, "0"); l.RetryLevel(); }, "3 - LevelSelect"),
            (l => l.MainMenu(), "2 - MainMenu"),
            (l => l.LevelCompleteMianMenu(), "2 - MainMenu"),
        })
        {
            SceneManager.LoadScene("Level 1");
            press(Play());
            Engine.Frame(OneFrame);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        // The session flag is 1 after these presses.
        Assert.Equal(1, GameManager.Instance.SessionStatus);
    }

    [Fact]
    public void ScopeTogglesTheSliderAndZoomsTheCamera()
    {
        var level = Play();
        var camera = FPSInputController.instence.playerCamera;

        level.ZoomButton();
        Assert.True(level.zoomSlider.gameObject.activeSelf && level.ScopImage.gameObject.activeSelf);
        // A slider value of 3 gives a field of view of 15; closing the scope restores 60 and sets
        // the slider back to 0.
        level.zoomSlider.value = 3;
        level.ZoomSlider();
        Assert.Equal(15f, camera.fieldOfView);
        level.ZoomButton();
        Assert.False(level.zoomSlider.gameObject.activeSelf || level.ScopImage.gameObject.activeSelf);
        Assert.Equal((60f, 0f), (camera.fieldOfView, level.zoomSlider.value));
        level.DisableZoomingScopeImage();
        Assert.False(level.zoomButton.activeSelf);
        level.EnableZoomButton();
        Assert.True(level.zoomButton.activeSelf);

        // A GameInput whose player has a mobile FPS controller gets the same scope toggling, and
        // its fire button is on after one frame.
        var input = Scenes.Build<GameInput>(g =>
        {
            Scenes.Fill(g);
            g.Player.AddComponent<FPSInputControllerMobile>();
        });
        Engine.Frame(OneFrame);
        Assert.True(input.fireButton.gameObject.activeSelf);
        input.ZoomButton();
        Assert.True(input.zoomSlider.gameObject.activeSelf);
        input.DisableZoomingScopeImage();
        Assert.False(input.zoomSlider.gameObject.activeSelf);
        input.ZoomButton();
        Assert.True(input.zoomSlider.gameObject.activeSelf);
    }

    [Fact]
    public void HeadShotShowsBothImagesForASecondAndAHalfAndCautionFollowsItsFlag()
    {
        var level = Play();

        // Both images stay up for a second and a half: they are visible at 1.4 seconds and gone by
        // 1.6.
        level.HeadShot();
        Engine.Run(1.4f);
        Assert.True(level.HeadShootImage.activeSelf && level.rewardedImage.activeSelf);
        Engine.Run(0.2f);
        Assert.False(level.HeadShootImage.activeSelf || level.rewardedImage.activeSelf);
        // caution is a static flag, and caustionimageCheck copies it to the caution image.
        LevelManager.caution = true;
        level.caustionimageCheck();
        Assert.True(level.cautionImage.activeSelf);
        LevelManager.caution = false;
        level.caustionimageCheck();
        Assert.False(level.cautionImage.activeSelf);
    }

    [Fact]
    public void MissionCompleteShowsAStarASecondThenCountsGoldThenMoney()
    {
        Play();
        var mission = MissionComplete.missionComplete;

        // After about two seconds two of the three star effects are on, and within eight seconds
        // the counters show the gold 3 and money 20 that were passed in.
        mission.play(3, 20);
        Assert.True(mission.mainCamra.activeSelf);
        Engine.Run(2.05f);
        Assert.Equal(new[] { true, true, false }, mission.starFX.Select(s => s.activeSelf));
        Engine.Run(6);
        Assert.Equal(("3", "20"), (mission.GoldText.GetComponent<TextMesh>().text, mission.MoneyText.GetComponent<TextMesh>().text));
    }
}
