/*
 * Covers start-up: the splash screen, the main menu's first-run privacy consent and banner, a full
 * trip from the level select through a cleared level back to the menu, the outbound links and
 * exit, and the rating dialog's count of starts. Consent is remembered through the first-time
 * flag, so tests that need ads initialised either call PlayerPrefManager.SetFirstTime(1) or give
 * consent and restart with Engine.Reset. Links and quitting are checked in the text captured by
 * Printed.
 */
using System.Linq;
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Fresh
{
    [Fact]
    public void SplashShowsLoadingAndLoadsTheMenuWithoutAdsOnTheFirstRun()
    {
        // On a first run ads stay uninitialised, and the menu loads one frame after the loading
        // object shows.
        var splash = Scenes.Splash();
        Engine.Frame(OneFrame);

        Assert.True(splash.loading.activeSelf);
        Assert.False(Advertisements.Instance.Initialized);
        Engine.Frame(OneFrame);
        Assert.Equal("2 - MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SplashInitialisesAdsOnceConsentWasGiven()
    {
        PlayerPrefManager.SetFirstTime(1);
        Scenes.Splash();
        Engine.Frame(OneFrame);

        Assert.True(Advertisements.Instance.Initialized);
    }

    [Fact]
    public void MainMenuShowsSavedGoldAndMoneyThePrivacyPanelAndTheBottomBanner()
    {
        PlayerPrefManager.SetGold(7);
        PlayerPrefManager.SetMoney(1200);
        var menu = Launch();

        // Saved gold and money appear on both label pairs; the privacy panel shows on a first run,
        // and the banner sits at the bottom.
        Assert.Equal(new[] { "7", "7", "1200", "1200" }, new[] { menu.gold.text, menu.gold1.text, menu.money.text, menu.money1.text });
        Assert.True(menu.PrivacyPanal.activeSelf);
        Assert.True(Advertisements.Instance.BannerShown);
        Assert.Equal(BannerPosition.BOTTOM, Advertisements.Instance.BannerPosition);
        // Disabling and enabling the menu again puts the strip back at -336.75.
        menu.layout.transform.localPosition = new Vector3(-9000, 0, 0);
        menu.gameObject.SetActive(false);
        menu.gameObject.SetActive(true);
        Assert.Equal(-336.75f, menu.layout.transform.localPosition.x);
    }

    [Fact]
    public void ConsentHidesThePanelReachesTheAdsAndSkipsThePanelOnTheNextStart()
    {
        var menu = Launch();
        menu.SetUserConsentPersonalized();

        Assert.False(menu.PrivacyPanal.activeSelf);
        Assert.True(Advertisements.Instance.UserConsent);
        // Quit followed by Engine.Reset acts as a restart; consent survives it, so the panel is
        // skipped and ads are initialised.
        Application.Quit();
        Engine.Reset();
        menu = Launch();
        Assert.False(menu.PrivacyPanal.activeSelf);
        Assert.True(Advertisements.Instance.Initialized);
    }

    [Fact]
    public void RandomConsentIsNotPersonalisedAndAlsoEndsTheFirstRun()
    {
        var menu = Launch();
        // Random consent after personalised consent replaces it and still sets the first-time flag
        // to 1.
        menu.SetUserConsentPersonalized();
        menu.SetUserConsentRandom();

        Assert.False(Advertisements.Instance.UserConsent);
        Assert.Equal(1, PlayerPrefManager.GetFirstTime());
    }

    [Fact]
    public void TheStartPlaysALevelFromTheLevelSelectAndBanksItsRewardInTheMenu()
    {
        // Episode 0 leads to the level select, whose only LevelSelect picks and plays level 0;
        // clearing that level and going to the main menu shows 1 gold and 100 money.
        Launch().Episod(0);
        Engine.Frame(OneFrame);
        var select = Object.FindObjectsOfType<LevelSelect>().Single();
        select.OnlevelClick(0);
        select.PlayLevel();
        Engine.Frame(OneFrame);
        Assert.Equal("Level 0", SceneManager.GetActiveScene().name);

        var level = Object.FindObjectsOfType<LevelManager>().Single();
        Engine.Frame(OneFrame);
        level.Objectives = 0;
        level.OnLevelCheck();
        Engine.Run(3.1f);
        level.LevelCompleteMianMenu();
        Engine.Run(0.1f);
        Assert.Equal(("1", "100"), (MainMenu.instence.gold.text, MainMenu.instence.money.text));
    }

    [Fact]
    public void LinksOpenTheirUrlsAndExitQuitsSavingProgress()
    {
        var splash = Scenes.Splash();
        var menu = Launch();
        var dialog = Scenes.Build<ExitDialog>(d =>
        {
            Scenes.Fill(d);
            // A single ad entry: the dialog shows its sprite, and the ads button opens its link.
            d.adsArray = new[] { new Ads { _image = new Sprite(), _url = "https://ads.example/game" } };
        });
        Assert.Same(dialog.adsArray[0]._image, dialog._adsImage.sprite);
        PlayerPrefManager.SetGold(4);

        var output = Printed(() =>
        {
            splash.PrivacyPolicyBtn();
            menu.PrivacyPolicyBtn();
            menu.MoreFunBtn();
            menu.RateUsBtn();
            dialog.OnAdsButtonClick();
            var levels = Scenes.LevelSelect();
            levels.PrivacyPolicyBtn();
            levels.GameQuit();
            Scenes.GunShop().PrivacyPolicyBtn();
            Scenes.Shop().PrivacyPolicyBtn();
            menu.Exit();
        });

        // Three of the privacy buttons print the same link, each other button prints its own,
        // GameQuit and Exit each print one quit, and the gold of 4 survives the reset.
        Assert.Equal(3, output.Split("OpenURL: https://privacy.example/privacy-policy").Length - 1);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", output);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details\n", output);
        Assert.Contains("OpenURL: https://ads.example/game", output);
        Assert.Contains("OpenURL: https://gamestudio.example/privacy-policy", output);
        Assert.Contains("OpenURL: https://studio-two.example/privacy-policy", output);
        Assert.Equal(2, output.Split("Application.Quit").Length - 1);
        Engine.Reset();
        Assert.Equal(4, PlayerPrefManager.GetGold());
    }

    /// <summary>
    /// Builds a rating dialog and runs one frame, which counts as one start.
    /// </summary>
    static RatingDialog StartRating()
    {
        var dialog = Scenes.Build<RatingDialog>(Scenes.Fill);
        Engine.Frame(OneFrame);
        return dialog;
    }

    /// <summary>
    /// Starts the dialog the given number of times and records whether it showed each time.
    /// </summary>
    static bool[] RatingShown(int starts) =>
        Enumerable.Range(0, starts).Select(_ => StartRating().RateUsDilog.activeSelf).ToArray();

    [Fact]
    public void RatingDialogShowsOnTheFourthStartAndSavesTheAnswer()
    {
        // The dialog shows on the fourth start only; answering no closes it within 0.3 seconds and
        // saves the no response.
        Scenes.Build<TransitionIn>();
        Assert.Equal(new[] { false, false, false }, RatingShown(3));
        var dialog = StartRating();
        Assert.True(dialog.RateUsDilog.activeSelf);

        dialog.eventHandler("no");
        Engine.Run(0.3f);
        Assert.False(dialog.RateUsDilog.activeSelf);
        Assert.Equal(RatingDialog.RATING_RESPONSE_NO, PlayerPrefs.GetInt(RatingDialog.PREF_RATING_RESPONSE));
    }

    [Fact]
    public void RatingCountRestartsPerLaunchAndRateUsWaitsTenStarts()
    {
        Scenes.Build<TransitionIn>();
        RatingShown(3);
        // Clearing IsGameStart makes the count begin again, so the fourth start after that shows
        // the dialog.
        GameManager.Instance.IsGameStart = false;
        Assert.Equal(new[] { false, false, false, true }, RatingShown(4));

        var dialog = StartRating();
        // Answering yes and then maybe saves the rate-us response; counting the start that
        // answered, the dialog shows again only on the tenth.
        dialog.eventHandler("yes");
        dialog.eventHandler("maybe");
        Assert.Equal(RatingDialog.RATING_RESPONSE_RATEUS, PlayerPrefs.GetInt(RatingDialog.PREF_RATING_RESPONSE));
        Assert.Equal(new[] { false, false, false, false, false, false, false, false, true }, RatingShown(9));
    }
}
