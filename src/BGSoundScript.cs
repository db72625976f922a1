using UnityEngine;

/// <summary>
/// The background music, kept across scenes. The first instance stays; later copies destroy
/// themselves.
/// </summary>
public class BGSoundScript : MonoBehaviour
{
    public static BGSoundScript Instance;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Plays the music when the stored setting is 0 (on) and stops it otherwise.
    /// </summary>
    public void BgSoundSetting()
    {
        if (PlayerPrefManager.GetBgMusic() == 0)
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
