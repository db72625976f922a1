/*
 * Drives the settings panel. It switches sound on or off in PlayerPrefManager, where 0 means on
 * and 1 means off, and keeps the OnSound and OffSound objects in step with that value. It also
 * sets the quality level and opens or closes panels through the shared TransitionIn.instence.
 * After each sound change it calls BGSoundScript.Instance.BgSoundSetting.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{

    public GameObject OnSound;
    public GameObject OffSound;
    public AudioSource ButtonSound;
    // Use this for initialization
    void Start()
    {
        // With sound on, OffSound is shown and OnSound hidden; DisableSound and EnableSound set
        // the same pairing.
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            OffSound.SetActive(true);
            OnSound.SetActive(false);
        }
        else
        {
            OffSound.SetActive(false);
            OnSound.SetActive(true);
        }
    }
    public void Onpanal(GameObject go)
    {
        ButtonClick.Instance.PlayButtonSound();
        FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TransitionIn.instence.TransitionInButton(go);
    }
    public void OffPanal(GameObject go)
    {
        ButtonClick.Instance.PlayButtonSound();
        FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts.TransitionIn.instence.TransitionOutButton(go, true);
    }
    public void DisableSound()
    {
        // The click plays before the value changes, so turning sound off is still heard while
        // turning it on is silent.
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            ButtonSound.Play();
        }
        PlayerPrefManager.SetBgMusic(1);
        OffSound.SetActive(false);
        OnSound.SetActive(true);
        BGSoundScript.Instance.BgSoundSetting();
    }
    public void EnableSound()
    {
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            ButtonSound.Play();
        }
        PlayerPrefManager.SetBgMusic(0);
        OffSound.SetActive(true);
        OnSound.SetActive(false);
        BGSoundScript.Instance.BgSoundSetting();
    }
    public void Quality(int i)
    {
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            ButtonSound.Play();
        }
        QualitySettings.SetQualityLevel(i);
    }
    public void playButtonSound()
    {
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            ButtonSound.Play();
        }
    }

    
}
