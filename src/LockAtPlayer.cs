/*
 * Turns this object to face the main camera every physics step and retries the tagged lookup until
 * a camera exists. It stops turning while the shared static Died flag or LevelManager.LevelEnd is
 * set.
 */
using UnityEngine;

public class LockAtPlayer : MonoBehaviour
{
    public static bool Died;
    public GameObject camra;

    private void OnEnable()
    {
        camra = GameObject.FindGameObjectWithTag("MainCamera");
        Died = false;
    }

    void FixedUpdate()
    {
        if (camra == null)
        {
            camra = GameObject.FindGameObjectWithTag("MainCamera");
        }
        else
        {
            if (!Died && !LevelManager.LevelEnd)
            {
                this.transform.LookAt(camra.transform);
            }
        }
    }
}
