using UnityEngine;

/// <summary>
/// The player's scope zoom: each zoom level narrows the camera's field of view; level 0 is no zoom.
/// </summary>
public class FPSInputController : MonoBehaviour
{
    public static FPSInputController instence;
    public Camera playerCamera;
    private const float NormalFieldOfView = 60f;

    private void Awake()
    {
        instence = this;
    }

    public void ZoomSlider(int level)
    {
        playerCamera.fieldOfView = NormalFieldOfView / (level + 1);
    }
}
