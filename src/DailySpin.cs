/*
 * Turns a stored spin count into a fixed, repeating sequence of three spin outcomes. SpinWheel
 * picks the outcome from the count, shows that outcome's panel, stores the count plus one and
 * tweens layout to that outcome's local x over five seconds. iTween then calls OpenPanal, which
 * shows the bonus panel 1.5 seconds later. The claim methods add gold or money through
 * PlayerPrefManager.
 */
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using UnityEngine;
using UnityEngine.UI;

public class DailySpin : MonoBehaviour
{
    public GameObject layout;
    public Text gold, money, gold1, money1;
    public GameObject gold1Panal, MoneyPanal, gold2Panal, GetPanalInBonus;
    float x;
    public GameObject weaponBtn, spinbtn;

    public void Claim2Gold()
    {
        PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 2);
    }

    public void Claim1Gold()
    {
        PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() + 1);
    }

    public void Clam1Fuel()
    {
        PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + 750);
    }

    /// <summary>
    /// Puts layout back at its start point on each enable, so every spin tweens from the same
    /// place.
    /// </summary>
    void OnEnable()
    {
        layout.transform.localPosition = new Vector3(-336.75f, 17,0f);
    }

    public void SpinWheel()
    {
        spinbtn.GetComponent<Button>().interactable = false;
        // Wraps the count back to 0 after outcome 2, so spins give outcomes 0, 1, 2, 0, 1, 2 and
        // so on.
        if(PlayerPrefManager.GetSpin() >= 3)
	{
            PlayerPrefManager.SetSpin(0);
       }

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
            x = -9862f;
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

        PlayerPrefManager.SetSpin(PlayerPrefManager.GetSpin() + 1);


        // The oncomplete name must match OpenPanal on this object, so renaming either one stops
        // the bonus panel from showing.
        iTween.MoveTo(layout, iTween.Hash("x", x, "islocal", true, "time", 5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "OpenPanal", "oncompletetarget", this.gameObject));
    }

    void OpenPanal()
    {
         Invoke("waitForpanal",1.5f);
    }
    void waitForpanal()
    {
        TransitionIn.instence.TransitionInButton(GetPanalInBonus);
    }

    



}
