/*
 * Drives a gun-selection screen. OnEnable reads the equipped gun from PlayerPrefManager. The arrow
 * buttons and GunClick move a shared index through guns, and each move shows only the chosen
 * model, hands it to the RotateObject on GunRedrer, and refreshes the lock icon, buy button, price
 * text and spec sliders. BuyButton takes the price from stored money and records the gun as owned,
 * and SelectGun saves an owned gun as equipped. Ownership is a PlayerPrefManager flag per gun
 * index, 1 for owned and 0 for locked, and the remaining buttons hide the banner, show the loading
 * overlay and load another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class BusSelection : MonoBehaviour
{

    public Image m_Lock;
    public Guns[] guns;
    public DisplayGunsSpecification GunSpec;
    public RawImage GunRedrer;
    public GameObject buyButton;
    public Text price;
    /// <summary>
    /// Static, so other scripts can read and set it; LevelManager writes it in Awake. Every
    /// navigation method here keeps it equal to activeObjectIdx.
    /// </summary>
    public static int CurrentGun;
    /// <summary>
    /// Index the arrow buttons step from; it wraps within guns, so guns must not be empty.
    /// </summary>
    public int activeObjectIdx;
    public Vector3 cameraOffset;
    public GameObject leftButton, RightButton;
    public Text gold, money;
    public GameObject nocashPanal;
    public Text requiredmoney;
    public GameObject TutorialWindow;
    public GameObject gunSelct;
    public GameObject buyBtn;
    public GameObject backBtn;
    public GameObject Loading;
    void OnEnable()
    {
        CurrentGun = PlayerPrefManager.GetCurrentGun();
        activeObjectIdx = CurrentGun;
        // Returns the lock icon to full size, undoing the 0.9 shrink that IconSize applies on each
        // navigation.
        iTween.ScaleTo(m_Lock.gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1f,
             "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));
        // Marks the equipped gun as owned before the check below reads that same flag.
        PlayerPrefManager.SetGunsLock(1, CurrentGun.ToString());
        gold.text = PlayerPrefManager.GetGold().ToString();
        money.text = PlayerPrefManager.GetMoney().ToString();

        if (PlayerPrefManager.GetGunsLock(CurrentGun.ToString()) == 1)
        {
            m_Lock.gameObject.SetActive(false);
            buyButton.SetActive(false);
            guns[CurrentGun].m_Gun.SetActive(true);
            price.text = "Purchased";

            // Puts the shown model's MoveLeftToRight component at its middle side.
            guns[CurrentGun].m_Gun.GetComponent<MoveLeftToRight>().CurrentSide = CurrentSide.mid;

            SetSpecsAndGUn(CurrentGun);
            GunRedrer.GetComponent<RotateObject>().SetWhatToRotate(guns[CurrentGun].m_Gun.transform);
        }
        else
        {
            m_Lock.gameObject.SetActive(true);
        }
        // Shows the bottom banner each time the screen opens; every scene-leaving button hides it
        // again.
        AdManager.instence.ShowBanner(BannerPosition.BOTTOM);
    }

    /// <summary>
    /// Shows the lock state of CurrentGun: flag 1 hides the lock and buy button and writes
    /// Purchased, flag 0 shows both with the gun's price, and any other flag value leaves the UI as
    /// it was.
    /// </summary>
    private void SetLock()
    {
        if (PlayerPrefManager.GetGunsLock(CurrentGun.ToString()) == 1)
        {
            m_Lock.gameObject.SetActive(false);
            buyButton.SetActive(false);
            price.text = "Purchased";
        }
        else if (PlayerPrefManager.GetGunsLock(CurrentGun.ToString()) == 0)
        {
            price.text = guns[CurrentGun].Price.ToString();
            m_Lock.gameObject.SetActive(true);
            buyButton.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the name and spec sliders from guns[SelectedGunIndex]; both branches set the same
    /// sliders and differ only in the price text. The lock flag is read for CurrentGun, so callers
    /// pass CurrentGun to keep the two in step.
    /// </summary>
    private void SetSpecsAndGUn(int SelectedGunIndex)
    {
        if (PlayerPrefManager.GetGunsLock(CurrentGun.ToString()) == 1)
        {
            GunSpec.GunName.text = guns[SelectedGunIndex].Name;
            price.text = "Purchased";
            GunSpec.Damage.value = guns[SelectedGunIndex].Damage;
            GunSpec.range.value = guns[SelectedGunIndex].Rang;
            GunSpec.Stability.value = guns[SelectedGunIndex].Stability;
            GunSpec.MaxZoom.value = guns[SelectedGunIndex].MaxZoom;
            GunSpec.MagSize.value = guns[SelectedGunIndex].MagSize;
            GunSpec.FireRate.value = guns[SelectedGunIndex].FireRate;
            GunSpec.Reloading.value = guns[SelectedGunIndex].Reloading;
        }
        else if (PlayerPrefManager.GetGunsLock(CurrentGun.ToString()) == 0)
        {
            GunSpec.GunName.text = guns[SelectedGunIndex].Name;
            price.text = guns[SelectedGunIndex].Price.ToString();
            GunSpec.Damage.value = guns[SelectedGunIndex].Damage;
            GunSpec.range.value = guns[SelectedGunIndex].Rang;
            GunSpec.Stability.value = guns[SelectedGunIndex].Stability;
            GunSpec.MaxZoom.value = guns[SelectedGunIndex].MaxZoom;
            GunSpec.MagSize.value = guns[SelectedGunIndex].MagSize;
            GunSpec.FireRate.value = guns[SelectedGunIndex].FireRate;
            GunSpec.Reloading.value = guns[SelectedGunIndex].Reloading;
    }
    }

    /// <summary>
    /// Shows the loading overlay and hides the banner before loading the main menu scene;
    /// OnMissionClick does the same.
    /// </summary>
    public void BackButton()
    {
        Loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("2 - MainMenu");
    }

    /// <summary>
    /// Needs both enough stored money and a locked gun, otherwise it opens the no-cash panel
    /// showing the gun's price. Example: money 500 and price 300 leave 200 stored and displayed,
    /// and the bought gun also becomes the equipped one.
    /// </summary>
    public void BuyButton()
    {
        if (PlayerPrefManager.GetMoney() >= guns[CurrentGun].Price && PlayerPrefManager.GetGunsLock(CurrentGun.ToString()) == 0)
        {
            buyButton.SetActive(false);
            PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() - guns[CurrentGun].Price);
            PlayerPrefManager.SetGunsLock(1, CurrentGun.ToString());
            money.text = PlayerPrefManager.GetMoney().ToString();
            PlayerPrefManager.SetCurrentGun(CurrentGun);
            // Refreshes the lock icon, buy button and price text to the owned state.
            SetLock();
        }
        else
        {
            nocashPanal.SetActive(true);
            FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TransitionIn.instence.TransitionInButton(nocashPanal);
            requiredmoney.text = guns[CurrentGun].Price.ToString();
        }
    }

    /// <summary>
    /// Does nothing for a locked gun.
    /// </summary>
    public void SelectGun()
    {
        if (PlayerPrefManager.GetGunsLock(CurrentGun.ToString()) == 1)
        {
            // Selecting an owned gun saves it as the equipped one.
            PlayerPrefManager.SetCurrentGun(CurrentGun);
            price.text = "EQUIPIED";
        }
    }

    /// <summary>
    /// Steps back one gun, wrapping from the first to the last: with 5 guns, index 0 becomes 4. The
    /// UI is refreshed, then every model is hidden and only the new one shown.
    /// </summary>
    public void LeftFun()
    {
        activeObjectIdx--;
        if (activeObjectIdx < 0)
        {
            activeObjectIdx = guns.Length - 1;
        }
        CurrentGun = activeObjectIdx;
        SetLock();
        SetSpecsAndGUn(CurrentGun);
       
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].m_Gun.SetActive(false);
        }
        GunRedrer.GetComponent<RotateObject>().SetWhatToRotate(guns[CurrentGun].m_Gun.transform);
        guns[CurrentGun].m_Gun.SetActive(true);
        IconSize();
    }
    /// <summary>
    /// Same as LeftFun stepping forward: with 5 guns, index 4 wraps to 0.
    /// </summary>
    public void RightFun()
    {
        activeObjectIdx++;
        if (activeObjectIdx > guns.Length - 1)
        {
            activeObjectIdx = 0;
        }
        CurrentGun = activeObjectIdx;
        SetLock();
        SetSpecsAndGUn(CurrentGun);
        
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].m_Gun.SetActive(false);
        }
        GunRedrer.GetComponent<RotateObject>().SetWhatToRotate(guns[CurrentGun].m_Gun.transform);
        guns[CurrentGun].m_Gun.SetActive(true);
        IconSize();
    }

    /// <summary>
    /// val must be a valid index into guns, because no wrap is applied here as it is for the arrow
    /// buttons.
    /// </summary>
    public void GunClick(int val)
    {
        // Like the arrow buttons, a click hands the new gun to the rotator.
        IconSize();
        activeObjectIdx = val;
        CurrentGun = val;
        SetLock();
        SetSpecsAndGUn(val);
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].m_Gun.SetActive(false);
        }
        GunRedrer.GetComponent<RotateObject>().SetWhatToRotate(guns[CurrentGun].m_Gun.transform);
        // activeObjectIdx equals CurrentGun here, so this shows the same model handed to the
        // rotator.
        guns[activeObjectIdx].m_Gun.SetActive(true);
    }

    /// <summary>
    /// Shrinks the lock icon to 0.9 scale over 0.2 seconds; OnEnable restores it to 1.
    /// </summary>
    private void IconSize()
    {
        iTween.ScaleTo(m_Lock.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "z", 0.9f,
             "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Plays the transition-out on the given panel, such as the no-cash panel opened by BuyButton.
    /// </summary>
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
    /// <summary>
    /// Loads the inventory scene the same way as BackButton.
    /// </summary>
    public void OnInventryClick()
    {
        Loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("6 - Inventry");
    }
    /// <summary>
    /// Loads the shop scene; here the banner is hidden before the overlay appears.
    /// </summary>
    public void OnShopClick()
    {
        AdManager.instence.HideBanner();
        Loading.SetActive(true);
        bl_SceneLoader.instence.LoadLevel("7 - Shop");
    }

    /// <summary>
    /// Opens the privacy policy page in the system browser.
    /// </summary>
    public void PrivacyPolicyBtn()
    {

        Application.OpenURL("https://gamestudio.example/privacy-policy");
    }

}
