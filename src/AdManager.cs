using UnityEngine;

/// <summary>
/// The game's ad calls, handed on to the ad plug-in. A watched rewarded video pays out through the
/// main menu.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager instence;

    private void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
    }

    public void ShowBanner(BannerPosition position)
    {
        Advertisements.Instance.ShowBanner(position);
    }

    public void HideBanner()
    {
        Advertisements.Instance.HideBanner();
    }

    public void ShowInterstitial()
    {
        Advertisements.Instance.ShowInterstitial();
    }

    public void ShowRewardedVideo()
    {
        Advertisements.Instance.ShowRewardedVideo(CompleteMethod);
    }

    private void CompleteMethod(bool completed)
    {
        if (completed)
        {
            MainMenu.instence.onRewardedVideoCompleted();
        }
    }

    public void SetUserConsentPersonalized()
    {
        Advertisements.Instance.SetUserConsent(true);
    }

    public void SetUserConsentRandom()
    {
        Advertisements.Instance.SetUserConsent(false);
    }
}
