/*
 * Controls the visibility and toggle state of the on-screen shooting controls. Awake stores the
 * latest instance in sigalton. Start caches the player's FPSInputControllerMobile, hides the zoom
 * slider and shows the four buttons. ZoomButton and DisableZoomingScopeImage share
 * ZoomButtonCheck, so hiding the slider from outside also resets the toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInput : MonoBehaviour{

	public static GameInput sigalton;
	

    [HeaderAttribute("Player")]
    [Space(2)]
    public GameObject Player;
    FPSInputControllerMobile fPSInputControllerMobile;

    [HeaderAttribute("Input Panal")]
    [Space(2)]
    public Slider zoomSlider;
    public Button fireButton;
    public Button zoomButton;
    public Button holdButton;
    public Button reloadButton;
    bool HoldBreathCheck;
    bool ZoomButtonCheck;

    private void Awake()
    {sigalton = this;
    }
    void Start(){
        fPSInputControllerMobile = Player.GetComponent<FPSInputControllerMobile>();
        zoomSlider.gameObject.SetActive(false);
        fireButton.gameObject.SetActive(true);
        zoomButton.gameObject.SetActive(true);
        holdButton.gameObject.SetActive(true);
        reloadButton.gameObject.SetActive(true);
    }

    public void ZoomButton()
    {
        if (ZoomButtonCheck)
        {
            ZoomButtonCheck = false;
            zoomSlider.gameObject.SetActive(false);
        }
        else
        {
            ZoomButtonCheck = true;
            zoomSlider.gameObject.SetActive(true);
        }
        // The slider returns to 0 on both showing and hiding, so each zoom starts from the lowest
        // value.
        zoomSlider.value = 0;
    }

    public void FireButton()
    {
        
    }

    public void HoldBreathButton()
    {
        if (HoldBreathCheck)
        {
            HoldBreathCheck = false;
        }
        else
        {
            HoldBreathCheck = true;
        }
    }

    public void ReloadButton()
    {
        
    }

    public void ZoomSlider()
    {

    }

    public void DisableZoomingScopeImage()
    {
        zoomSlider.gameObject.SetActive(false);
        // Clearing the flag makes the next ZoomButton press show the slider instead of hiding it
        // again.
        ZoomButtonCheck = false;
    }
}
