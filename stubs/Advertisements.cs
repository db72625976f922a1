// Stand-in for the ad plug-in, an ad service: it shows nothing and logs each call. Until Initialize it
// has no ads, so a rewarded video reports not watched; after it, a rewarded video reports watched. It
// keeps the consent given and whether a banner shows, and where. It lives on an object of its own
// that survives scene loads.
using UnityEngine;
using UnityEngine.Events;

public enum BannerPosition { TOP, BOTTOM }

public class Advertisements : MonoBehaviour
{
    static Advertisements instance;

    public static Advertisements Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject("Advertisements");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<Advertisements>();
            }
            return instance;
        }
    }

    public bool Initialized { get; private set; }
    public bool UserConsent { get; private set; }
    public bool BannerShown { get; private set; }
    public BannerPosition BannerPosition { get; private set; }

    public void Initialize()
    {
        Debug.Log("Ads: Initialize");
        Initialized = true;
    }

    public void SetUserConsent(bool accept)
    {
        Debug.Log("Ads: SetUserConsent " + accept);
        UserConsent = accept;
    }

    public void ShowBanner(BannerPosition position)
    {
        Debug.Log("Ads: ShowBanner " + position);
        BannerShown = true;
        BannerPosition = position;
    }

    public void HideBanner()
    {
        Debug.Log("Ads: HideBanner");
        BannerShown = false;
    }

    public void ShowInterstitial() => Debug.Log("Ads: ShowInterstitial");

    public void ShowRewardedVideo(UnityAction<bool> completed)
    {
        Debug.Log("Ads: ShowRewardedVideo");
        completed(Initialized);
    }
}
