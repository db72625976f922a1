/*
 * Checks the level select screen against saved progress. Each test writes PlayerPrefs through
 * PlayerPrefManager, builds the screen with Scenes.LevelSelect and runs one frame so the new
 * scripts' Start runs, then asserts on buttons, stars, panels and the saved purse. Later steps
 * drive the screen through OnlevelClick, LevelLockedPanal and PlayLevel, and let game time pass
 * with Engine.Run so that typing and scene loads take effect. Fresh gives every test an empty
 * world and cleared prefs first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : Fresh
{
    /// <summary>
    /// Engine.Frame calls Start only on behaviours not yet started, so the screen gets one frame
    /// before the caller reads it.
    /// </summary>
    static LevelSelect Open()
    {
        var select = Scenes.LevelSelect();
        Engine.Frame(OneFrame);
        return select;
    }

    /// <summary>
    /// Children 1 to 3 of a level button are read as its stars; an entry is true where that child's
    /// Image is enabled.
    /// </summary>
    static bool[] Stars(Level level) =>
        Enumerable.Range(1, 3).Select(i => level.LevelButton.transform.GetChild(i).GetComponent<Image>().enabled).ToArray();

    static string TypedText => TextTyper.instence.GetComponent<Text>().text;

    /// <summary>
    /// Joins the reward flags of slots 1, 2 and 3 of episode "0" into one string, such as "001"
    /// when only the third slot is granted.
    /// </summary>
    static string SkullFlags => string.Concat("123".Select(slot => PlayerPrefManager.GetRewardSkull("0", slot.ToString())));

    [Fact]
    public void LevelSelectShowsTheSavedEpisodeWithItsProgress()
    {
        PlayerPrefManager.SetEpisod(1);
        PlayerPrefManager.SetCompletedLevel(2);
        PlayerPrefManager.SetCurrentLevel(2, "1");
        PlayerPrefManager.SetLevelStar(3, "1", "0");
        PlayerPrefManager.SetLevelStar(2, "1", "1");
        PlayerPrefManager.SetSkullCounting(5, "1");
        var select = Open();
        var levels = select.episods[1].levels;

        Assert.True(select.episods[1].Episod.activeSelf);
        Assert.False(select.episods[0].Episod.activeSelf);
        Assert.Equal((2, 4), (PlayerPrefManager.GetEpisodLength(), PlayerPrefManager.GetCurrentEpLevelLength("1")));
        // With level 2 completed, buttons 0 to 2 are interactable and the fourth is not, and only
        // that fourth one shows child 0.
        Assert.Equal(new[] { true, true, true, false }, levels.Select(l => l.LevelButton.interactable));
        Assert.Equal(new[] { false, false, false, true }, levels.Select(l => l.LevelButton.transform.GetChild(0).gameObject.activeSelf));
        Assert.Equal(-580f, select.levelPanal.anchoredPosition.x);
        Assert.Equal(new[] { true, true, true }, Stars(levels[0]));
        Assert.Equal(new[] { true, true, false }, Stars(levels[1]));
        // The slider and the counter both show the 5 skulls saved for episode "1".
        Assert.Equal((5f, "5"), (select.FillImage.value, select.SkullCount.text));
        Assert.True(select.objectivePanal.objectivepanal.activeSelf);
        Assert.Equal("Mission 2", select.objectivePanal.missionHeadline.text);
    }

    [Fact]
    public void WithLockingOffEveryLevelIsOpen()
    {
        var select = Scenes.LevelSelect();
        select.Locked = false;
        Engine.Frame(OneFrame);

        Assert.All(select.episods[0].levels, l => Assert.True(l.LevelButton.interactable));
    }

    [Fact]
    public void EnoughSkullsGrantTheirSlotOnceAndPayOnlyThatSlot()
    {
        PlayerPrefManager.SetSkullCounting(8, "0");
        var select = Open();

        // 8 skulls meet only the third slot, which pays 1 gold and no money; the second Open
        // leaves the purse as it was, so a granted slot is not paid twice.
        Assert.Equal("001", SkullFlags);
        Assert.True(select.ThirdReward.Check.gameObject.activeSelf);
        Assert.Equal((1, 0), Purse);
        Open();
        Assert.Equal((1, 0), Purse);
    }

    [Fact]
    public void SkullThresholdsAreTwiceTheLevelsPlusTwoPlusOneAndNoneOneSlotAStart()
    {
        PlayerPrefManager.SetSkullCounting(9, "0");

        // With 9 skulls the first Open grants slot 2, the second grants slot 3 and the third adds
        // none, one slot per Open. Slot 3 alone paid (1, 0) in the test above, so slot 2 pays (0,
        // 500) here.
        Assert.Equal(new[] { "010", "011", "011" }, Enumerable.Range(0, 3).Select(_ => { Open(); return SkullFlags; }));
        Assert.Equal((1, 500), Purse);
    }

    [Fact]
    public void LevelClickFillsTheObjectivePanelAndTypesTheMission()
    {
        var select = Open();
        select.OnlevelClick(1);
        var panel = select.objectivePanal;

        // Index 1 gives rank 2 and fuel " 5x "; with indexes 0 and 2 in the next test, the values
        // fit rank = index + 1 and fuel = 3 + 2 × index.
        Assert.Equal(new[] { false, true, false }, panel.rank.Select(r => r.gameObject.activeSelf));
        Assert.Equal((" 5x ", "200", "2", "Mission 1"), (panel.fuelDeduct.text, panel.cash.text, panel.Gold.text, panel.missionHeadline.text));
        Assert.Equal((2, 200, 2, 1), (PlayerPrefManager.GetRank(), PlayerPrefManager.GetCurrentLevelMoney(),
            PlayerPrefManager.GetCurrentLevelGold(), PlayerPrefManager.GetCurrentLevel("0")));
        Assert.True(select.episods[0].levels[1].LevelButton.GetComponent<Animator>().GetBool("Play"));
        // One second is ceil(1 / 0.02 - 0.001) = 50 frames, enough for the whole statement to be
        // typed.
        Engine.Run(1);
        Assert.Equal("Clear street 1", TypedText);
    }

    [Fact]
    public void EachRankAndFuelShowsAndAnEmptyStatementKeepsTheTypedText()
    {
        var select = Open();
        // Level 2's statement is emptied, then a second passes so the opening text, "Clear street
        // 0", is typed in full; clicking level 2 later must leave that text as it is.
        select.episods[0].levels[2].missionStatment = "";
        Engine.Run(1);

        select.OnlevelClick(2);
        Engine.Run(1);
        Assert.Equal((3, " 7x ", "Clear street 0"), (PlayerPrefManager.GetRank(), select.objectivePanal.fuelDeduct.text, TypedText));
        select.OnlevelClick(0);
        Assert.Equal((1, " 3x "), (PlayerPrefManager.GetRank(), select.objectivePanal.fuelDeduct.text));
        Assert.True(select.objectivePanal.rank[0].gameObject.activeSelf);
    }

    [Fact]
    public void PlayLoadsTheLevelAsANewSessionAndStopsTypingWhileALockedLevelOpensTheLockPanel()
    {
        var select = Open();
        var locked = select.episods[0].levels[3].LevelButton.gameObject;
        select.LevelLockedPanal(locked);
        Assert.True(select.Lockpanal.activeSelf);
        Assert.True(locked.GetComponent<Animator>().GetBool("Play"));

        // The typer is kept through the load to see that it stopped.
        Object.DontDestroyOnLoad(TextTyper.instence);
        select.OnlevelClick(1);
        // PlayLevel shows Load_Screen at once, but the scene changes only at the start of a later
        // frame, so the scene and session checks wait for Run.
        select.PlayLevel();
        Assert.True(select.Load_Screen.activeSelf);
        Engine.Run(1);
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        Assert.Equal((1, 1), (GameManager.Instance.SessionStatus, GameManager.Instance.CurrentLevel));
        // Only the first letter of "Clear street 1" was typed before the load, so the typing
        // stopped then instead of going on through the next second.
        Assert.Equal("C", TypedText);
    }
}
