/*
 * Drives the level-select screen for the episode whose index the main menu saved in player prefs.
 * Start shows only that episode's panel. While the episode still has unfinished levels, Start also
 * restores the skull progress bar, grants at most one pending milestone reward and preselects the
 * saved level. It then unlocks level buttons, scrolls the level strip and shows stars. Choosing a
 * level fills the objective panel and saves the level index, rank and rewards to prefs, and
 * PlayLevel later reads that index back to pick the scene. Each per-episode lookup loops over all
 * episodes and acts only on the one whose index matches the saved one.
 */
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// When false, every level button is unlocked regardless of progress; when true, only levels up
    /// to the completed count open (see LevelStatus).
    /// </summary>
    public bool Locked;
    public Episods[] episods;
    public GameObject Lockpanal;
    public ObjectivePanal objectivePanal;
    public RectTransform levelPanal;
    /// <summary>
    /// Starting x of the level strip, read in Start and then shifted 290 units left per completed
    /// level by LevelStatus.
    /// </summary>
    public float TempPlace;
    public int CurrentPlace = -270;
    [Header("Skull")]
    [Space(2)]
    public Slider FillImage;
    public Text SkullCount;
    public Sprite GoldGray;
    public Sprite GoldColor;
    public Sprite MoneyGray;
    public Sprite MoneyColor;
    public Images FirstReward;
    public Images SecondReward;
    public Images ThirdReward;

    public Text gold;
    public Text money;
    public GameObject noFuelPanal;
    public GameObject tutorialWindow;
    public GameObject level2btn;
    public GameObject objectiveExitbtn;
    public GameObject Load_Screen;
    /// <summary>
    /// Slot keys 1, 2 and 3, combined with the episode index to store whether each milestone reward
    /// was already granted.
    /// </summary>
    private int i_firstReward = 1;
    private int i_secondReward = 2;
    private int i_thirdReward = 3;

    private void OnEnable()
    {
        AdManager.instence.ShowBanner(BannerPosition.BOTTOM);
    }


    private void Start()
    {
        // Resets the time scale to normal so animations and transitions on this screen run even if
        // an earlier scene changed it.
        Time.timeScale = 1;
        TempPlace = levelPanal.anchoredPosition.x;
        FillImage.value = 0;
        // Records the episode count in prefs; the loop also stores each episode's level count,
        // which the completion check below reads back.
        PlayerPrefManager.SetEpisodLength(episods.Length);
        for (int i = 0; i < episods.Length; i++)
        {
            if (PlayerPrefManager.GetEpisod() == i)
            {
                // Three skulls per level, so an episode with 5 levels has a maximum of 15.
                FillImage.maxValue = episods[i].levels.Length * 3;
                episods[i].Episod.SetActive(true);
                PlayerPrefManager.SetCurrentEpLevelLength(i.ToString(), episods[i].levels.Length);
                int completedLevels = PlayerPrefManager.GetCompletedLevel();
                // The skull display, the reward grant and the level preselect run only while the
                // episode has unfinished levels; for a finished episode the bar stays at the zero
                // set above and no reward images are set.
                if (completedLevels < PlayerPrefManager.GetCurrentEpLevelLength(i.ToString()))
                {
                    int skullCounter = PlayerPrefManager.GetSkullCounting(i.ToString());            
                    SetRewardImages(i);
                    // Raises the bar once per earned skull, and the label ends up showing the
                    // final value; the slider clamps at maxValue. With zero skulls the label keeps
                    // whatever text it had.
                    for (int j = 0; j < skullCounter; j++)
                    {
                        FillImage.value++;
                        SkullCount.text = FillImage.value.ToString();
                    }
                    // A status of 0 means the slot has not been granted yet; granting stores 1.
                    int firstRewardStatus = PlayerPrefManager.GetRewardSkull(i.ToString(), i_firstReward.ToString());
                    int secOndRewardSatus = PlayerPrefManager.GetRewardSkull(i.ToString(), i_secondReward.ToString());
                    int thirdRewardSatus = PlayerPrefManager.GetRewardSkull(i.ToString(), i_thirdReward.ToString());
                    // With n levels the thresholds are 2n+2 for the first slot, 2n+1 for the
                    // second and 2n for the third, so 12, 11 and 10 skulls when n is 5. Because
                    // this is an else-if chain, one Start grants at most one slot: with 12 skulls
                    // and nothing granted, the first slot is granted now, the second on the next
                    // visit and the third on the visit after.
                    if (skullCounter >= (episods[i].levels.Length * 3) - (episods[i].levels.Length - 2) && firstRewardStatus == 0)
                    {
                        // Marks the slot as granted before paying it out, so a later Start skips
                        // this slot.
                        PlayerPrefManager.SetRewardSkull(1, i.ToString(), i_firstReward.ToString());
                        SetBoldRewardImages(i, (episods[i].levels.Length * 3) - (episods[i].levels.Length - 2));

                    }
                    else if (skullCounter >= (episods[i].levels.Length * 3) - (episods[i].levels.Length - 1) && secOndRewardSatus == 0)
                    {
                        PlayerPrefManager.SetRewardSkull(1, i.ToString(), i_secondReward.ToString());
                        SetBoldRewardImages(i, (episods[i].levels.Length * 3) - (episods[i].levels.Length - 1));

                    }
                    else if (skullCounter >= (episods[i].levels.Length * 3) - (episods[i].levels.Length) && thirdRewardSatus == 0)
                    {
                        PlayerPrefManager.SetRewardSkull(1, i.ToString(), i_thirdReward.ToString());
                        SetBoldRewardImages(i, (episods[i].levels.Length * 3) - (episods[i].levels.Length));

                    }
                    // Preselects the level last saved for this episode so the objective panel
                    // opens with its details.
                    int currentEP = PlayerPrefManager.GetCurrentLevel(i.ToString());
                    OnlevelClick(currentEP);
                }

            }
            else
            {
                // Other episodes' panels are hidden, but their level counts are still stored.
                episods[i].Episod.SetActive(false);
                PlayerPrefManager.SetCurrentEpLevelLength(i.ToString(), episods[i].levels.Length);
            }
        }
        // These run after the episode loop and use the saved completed-level count for locks,
        // scrolling and stars.
        LevelStatus();
        CheckStar();
        gold.text = PlayerPrefManager.GetGold().ToString();
        money.text = PlayerPrefManager.GetMoney().ToString();

    }
    /// <summary>
    /// Puts the gray icon matching each slot's reward type on all three milestone images; a reward
    /// type other than Gold or Money leaves that sprite unchanged.
    /// </summary>
    private void SetRewardImages(int Ep)
    {

        if (episods[Ep].FirstReward == RewardType.Gold)
        {
            FirstReward.AchiverPoint.sprite = GoldGray;

        }
        else if (episods[Ep].FirstReward == RewardType.Money)
        {
            FirstReward.AchiverPoint.sprite = MoneyGray;

        }
        if (episods[Ep].SecondReward == RewardType.Gold)
        {
            SecondReward.AchiverPoint.sprite = GoldGray;
        }
        else if (episods[Ep].SecondReward == RewardType.Money)
        {
            SecondReward.AchiverPoint.sprite = MoneyGray;

        }
        if (episods[Ep].ThirdReward == RewardType.Gold)
        {
            ThirdReward.AchiverPoint.sprite = GoldGray;
        }
        else if (episods[Ep].ThirdReward == RewardType.Money)
        {
            ThirdReward.AchiverPoint.sprite = MoneyGray;
        }


    }
    /// <summary>
    /// boldImageCounter is the granted slot's threshold, so only that slot is coloured and paid:
    /// +1 gold or +500 money. A higher slot also ticks the slots below it.
    /// </summary>
    private void SetBoldRewardImages(int Ep, int boldImageCounter)
    {
        // Reads the stored skull count again instead of taking it from the caller. Each slot below
        // pays only when boldImageCounter equals that slot's exact threshold.
        int skullCount = PlayerPrefManager.GetSkullCounting(Ep.ToString());
        int levelCount = episods[Ep].levels.Length;
        if (episods[Ep].FirstReward == RewardType.Gold)
        {

            // First slot threshold is 2n+2, so with 5 levels this fires only for boldImageCounter
            // 12.
            if (skullCount >= boldImageCounter && boldImageCounter == levelCount * 3 - (levelCount - 2))
            {
                FirstReward.AchiverPoint.sprite = GoldColor;
                FirstReward.Check.gameObject.SetActive(true);
                PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 1);

            }

        }
        else if (episods[Ep].FirstReward == RewardType.Money)
        {

            if (skullCount >= boldImageCounter && boldImageCounter == levelCount * 3 - (levelCount - 2))
            {
                FirstReward.AchiverPoint.sprite = MoneyColor;
                FirstReward.Check.gameObject.SetActive(true);
                PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 500);
            }
        }
        if (episods[Ep].SecondReward == RewardType.Gold)
        {
            // Second slot threshold is 2n+1, which is 11 for 5 levels.
            if (skullCount >= boldImageCounter && boldImageCounter == levelCount * 3 - (levelCount - 1))
            {
                FirstReward.Check.gameObject.SetActive(true);
                SecondReward.AchiverPoint.sprite = GoldColor;
                SecondReward.Check.gameObject.SetActive(true);
                PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 1);
            }
        }
        else if (episods[Ep].SecondReward == RewardType.Money)
        {
            if (skullCount >= boldImageCounter && boldImageCounter == levelCount * 3 - (levelCount - 1))
            {
                FirstReward.Check.gameObject.SetActive(true);
                SecondReward.AchiverPoint.sprite = MoneyColor;
                SecondReward.Check.gameObject.SetActive(true);
                PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 500);
            }
        }
        if (episods[Ep].ThirdReward == RewardType.Gold)
        {
            // Third slot threshold is 2n, which is 10 for 5 levels.
            if (skullCount >= boldImageCounter && boldImageCounter == levelCount * 3 - levelCount)
            {
                FirstReward.Check.gameObject.SetActive(true);
                SecondReward.Check.gameObject.SetActive(true);
                ThirdReward.AchiverPoint.sprite = GoldColor;
                ThirdReward.Check.gameObject.SetActive(true);
                PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 1);
            }
        }
        else if (episods[Ep].ThirdReward == RewardType.Money)
        {
            if (skullCount >= boldImageCounter && boldImageCounter == levelCount * 3 - levelCount)
            {
                FirstReward.Check.gameObject.SetActive(true);
                SecondReward.Check.gameObject.SetActive(true);
                ThirdReward.AchiverPoint.sprite = MoneyColor;
                ThirdReward.Check.gameObject.SetActive(true);
                PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 500);
            }
        }
    }
    /// <summary>
    /// Saves 1 as the music-off flag and mutes all audio through the global listener volume;
    /// EnableSound stores 0 and restores volume 1.
    /// </summary>
    public void DisableSound()
    {
        PlayerPrefManager.SetBgMusic(1);
        AudioListener.volume = 0;
    }
    public void EnableSound()
    {
        PlayerPrefManager.SetBgMusic(0);
        AudioListener.volume = 1;
    }
    /// <summary>
    /// Selects level index x of the current episode: it plays the button animation, saves x as the
    /// episode's current level and fills the objective panel. x must be a valid index into that
    /// episode's levels.
    /// </summary>
    public void OnlevelClick(int x)
    {
        for (int i = 0; i < episods.Length; i++)
        {
            if (PlayerPrefManager.GetEpisod() == i)
            {

                episods[i].levels[x].LevelButton.GetComponent<Animator>().SetTrigger("Play");

                PlayerPrefManager.SetCurrentLevel(x, i.ToString());
                // Hides every rank image first so that only the one matching this level stays
                // visible.
                for (int j = 0; j < objectivePanal.rank.Length; j++)
                {
                    objectivePanal.rank[j].gameObject.SetActive(false);
                }
                objectivePanal.objectivepanal.SetActive(true);
                // Bronze, Sliver and Golden show rank image 0, 1 or 2 and save rank 1, 2 or 3. Any
                // other rank leaves all rank images hidden and the saved rank unchanged.
                if (episods[i].levels[x].rank == Rank.Bronze)
                {
                    objectivePanal.rank[0].gameObject.SetActive(true);
                    PlayerPrefManager.SetRank(1);
                }
                else if (episods[i].levels[x].rank == Rank.Sliver)
                {
                    objectivePanal.rank[1].gameObject.SetActive(true);
                    PlayerPrefManager.SetRank(2);
                }
                else if (episods[i].levels[x].rank == Rank.Golden)
                {
                    objectivePanal.rank[2].gameObject.SetActive(true);
                    PlayerPrefManager.SetRank(3);
                }
                // Fuel text is written only for episodes flagged for fuel and only for the three
                // listed multipliers; otherwise the panel keeps its previous text.
                if (episods[i].isFuel)
                {
                    if (episods[i].levels[x].fuelDeduct == FuelDeduct.Three_x)
                    {
                        objectivePanal.fuelDeduct.text = " 3x ";
                    }
                    else if (episods[i].levels[x].fuelDeduct == FuelDeduct.Five_x)
                    {
                        objectivePanal.fuelDeduct.text = " 5x ";
                    }
                    else if (episods[i].levels[x].fuelDeduct == FuelDeduct.Seven_x)
                    {
                        objectivePanal.fuelDeduct.text = " 7x ";
                    }

                }
                // Cash and gold are shown and saved to prefs only when the episode's matching flag
                // is set; otherwise the stored values from an earlier selection remain.
                if (episods[i].isCash)
                {
                    objectivePanal.cash.text = episods[i].levels[x].cash.ToString();
                    PlayerPrefManager.SetCurrentLevelMoney(episods[i].levels[x].cash);
                }
                if (episods[i].isGold)
                {
                    objectivePanal.Gold.text = episods[i].levels[x].Gold.ToString();
                    PlayerPrefManager.SetCurrentLevelGold(episods[i].levels[x].Gold);
                }
                if (episods[i].isMissionHeadLine)
                {
                    objectivePanal.missionHeadline.text = episods[i].levels[x].missionHeadline.ToString();
                }

                // The panel transition runs only for episodes that have mission statements, and
                // typing starts only when this level's statement is non-empty.
                if (episods[i].isMissionStatment)
                {
                    TransitionIn.instence.TransitionInButton(objectivePanal.objectivepanal);
                    if (episods[i].levels[x].missionStatment.ToString() != string.Empty)
                    {
                        TextTyper.instence.UpdateText(episods[i].levels[x].missionStatment.ToString());


                    }
                }

            }
        }
    }
    /// <summary>
    /// For the current episode, makes each button playable or locked, using child 0 as the lock
    /// overlay, then scrolls the level strip to the progress point.
    /// </summary>
    private void LevelStatus()
    {
        for (int i = 0; i < episods.Length; i++)
        {
            if (PlayerPrefManager.GetEpisod() == i)
            {
                int completedLevels = PlayerPrefManager.GetCompletedLevel();

                for (int j = 0; j < episods[i].levels.Length; j++)
                {

                    if (Locked == false)
                    {
                        episods[i].levels[j].LevelButton.interactable = true;
                        episods[i].levels[j].LevelButton.transform.GetChild(0).gameObject.SetActive(false);
                    }
                    else
                    {
                        // Using <= also opens the next level: with 2 completed, indices 0, 1 and 2
                        // are playable and 3 onward are locked.
                        if (j <= completedLevels)
                        {
                            episods[i].levels[j].LevelButton.interactable = true;
                            episods[i].levels[j].LevelButton.transform.GetChild(0).gameObject.SetActive(false);
                        }
                        else
                        {
                            episods[i].levels[j].LevelButton.interactable = false;
                            episods[i].levels[j].LevelButton.transform.GetChild(0).gameObject.SetActive(true);
                        }
                    }
                }
                // Moves the strip 290 units left per completed level; for example, 3 completed
                // puts it 870 left of its start. TempPlace is not reset here, so this relies on
                // Start having just read the starting position.
                for (int j = 0; j < completedLevels; j++)
                {
                    TempPlace -= 290;
                }
                levelPanal.anchoredPosition = new Vector2(TempPlace, 0);

            }
        }
    }
    /// <summary>
    /// Lights star images on completed level buttons from the saved star count, with children 1 to
    /// 3 as the stars. 2 stars show the first two and hide the third, 3 stars show all, and any
    /// other count leaves the button as it is. Relies on the completed count not exceeding the
    /// episode's level count.
    /// </summary>
    void CheckStar()
    {

        for (int i = 0; i < episods.Length; i++)
        {
            if (PlayerPrefManager.GetEpisod() == i)
            {
                for (int j = 0; j < PlayerPrefManager.GetCompletedLevel(); j++)
                {
                    if (PlayerPrefManager.GetLevelStar(i.ToString(), j.ToString()) == 2)
                    {

                        episods[i].levels[j].LevelButton.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        episods[i].levels[j].LevelButton.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        episods[i].levels[j].LevelButton.transform.GetChild(3).GetComponent<Image>().enabled = false;

                    }
                    else if (PlayerPrefManager.GetLevelStar(i.ToString(), j.ToString()) == 3)
                    {

                        episods[i].levels[j].LevelButton.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        episods[i].levels[j].LevelButton.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        episods[i].levels[j].LevelButton.transform.GetChild(3).GetComponent<Image>().enabled = true;



                    }
                }
            }
        }
    }
    /// <summary>
    /// Loads the scene of the level that OnlevelClick saved for the current episode, then stops the
    /// mission text from typing.
    /// </summary>
    public void PlayLevel()
    {
        for (int i = 0; i < episods.Length; i++)
        {
            if (PlayerPrefManager.GetEpisod() == i)
            {
                int currentEp = PlayerPrefManager.GetCurrentLevel(i.ToString());
                MoveToGamePlayer(episods[i].levels[currentEp].LevelSceneName, currentEp);
                GameManager.Instance.SessionStatus = (int)GameSessionStatus.NewSession;
            }
        }
        TextTyper.instence.StopTyping();
    }
    /// <summary>
    /// Passes the level index and a new-session status to GameManager, then shows the loading
    /// screen and hides the banner before the scene loader switches scenes.
    /// </summary>
    void MoveToGamePlayer(string SceneName, int LevelNumber)
    {
        GameManager.Instance.CurrentLevel = LevelNumber;
        GameManager.Instance.SessionStatus = (int)GameSessionStatus.NewSession;
        Load_Screen.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel(SceneName);
    }
    /// <summary>
    /// Returns to the main menu scene by the same path: loading screen, then banner hidden, then
    /// the scene loader.
    /// </summary>
    public void BackBtn()
    {
        Load_Screen.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("2 - MainMenu");
    }
    public void GameQuit()
    {
        Application.Quit();
    }
    public void PrivacyPolicyBtn()
    {
        Application.OpenURL("https://privacy.example/privacy-policy");
    }
    /// <summary>
    /// Plays the tapped locked button's animation and brings in the lock panel.
    /// </summary>
    public void LevelLockedPanal(GameObject Parent)
    {
        Parent.GetComponent<Animator>().SetTrigger("Play");
        TransitionIn.instence.TransitionInButton(Lockpanal);
        Lockpanal.SetActive(true);

    }

}
