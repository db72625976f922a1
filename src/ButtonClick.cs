using UnityEngine;

/// <summary>
/// The button click sound. A stored music setting of 0 means sound is on.
/// </summary>
public class ButtonClick : MonoBehaviour
{
    public static ButtonClick Instance;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void PlayButtonSound()
    {
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
