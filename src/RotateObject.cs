using UnityEngine;

/// <summary>
/// Turns the shown model about y on the gun shop's render.
/// </summary>
public class RotateObject : MonoBehaviour
{
    private const float Speed = 30f;
    private Transform whatToRotate;

    public void SetWhatToRotate(Transform target)
    {
        whatToRotate = target;
    }

    void Update()
    {
        if (whatToRotate != null)
        {
            whatToRotate.Rotate(0, Speed * Time.deltaTime, 0);
        }
    }
}
