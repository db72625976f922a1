/*
 * Runs a companion selection screen where the left and right buttons step through the buses array,
 * rotate a cylinder to face the chosen one and refresh its lock, price and specs. The 0-based
 * activeObjectIdx and the 1-based static companionNo are kept in step as companionNo =
 * activeObjectIdx + 1. Ownership is stored under the PlayerPrefs key "Companion" plus that number,
 * with 1 meaning owned, and buying subtracts from the money value in PlayerPrefManager. The arrows
 * are hidden while a rotation runs and are re-enabled by the iTween completion callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement; 

public class SquadSelection : MonoBehaviour
{
    public GameObject Loading;

	public GameObject[] buses;
	public GameObject[] specs;
	public int[] prices;
	public GameObject lockImage;
	public GameObject buyButton;

	public Text totalEarning;
	public Text price;


    //cameraObject
    public static int companionNo = 1;
    public int activeObjectIdx = 0;
    public Vector3 cameraOffset;
    public GameObject leftButton, RightButton;
    public GameObject cylender;
    public GameObject[] InsideCompanion;
    public Text gold, money;
    public Text totalphone;
    public GameObject NoInterComPanal;

    public GameObject companions;
    public GameObject leftBtn;
    public GameObject rightBtn;

    public GameObject tutorialWindow;

    public GameObject hireBtn;

    /// <summary>
    /// Invoked by name as the iTween oncomplete target after a cylinder rotation. It brings every
    /// companion to 1.1 scale, re-enables the arrows hidden before the spin and enlarges the
    /// selected one to 1.2.
    /// </summary>
    void ScaleCompaniaon()
    {
        for (int i = 0; i < InsideCompanion.Length; i++)
        {
            iTween.ScaleTo(InsideCompanion[i], iTween.Hash("x", 1.1f, "y", 1.1f, "z", 1.1f,"islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
        }

        leftBtn.SetActive(true);
        rightBtn.SetActive(true);

        iTween.ScaleTo(InsideCompanion[activeObjectIdx], iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeOutSine));
    }

	public void DisableSound()
	{
		AudioListener.volume = 0.0f;
	}

	public void EnableSound()
	{
		AudioListener.volume = 1.0f;
	}

	void OnEnable(){
		gold.text = PlayerPrefManager.GetGold ().ToString();
		money.text = PlayerPrefManager.GetMoney ().ToString ();
		SetLock ();
	}

	/// <summary>
	/// For companionNo 2 this reads "Companion2" and, when it is 0, shows prices[1]; a stored value
	/// other than 0 or 1 leaves the lock, button and price untouched.
	/// </summary>
	void SetLock()
	{
		if (PlayerPrefs.GetInt ("Companion" + companionNo) == 1)
		{
			lockImage.SetActive (false);
			buyButton.SetActive (false);

			price.text = "Owned";
		}
		else if (PlayerPrefs.GetInt ("Companion" + companionNo) == 0)
		{
			price.text = string.Empty+prices [companionNo-1].ToString ();

			lockImage.SetActive (true);
			buyButton.SetActive (true);
		}
		totalEarning.text = string.Empty+PlayerPrefManager.GetGold ().ToString();
	}

	void SetSpecsAndGUn()
	{
		// Bounded by buses.Length rather than specs.Length, so specs needs at least as many
		// entries as buses.
		for (int idx = 0; idx < buses.Length; idx++)
		{
			specs [idx].SetActive (false);
		}
		specs [companionNo-1].SetActive (true);
	}

	public void BackButton(){
        Loading.SetActive(true);
        AdManager.instence.HideBanner();
        bl_SceneLoader.instence.LoadLevel("2 - MainMenu");
    }
	public void BuyButton()
	{
		// Needs both enough money and no prior ownership, so money 500 and price 300 stores 200
		// and marks the companion owned. An already owned companion also falls through to the
		// panel.
		if (PlayerPrefManager.GetMoney () >= prices [companionNo-1] && PlayerPrefs.GetInt ("Companion" + companionNo) == 0)
		{
			PlayerPrefManager.SetMoney (PlayerPrefManager.GetMoney () - prices [companionNo-1]);
			PlayerPrefs.SetInt ("Companion" + companionNo, 1);
			money.text = PlayerPrefManager.GetMoney ().ToString ();
			SetLock ();
		}
		else
		{
			NoInterComPanal.SetActive (true);
		}
	}
	void disabletext()
	{
		NoInterComPanal.SetActive (false);
	}

	public void CloseBtn()
	{
		NoInterComPanal.SetActive (false);
	}

	public void SelectVehicle()
	{
		if (PlayerPrefs.GetInt ("Companion" + companionNo) == 1) {
			// Advances to the next scene in build order only for an owned companion.
			SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex + 1);
		}
		else
		{
			Debug.Log ("Please puy the Bus first");
		}
	}

    public void LeftFun()
    {
        activeObjectIdx--;
        // Wraps from the first bus to the last, so with 3 buses index 0 becomes 2 and companionNo
        // becomes 3.
        if (activeObjectIdx == -1)
        {
            activeObjectIdx = buses.Length-1;
        }
		companionNo = activeObjectIdx + 1;
		SetLock ();
		SetSpecsAndGUn ();
        // Only indices 0, 1 and 2 have target angles (0, 120 and 250 degrees). Any higher index
        // gets no rotation and leaves the arrows enabled, because ScaleCompaniaon never runs.
        if (activeObjectIdx == 0)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "ScaleCompaniaon", "oncompletetarget", gameObject));
        }
        else if (activeObjectIdx == 1)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 120f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "ScaleCompaniaon", "oncompletetarget", gameObject));
        }
        else if (activeObjectIdx == 2)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 250f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "ScaleCompaniaon", "oncompletetarget", gameObject));
        }
    }
    public void RightFun()
    {
        activeObjectIdx++;
        // Wraps from the last bus back to index 0, so companionNo returns to 1.
        if (activeObjectIdx == buses.Length)
        {
            activeObjectIdx = 0;
        }
		companionNo = activeObjectIdx + 1;
		SetLock ();
		SetSpecsAndGUn ();
        if (activeObjectIdx == 0)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "ScaleCompaniaon", "oncompletetarget", gameObject));
        }
        else if (activeObjectIdx == 1)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 120f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "ScaleCompaniaon", "oncompletetarget", gameObject));
        }
        else if (activeObjectIdx == 2)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 250f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "ScaleCompaniaon", "oncompletetarget", gameObject));
        }
    }

}
