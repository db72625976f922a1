/*
 * Runs the shop scene. Start shows the saved gold and money and wires the dialog's exit button,
 * and BuyMoney trades gold for money in fixed packages. The other buttons hide the banner and load
 * another scene by name, and the banner is shown again on OnEnable. An unknown or unaffordable
 * purchase opens the dialog through TransitionIn.instence and fills it from InsufficientGold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public DailogItem DailogItem;

    public DailogText InsufficientGold;

    public Text gold, money;
    public GameObject noGoldPnalForMoney;
    public GameObject Loading;

    public void OnBAckBtnClick()
    {
        Loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("2 - MainMenu");
    }
    // Use this for initialization
    void Start()
    {
        gold.text = PlayerPrefManager.GetGold().ToString();
        money.text = PlayerPrefManager.GetMoney().ToString();
        // Closing runs the out-transition and deactivates the dialog box at once.
        this.DailogItem.ExitDailog.onClick.AddListener(() => { closePanal(DailogItem.DailogBox); });
    }

    public void BuyMoney(int val)
    {
        if (PlayerPrefManager.GetGold() >= 0)
        {
            // Each package gives 300 money per gold: 50 gold buys 15000, 150 buys 45000 and 300
            // buys 90000. Any other val, or too little gold, opens the dialog instead. For
            // example, 120 gold asking for 150 gets the dialog and no change.
            if (val == 50 && PlayerPrefManager.GetGold() >= 50)
            {
                // buy 15000 money;
                PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 15000);
                money.text = PlayerPrefManager.GetMoney().ToString();
                // Gold is deducted after money is added, and each label is reread from
                // PlayerPrefManager.
                PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() - val);
                gold.text = PlayerPrefManager.GetGold().ToString();
            }
            else if (val == 150 && PlayerPrefManager.GetGold() >= 150)
            {
                // buy 45000 money;
                PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 45000);
                money.text = PlayerPrefManager.GetMoney().ToString();
                PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() - val);
                gold.text = PlayerPrefManager.GetGold().ToString();
            }
            else if (val == 300 && PlayerPrefManager.GetGold() >= 300)
            {
                // buy 90000 money;
                PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 90000);
                money.text = PlayerPrefManager.GetMoney().ToString();
                PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() - val);
                gold.text = PlayerPrefManager.GetGold().ToString();
            }
            else
            {
                this.DailogItem.DailogBox.SetActive(true);
                FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TransitionIn.instence.TransitionInButton(this.DailogItem.DailogBox);
                popupDailogBox(InsufficientGold.Name, InsufficientGold.Description);
            }
        }
    }

    /// <summary>
    /// Only writes the two texts; callers show the box themselves.
    /// </summary>
    public void popupDailogBox(string HeadLine, string Description)
    {
        this.DailogItem.HeadLine.text = HeadLine;
        this.DailogItem.Description.text = Description;
    }

    public void closePanal(GameObject go)
    {
        FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TransitionIn.instence.TransitionOutButton(go);
    }
    public void OnMissionClick()
    {
        Loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("2 - MainMenu");
    }
    public void OnInventryClick()
    {
        Loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("6 - Inventry");
    }
    public void OnGunSelectionClick()
    {
        AdManager.instence.HideBanner();
        Loading.SetActive(true);
        bl_SceneLoader.instence.LoadLevel("5 - GunSelection");
    }

    public void PrivacyPolicyBtn()
    {
        Application.OpenURL("https://studio-two.example/privacy-policy");
    }
    private void OnEnable()
    {
        // The bottom banner appears each time the shop is enabled, and every scene-change button
        // hides it first.
        AdManager.instence.ShowBanner(BannerPosition.BOTTOM);
    }
}
