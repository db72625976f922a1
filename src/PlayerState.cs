/*
 * Shows level progress as an image fill and opens a privacy policy page from a button.
 */
using UnityEngine;

public class PlayerState : MonoBehaviour
{
    public UnityEngine.UI.Image playerState;
    public AudioSource ButtonSound;
    private void OnEnable()
    {
        playerState.fillAmount = 0f;
        int num = PlayerPrefManager.GetCurrentLevel(1.ToString());
        // The loop runs num + 1 times, so level 10 gives 11 steps and a fill of 0.33.
        for (int i = 0; i <= num; i++)
        {
            playerState.fillAmount += 0.03f;
        }
    }
    public void PrivacyPolicyBtn()
    {
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            ButtonSound.Play();
        }
        Application.OpenURL("https://studio-one.example/privacy-policy");
    }
}
