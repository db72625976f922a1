/*
 * Plays the mission-complete reward sequence. play turns on the cameras and background, and one
 * second later PlayFx reveals one star effect per second. Once all stars show, gold counts up by
 * one per tick, and after it finishes, money counts up by five per tick. Each stage starts the
 * next through Invoke or InvokeRepeating, and the Enable and LastBeep flags keep a follow-on stage
 * from starting twice. Sounds play only while PlayerPrefManager.GetBgMusic() returns 0.
 */
using UnityEngine;

public class MissionComplete : MonoBehaviour
{
    [HideInInspector]
    public int EarnMoney = 100;
    [HideInInspector]
    public int EarnGold = 100;

    public GameObject mainCamra;
    public GameObject Fxcamra;
    public GameObject CanvasBg;

    public AudioClip impactSound;
    public AudioClip CountingSound;

    AudioSource audioComp;
    public float counterTimeDealayForGold;
    public float counterTimeDealayForMoney;

    private int MoneyCounter;
    private int GoldCounter;

    public GameObject GoldText;
    public GameObject MoneyText;

    public GameObject[] starFX;
    private int CurentStar;

    private int timeToPlayCounterSound;
    private bool EnableGold;
    private bool EnableMoney;
    private bool LastBeepoGold;
    private bool LastBeepMoney;
    public static MissionComplete missionComplete;



    private void Awake()
    {
        if (missionComplete == null)
        {
            missionComplete = this;
        }
    }
    private void OnEnable()
    {
        GetComponent<AudioSource>().enabled = true;
    }
    // Use this for initialization
    void Start()
    {
        timeToPlayCounterSound = 0;
        // audioComp is first set inside Reset, and every sound call in the sequence uses it.
        Reset();
    }

    public void play(int Gold, int Money)
    {
        mainCamra.SetActive(true);
        Fxcamra.SetActive(true);
        CanvasBg.SetActive(true);
        EarnGold = Gold;
        EarnMoney = Money;
        Invoke("PlayFx", 1f);
    }
    public void play()
    {
        mainCamra.SetActive(true);
        Fxcamra.SetActive(true);
        CanvasBg.SetActive(true);
        Invoke("PlayFx", 1f);
    }
    void PlayFx()
    {
        // With three stars this runs four times at one-second gaps: three reveals, then the
        // hand-off to gold counting.
        if (CurentStar < starFX.Length)
        {
            if (PlayerPrefManager.GetBgMusic() == 0)
            {
                audioComp.PlayOneShot(impactSound);
            }
            starFX[CurentStar].SetActive(true);
            CurentStar++;
            Invoke("PlayFx", 1f);
        }
        else
        {
            EnableGold = true;
            letstart();
        }
    }
    public void Reset()
    {
        mainCamra.SetActive(false);
        Fxcamra.SetActive(false);
        CanvasBg.SetActive(false);
        GoldText.SetActive(false);
        MoneyText.SetActive(false);
        audioComp = GetComponent<AudioSource>();

        // Hides the first three star effects by index, so starFX needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            starFX[i].SetActive(false);
        }
        GoldText.GetComponent<TextMesh>().text = string.Empty;
        MoneyText.GetComponent<TextMesh>().text = string.Empty;
        LastBeepoGold = false;
        LastBeepMoney = false;
    }
    public void DisplayGold()
    {
        GoldText.SetActive(true);
        // If EarnGold is zero or less, money starts counting on the first call.
        if (GoldCounter < EarnGold)
        {
            GoldCounter += 1;
            GoldText.GetComponent<TextMesh>().text = GoldCounter.ToString();
            if (PlayerPrefManager.GetBgMusic() == 0)
            {
                audioComp.PlayOneShot(CountingSound);
            }

            // For example, with EarnGold 3 the text shows 1, 2 and 3 on successive ticks. The
            // third tick schedules the closing beep and starts DisplayMoney one second later.
            if (GoldCounter == EarnGold && !LastBeepoGold)
            {
                EnableMoney = true;
                Invoke("playLastBeep", .2f);
                LastBeepoGold = true;

                // EnableMoney was set just above, so this branch always starts the money counter.
                if (EnableMoney)
                {
                    InvokeRepeating("DisplayMoney", 1, counterTimeDealayForMoney);
                }

            }

        }
        else
        {
            EnableGold = false;
            // LastBeepoGold stops the repeated gold ticks past the target from starting the money
            // counter again.
            if (!LastBeepoGold)
            {
                LastBeepoGold = true;
                InvokeRepeating("DisplayMoney", 1, counterTimeDealayForMoney);
            }
        }
    }
    public void DisplayMoney()
    {
        MoneyText.SetActive(true);
        if (MoneyCounter < EarnMoney)
        {
            MoneyCounter = Mathf.Min(MoneyCounter + 5, EarnMoney);
            MoneyText.GetComponent<TextMesh>().text = MoneyCounter.ToString();

            // Counting from timeToPlayCounterSound at 0, the value reaches 30 after six ticks. The
            // counting sound therefore plays on the 7th tick and every 6th tick after that, such
            // as the 13th and 19th.
            if (timeToPlayCounterSound == 30)
            {
                if (PlayerPrefManager.GetBgMusic() == 0)
                {
                    audioComp.PlayOneShot(CountingSound);
                }

                timeToPlayCounterSound = 0;
            }
            timeToPlayCounterSound += 5;
        }
        // The last tick stops at EarnMoney, so the closing beep sounds for any amount. For example,
        // 100 takes 20 ticks.
        if (MoneyCounter == EarnMoney && !LastBeepMoney)
        {
            Invoke("playLastBeep", .2f);
            LastBeepMoney = true;
        }
        EnableMoney = false;
    }
    public void playLastBeep()
    {
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            audioComp.PlayOneShot(CountingSound);
        }
    }
    /// <summary>
    /// Called once all stars are shown. Gold ticks start half a second later and repeat every
    /// counterTimeDealayForGold seconds.
    /// </summary>
    public void letstart()
    {
        if (EnableGold)
        {
            InvokeRepeating("DisplayGold", 0.5f, counterTimeDealayForGold);
        }

    }
}
