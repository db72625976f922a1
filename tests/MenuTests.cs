/*
 * Exercises the main menu and the other menu screens: the prize strip spun by MainMenu and
 * DailySpin, claims from spins, rewarded videos and daily rewards, the buttons that move between
 * scenes, the sound and quality settings, and the panel transitions. Both spinners read and
 * advance the same saved spin count, so tests that spin both reset it with
 * PlayerPrefManager.SetSpin or depend on the order of their calls. Timed behaviour, such as the
 * strip stopping or a panel closing after its transition, is checked by advancing Engine.Run to
 * points just before and just after the expected moment.
 */
using System;
using System.Linq;
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using NiobiumStudios;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Fresh
{
    /// <summary>
    /// Builds a DailySpin with its fields filled, its strip shown and a Button added to its spin
    /// object.
    /// </summary>
    static DailySpin DailySpin() => Scenes.Build<DailySpin>(d =>
    {
        Scenes.Fill(d);
        d.layout.SetActive(true);
        d.spinbtn.AddComponent<Button>();
    });

    [Fact]
    public void SpinMovesTheStripToThePrizeAndOpensTheBonusAfterItStops()
    {
        var menu = Launch();
        var daily = DailySpin();
        menu.SpinWheel();
        daily.SpinWheel();

        // The two share the saved spin count: the menu gets gold, the daily spin fuel.
        Engine.Run(6.4f);
        // After 6.4 seconds the strips sit at their prize offsets, -6574 and -9862 to one decimal
        // place, but the bonus panels only open 0.3 seconds later.
        Assert.Equal(-6574f, menu.layout.transform.localPosition.x, 1);
        Assert.Equal(-9862f, daily.layout.transform.localPosition.x, 1);
        Assert.False(menu.GetPanalInBonus.activeSelf);
        Assert.False(daily.GetPanalInBonus.activeSelf);
        Engine.Run(0.3f);
        Assert.True(menu.GetPanalInBonus.activeSelf);
        Assert.True(daily.GetPanalInBonus.activeSelf);
        // The menu's spin button stays disabled after the spin.
        Assert.False(menu.spinbtn.GetComponent<Button>().interactable);
    }

    [Fact]
    public void SpinPrizesComeInOrderAndWrapAfterThree()
    {
        var menu = Launch();
        var daily = DailySpin();
        foreach (var (spin, panels) in new (Action, GameObject[])[]
        {
            (menu.SpinWheel, new[] { menu.gold1Panal, menu.MoneyPanal, menu.gold2Panal }),
            (daily.SpinWheel, new[] { daily.gold1Panal, daily.MoneyPanal, daily.gold2Panal }),
        })
        {
            // Resetting the count for each spinner makes both start at prize 0; the fourth spin
            // wraps back to the first gold panel.
            PlayerPrefManager.SetSpin(0);
            foreach (int prize in new[] { 0, 1, 2, 0 })
            {
                spin();
                // Exactly one of the three prize panels is active after each spin.
                Assert.Equal(new[] { prize == 0, prize == 1, prize == 2 }, panels.Select(p => p.activeSelf));
            }
        }
    }

    [Fact]
    public void ClaimingSpinPrizesAddsGoldAndMoneyAndTheMenuLabelsFollow()
    {
        var menu = Launch();
        // Two gold claims and one fuel claim give gold 3 and money 750 on both label pairs; the
        // daily spin's same three claims bring the totals to 6 and 1500.
        menu.Claim1Gold();
        menu.Claim2Gold();
        menu.Clam1Fuel();

        Assert.Equal(new[] { "3", "3", "750", "750" }, new[] { menu.gold.text, menu.gold1.text, menu.money.text, menu.money1.text });
        var daily = DailySpin();
        daily.Claim1Gold();
        daily.Claim2Gold();
        daily.Clam1Fuel();
        Assert.Equal((6, 1500), Purse);
    }

    [Fact]
    public void WatchedVideosPayAndTurnOnTheSpin()
    {
        // SetFirstTime(1) marks consent as given, which lets the videos pay; the three video
        // rewards add up to 15 gold and 3000 money and enable the spin again.
        PlayerPrefManager.SetFirstTime(1);
        var menu = Launch();
        menu.spinbtn.GetComponent<Button>().interactable = false;

        menu.RewardedBtnClick();
        menu.FreeSpin();
        menu.WheelSpin();
        Assert.Equal((15, 3000), Purse);
        Assert.True(menu.spinbtn.GetComponent<Button>().interactable);
        Assert.True(menu.panalSpin.activeSelf);
    }

    [Fact]
    public void NoVideoBeforeAdsAreInitialisedMeansNoReward()
    {
        // Without the first-time flag, ads are not initialised and the video pays nothing.
        Launch().RewardedBtnClick();

        Assert.Equal((0, 0), Purse);
    }

    [Fact]
    public void DailyPrizeUnderTenIsAddedAsGold()
    {
        var menu = Launch();
        // A daily prize below ten is added as gold, here 2, and the reward box flag is set.
        DailyRewardsCore<DailyRewards>.instance.ClaimPrize();

        Assert.Equal("2", menu.gold.text);
        Assert.Equal(2, PlayerPrefManager.GetGold());
        Assert.True(DailyRewad.isRewarBoxActive);
    }

    [Fact]
    public void DailyPrizeOfTenOrMoreIsMoneyAndOnlyOneClaimADay()
    {
        var menu = Launch();
        var rewards = DailyRewardsCore<DailyRewards>.instance;
        // A second ClaimPrize on the same day adds nothing, leaving gold at 2.
        rewards.ClaimPrize();
        rewards.ClaimPrize();
        Assert.Equal(2, PlayerPrefManager.GetGold());

        // Index 2 pays money, shown as 500; index 3 then brings the saved money to 510.
        menu.OnClaimPrizeDailyRewards(2);
        Assert.Equal("500", menu.money1.text);
        menu.OnClaimPrizeDailyRewards(3);
        Assert.Equal((2, 510), Purse);
    }

    [Fact]
    public void EpisodSavesTheEpisodeAndLoadsTheLevelSelect()
    {
        var menu = Launch();
        // Episod saves the episode, plays the mission animator, shows loading and hides the
        // banner, and the level select loads on the next frame.
        menu.Episod(1);

        Assert.Equal(1, PlayerPrefManager.GetEpisod());
        Assert.True(menu.MissionOne.GetComponent<Animator>().GetBool("Play"));
        Assert.True(menu.loading.activeSelf);
        Assert.False(Advertisements.Instance.BannerShown);
        Engine.Frame(OneFrame);
        Assert.Equal("3 - LevelSelect", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("menu", "OnWeaponClick", "5 - GunSelection")]
    [InlineData("menu", "OnSquadClick", "8 - SquadSelection")]
    [InlineData("menu", "OnInventryClick", "6 - Inventry")]
    [InlineData("menu", "OnShopClick", "7 - Shop")]
    [InlineData("guns", "BackButton", "2 - MainMenu")]
    [InlineData("guns", "OnMissionClick", "2 - MainMenu")]
    [InlineData("guns", "OnInventryClick", "6 - Inventry")]
    [InlineData("guns", "OnShopClick", "7 - Shop")]
    [InlineData("shop", "OnBAckBtnClick", "2 - MainMenu")]
    [InlineData("shop", "OnMissionClick", "2 - MainMenu")]
    [InlineData("shop", "OnInventryClick", "6 - Inventry")]
    [InlineData("shop", "OnGunSelectionClick", "5 - GunSelection")]
    [InlineData("levels", "BackBtn", "2 - MainMenu")]
    [InlineData("squad", "BackButton", "2 - MainMenu")]
    public void ScreenButtonsShowLoadingHideTheBannerAndLoadTheirScene(string screen, string button, string scene)
    {
        // Picks the screen under test; any other name builds the squad screen.
        MonoBehaviour script = screen switch
        {
            "menu" => Launch(),
            "guns" => Scenes.GunShop(),
            "shop" => Scenes.Shop(),
            "levels" => Scenes.LevelSelect(),
            _ => Scenes.Squad(),
        };
        // The loading object is found by reflection as the first public field whose name starts
        // with "Load", ignoring case.
        var loading = script.GetType().GetFields().First(f => f.Name.StartsWith("Load", StringComparison.OrdinalIgnoreCase));

        // The button method is looked up by name and called without arguments.
        script.GetType().GetMethod(button).Invoke(script, null);
        Assert.True(((GameObject)loading.GetValue(script)).activeSelf);
        Assert.False(Advertisements.Instance.BannerShown);
        Engine.Frame(OneFrame);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SettingSoundSwitchTurnsTheButtonsAndTheBackgroundMusic()
    {
        // A BGSoundScript with an AudioSource acts as the background music that the switch
        // controls.
        var music = Scenes.Build<BGSoundScript>(b => b.gameObject.AddComponent<AudioSource>()).GetComponent<AudioSource>();
        var setting = Scenes.Build<Setting>(Scenes.Fill);
        Engine.Frame(OneFrame);
        // With default settings the Off button is shown and the On button is hidden.
        Assert.True(setting.OffSound.activeSelf);
        Assert.False(setting.OnSound.activeSelf);

        // DisableSound saves 1, swaps the buttons, stops the music and plays the button sound; the
        // sound is stopped afterwards so that the next checks see only what EnableSound does.
        setting.DisableSound();
        Assert.Equal(1, PlayerPrefManager.GetBgMusic());
        Assert.True(setting.OnSound.activeSelf);
        Assert.False(setting.OffSound.activeSelf);
        Assert.False(music.isPlaying);
        Assert.True(setting.ButtonSound.isPlaying);
        setting.ButtonSound.Stop();

        setting.EnableSound();
        Assert.Equal(0, PlayerPrefManager.GetBgMusic());
        Assert.True(setting.OffSound.activeSelf);
        Assert.True(music.isPlaying);
        Assert.False(setting.ButtonSound.isPlaying);
    }

    [Fact]
    public void OtherSoundSwitchesFollowTheSavedSetting()
    {
        var menu = Launch();
        menu.DisableSound();
        Assert.Equal(1, PlayerPrefManager.GetBgMusic());
        menu.EnableSound();
        Assert.Equal(0, PlayerPrefManager.GetBgMusic());

        var levels = Scenes.LevelSelect();
        // The level select and squad screens also set the global listener volume: 0 when off and 1
        // when on.
        levels.DisableSound();
        Assert.Equal((1, 0f), (PlayerPrefManager.GetBgMusic(), AudioListener.volume));
        levels.EnableSound();
        Assert.Equal((0, 1f), (PlayerPrefManager.GetBgMusic(), AudioListener.volume));
        var squad = Scenes.Squad();
        squad.DisableSound();
        Assert.Equal(0f, AudioListener.volume);
        squad.EnableSound();
        Assert.Equal(1f, AudioListener.volume);

        var sound = new GameObject("Sound");
        var source = sound.AddComponent<AudioSource>();
        var check = sound.AddComponent<CheckSound>();
        Engine.Frame(OneFrame);
        // CheckSound.Play plays its source only while the saved music setting is 0.
        PlayerPrefManager.SetBgMusic(1);
        check.Play();
        Assert.False(source.isPlaying);
        PlayerPrefManager.SetBgMusic(0);
        check.Play();
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void SettingsSetTheQualityAndOpenPanelsWithAClick()
    {
        Scenes.Build<TransitionIn>();
        var click = Scenes.Build<ButtonClick>(b => b.gameObject.AddComponent<AudioSource>()).GetComponent<AudioSource>();
        var setting = Scenes.Build<Setting>(Scenes.Fill);
        var panel = Scenes.Inactive("Panel");

        // Quality index 2 is applied through QualitySettings together with a button sound.
        setting.Quality(2);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(setting.ButtonSound.isPlaying);
        // Onpanal opens the panel at once and plays the ButtonClick source, while OffPanal hides
        // it only after its transition, within 0.3 seconds.
        setting.Onpanal(panel);
        Assert.True(panel.activeSelf);
        Assert.True(click.isPlaying);
        setting.OffPanal(panel);
        Engine.Run(0.3f);
        Assert.False(panel.activeSelf);

        // With music set off, playButtonSound stays silent.
        PlayerPrefManager.SetBgMusic(1);
        setting.ButtonSound.Stop();
        setting.playButtonSound();
        Assert.False(setting.ButtonSound.isPlaying);
    }

    [Fact]
    public void PanelsOpenAndCloseThroughTheTransitions()
    {
        var menu = Launch();
        var panel = Scenes.Inactive("Panel");
        // Onpanal scales the panel to full size within half a second; OffPanal leaves it active at
        // 0.1 seconds and hides it by 0.3.
        menu.Onpanal(panel);
        Engine.Run(0.5f);
        Assert.True(panel.activeSelf);
        Assert.Equal(1f, panel.transform.localScale.x, 3);
        menu.OffPanal(panel);
        Engine.Run(0.1f);
        Assert.True(panel.activeSelf);
        Engine.Run(0.2f);
        Assert.False(panel.activeSelf);

        var mission = new GameObject("Mission").AddComponent<Animator>();
        // LockMission sets the animator's Play flag and opens the mission panel.
        menu.LockMission(mission.gameObject);
        Assert.True(mission.GetBool("Play"));
        Assert.True(menu.MissionPanal.activeSelf);

        Scenes.Build<TransitionIn>(t => t.targetObject = panel).TransitionInButton();
        Assert.True(panel.activeSelf);
        // TransitionOutButton keeps its target active through 1.9 seconds and hides it by 2.1.
        Scenes.Build<TransitionOut>(t => t.targetObject = panel).TransitionOutButton();
        Engine.Run(1.9f);
        Assert.True(panel.activeSelf);
        Engine.Run(0.2f);
        Assert.False(panel.activeSelf);

        // closePanal on the gun shop and on the shop hides the panel at once, with no delay.
        foreach (Action<GameObject> close in new Action<GameObject>[] { Scenes.GunShop().closePanal, Scenes.Shop().closePanal })
        {
            panel.SetActive(true);
            close(panel);
            Assert.False(panel.activeSelf);
        }
    }
}
