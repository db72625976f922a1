/*
 * Shows one randomly chosen ad image each time the dialog is enabled, and opens that same entry's
 * URL when its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Ads
{
    public Sprite _image;
    public string _url;
    public string BundleId;
}
public class ExitDialog : MonoBehaviour
{
    public Image _adsImage;
    public Ads[] adsArray;
    int random;
    private void OnEnable()
    {
        // The integer Random.Range excludes its maximum, so the index lies in 0 to Length-1.
        random = Random.Range(0, adsArray.Length);
        _adsImage.sprite = adsArray[random]._image;
    }

    public void OnAdsButtonClick()
    {
        string urll = adsArray[random]._url;
        Application.OpenURL(urll);
    }
}
