/*
 * Runs the main menu. It shows gold and money from player prefs on two sets of labels, sends
 * buttons to other scenes through the scene loader, and handles daily reward claims, rewarded
 * videos and a spin wheel. The chosen episode index is saved in prefs before the level-select
 * scene loads. The spin wheel cycles through three fixed outcomes counted in prefs, moves the
 * wheel layout to a matching position, and opens the bonus panel after the animation and a short
 * delay. A privacy consent panel appears until one of the two consent choices records that the
 * first run is done.
 */
using NiobiumStudios;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;

public class MainMenu : MonoBehaviour
{
    public static MainMenu instence;
    public GameObject DailyReward;
    public GameObject PrivacyPanal;
    public Button MissionOne;
    public Button MissonTwo;
    public Button MissonTwoLock;
    public Button MissionThree;
    public Button MissionThreeLock;
    public GameObject MissionPanal;
    [Header("Spin Wheel")]
    public GameObject layout;
    public GameObject gold1Panal;
    public GameObject MoneyPanal;
    public GameObject gold2Panal;
    public GameObject GetPanalInBonus;
    public GameObject weaponBtn;
    public GameObject spinbtn;
    /// <summary>
    /// Target local x of the wheel layout for the current spin, set in SpinWheel.
    /// </summary>
    private float x;
    [Header("UI Panels")]
    public GameObject RateUs;
    private bool ifScene;
    public GameObject loading;
    public Text gold;
    public Text money;
    public Text gold1;
    public Text money1;
    public GameObject panalSpin;
    public GameObject TutorialWindow;
    public GameObject spinWheelSelect;
    public GameObject missionselect;
    public GameObject squardSlection;
    public GameObject backBtnSpin;
    public Text NoVideoText;
    string sceneName = "BusSelection";
    /// <summary>
    /// Keeps the first MainMenu that wakes as the static instance; later instances leave it
    /// unchanged.
    /// </summary>
    private void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
    }

    private void OnEnable()
    {
        print(PlayerPrefManager.GetBgMusic());
        setPriceAndGold();
        // Resets the wheel layout to its start position each time the menu is enabled, so the next
        // spin animates from the same place.
        layout.transform.localPosition = new Vector3(-336.75f, 17f, 0f);
        AdManager.instence.ShowBanner(BannerPosition.BOTTOM);
        DailyRewards.onClaimPrize += OnClaimPrizeDailyRewards; //you can subscribe whenever you want to "OnClaimPrize"

    }
    /// <summary>
    /// Pairs with the subscription in OnEnable, so disabling and re-enabling the menu does not
    /// register the handler twice.
    /// </summary>
    private void OnDisable()
    {
        DailyRewards.onClaimPrize -= OnClaimPrizeDailyRewards; //you can unsubscribe whenever you want to "OnClaimPrize"


    }

    /// <summary>
    /// Daily prizes under 10 are added as gold and prizes of 10 or more as money.
    /// </summary>
    public void OnClaimPrizeDailyRewards(int day)
    {
        // Looks up the claimed day's reward, and its whole amount is credited: a reward of 5 adds
        // 5 gold, a reward of 100 adds 100 money.
        Reward reward = DailyRewardsCore<DailyRewards>.instance.GetReward(day);

        if (reward.reward < 10)
        {
            PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + reward.reward);
            setPriceAndGoldForDailyReward();
            DailyRewad.isRewarBoxActive = true;
        }
        else if (reward.reward >= 10)
        {
            PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + reward.reward);
            setPriceAndGoldForDailyReward();
            DailyRewad.isRewarBoxActive = true;

        }
    }
    /// <summary>
    /// Refreshes both label pairs from prefs after a daily claim has been credited.
    /// </summary>
    public void setPriceAndGoldForDailyReward()
    {
        gold.text = PlayerPrefManager.GetGold().ToString();
        gold1.text = PlayerPrefManager.GetGold().ToString();
        money.text = PlayerPrefManager.GetMoney().ToString();
        money1.text = PlayerPrefManager.GetMoney().ToString();
    }


    public void RewardedBtnClick()
    {
        AdManager.instence.ShowRewardedVideo();
    }

    /// <summary>
    /// Re-enables the spin button, which SpinWheel disables, then starts a rewarded video.
    /// </summary>
    public void FreeSpin()
    {
        spinbtn.GetComponent<Button>().interactable = true;
        AdManager.instence.ShowRewardedVideo();
    }

    private void DisableText()
    {
        NoVideoText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Credits 5 gold and 1000 money to prefs; the labels are not refreshed here.
    /// </summary>
    public void onRewardedVideoCompleted()
    {

        PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 5);
        PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 1000);
    }

    void Start()
    {
        // Restores normal time and unpauses audio in case an earlier scene changed them.
        Time.timeScale = 1;
        AudioListener.pause = false;
        // A first-time value of 0 means no consent choice has been made yet; both consent methods
        // store 1, which hides the panel on later starts.
        if (PlayerPrefManager.GetFirstTime() == 0)
        {
            PrivacyPanal.SetActive(true);
        }
        else
        {
            PrivacyPanal.SetActive(false);

        }
        gold.text = PlayerPrefManager.GetGold().ToString();
        money.text = PlayerPrefManager.GetMoney().ToString();
        gold1.text = PlayerPrefManager.GetGold().ToString();
        money1.text = PlayerPrefManager.GetMoney().ToString();
    }

    /// <summary>
    /// Starts a rewarded video and opens the spin panel at the same moment.
    /// </summary>
    public void WheelSpin()
    {
        AdManager.instence.ShowRewardedVideo();

        TransitionIn.instence.TransitionInButton(panalSpin);
    }

    /// <summary>
    /// Saves the chosen episode index, which the level-select screen reads back to decide which
    /// episode to show, then loads that scene.
    /// </summary>
    public void Episod(int i)
    {
        MissionOne.GetComponent<Animator>().SetTrigger("Play");

        PlayerPrefManager.SetEpisod(i);
        loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("3 - LevelSelect");

    }
    public void Exit()
    {
        Application.Quit();
    }


    /// <summary>
    /// Only stores the music flag (1 for off, 0 for on); unlike the level screen, it does not
    /// change the listener volume.
    /// </summary>
    public void DisableSound()
    {
        PlayerPrefManager.SetBgMusic(1);
    }
    public void EnableSound()
    {
        PlayerPrefManager.SetBgMusic(0);
    }
    public void MoreFunBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
    }
    public void RateUsBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details");
    }
    public void PrivacyPolicyBtn()
    {
        Application.OpenURL("https://privacy.example/privacy-policy");
    }
    public void RemoveAdsUp()
    {
    }
    public void RestorePurchases()
    {
    }
    public void OnShowLeaderBoard()
    {
    }
    /// <summary>
    /// Each scene button shows the loading screen and hides the banner before the scene loader
    /// switches scenes.
    /// </summary>
    public void OnWeaponClick()
    {
        loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("5 - GunSelection");

    }

    public void OnSquadClick()
    {
        loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("8 - SquadSelection");

    }
    public void OnInventryClick()
    {
        loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("6 - Inventry");
    }
    public void OnShopClick()
    {
        loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("7 - Shop");
    }
    public void Onpanal(GameObject go)
    {
        TransitionIn.instence.TransitionInButton(go);
    }
    public void OffPanal(GameObject go)
    {
        TransitionIn.instence.TransitionOutButton(go, true);
    }
    public void setPriceAndGold()
    {
        gold.text = PlayerPrefManager.GetGold().ToString();
        gold1.text = PlayerPrefManager.GetGold().ToString();
        money.text = PlayerPrefManager.GetMoney().ToString();
        money1.text = PlayerPrefManager.GetMoney().ToString();
    }
    public void SpinWheel()
    {


        // The button stays disabled until FreeSpin enables it again, so each FreeSpin allows one
        // spin.
        spinbtn.GetComponent<Button>().interactable = false;
        // The stored spin counter cycles through 0, 1 and 2; a value of 3 or more resets to 0, so
        // the fourth spin repeats the first outcome.
        if (PlayerPrefManager.GetSpin() >= 3)
        {
            PlayerPrefManager.SetSpin(0);
        }

        // Each counter value fixes both the outcome panel and the layout's target x; the chosen
        // panel transitions in and the other two are hidden.
        if (PlayerPrefManager.GetSpin() == 0)
        {
            Debug.Log("Gold1");
            x = -6574f;
            MoneyPanal.SetActive(false);
            gold2Panal.SetActive(false);
            TransitionIn.instence.TransitionInButton(gold1Panal);

        }
        else if (PlayerPrefManager.GetSpin() == 1)
        {
            Debug.Log("Fuel1");
            x = -9862;
            TransitionIn.instence.TransitionInButton(MoneyPanal);
            gold2Panal.SetActive(false);
            gold1Panal.SetActive(false);

        }
        else if (PlayerPrefManager.GetSpin() == 2)
        {
            Debug.Log("Gold2");

            x = -10634f;
            TransitionIn.instence.TransitionInButton(gold2Panal);
            MoneyPanal.SetActive(false);
            gold1Panal.SetActive(false);

        }


        // Advances the counter after the outcome is chosen; for example, 0 becomes 1 so the next
        // spin gives the second outcome.
        PlayerPrefManager.SetSpin(PlayerPrefManager.GetSpin() + 1);
        // Animates the layout over 5 seconds with an overshooting ease. When it finishes, iTween
        // calls OpenPanal on this object by name, so that method name must not change.
        iTween.MoveTo(layout, iTween.Hash("x", x, "islocal", true, "time", 5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "OpenPanal", "oncompletetarget", this.gameObject));


    }

    /// <summary>
    /// Waits 1.5 seconds after the wheel stops before showing the bonus panel; Invoke finds
    /// waitForpanal by its name.
    /// </summary>
    private void OpenPanal()
    {
        Invoke("waitForpanal", 1.5f);
    }
    private void waitForpanal()
    {
        TransitionIn.instence.TransitionInButton(GetPanalInBonus);
    }

    /// <summary>
    /// Each claim credits prefs and then refreshes the labels: 2 gold here, 1 gold or 750 money in
    /// the next two methods.
    /// </summary>
    public void Claim2Gold()
    {
        PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 2);
        setPriceAndGold();
    }
    public void Claim1Gold()
    {
        PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 1);
        setPriceAndGold();
    }
    public void Clam1Fuel()
    {
        PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 750);
        setPriceAndGold();
    }
    /// <summary>
    /// Plays the tapped button's animation and brings in the mission panel.
    /// </summary>
    public void LockMission(GameObject Button)
    {
        Button.GetComponent<Animator>().SetTrigger("Play");
        TransitionIn.instence.TransitionInButton(MissionPanal);
        MissionPanal.SetActive(true);
    }

    /// <summary>
    /// Both consent choices hide the panel, pass the choice to the ad manager and store 1, so Start
    /// no longer shows the panel.
    /// </summary>
    public void SetUserConsentPersonalized()
    {
        PrivacyPanal.SetActive(false);
        AdManager.instence.SetUserConsentPersonalized();
        PlayerPrefManager.SetFirstTime(1);

    }
    public void SetUserConsentRandom()
    {
        PrivacyPanal.SetActive(false);
        AdManager.instence.SetUserConsentRandom();
        PlayerPrefManager.SetFirstTime(1);

    }
}
