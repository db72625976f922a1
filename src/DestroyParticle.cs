/*
 * Destroys its own object two seconds after every enable.
 */
using UnityEngine;

public class DestroyParticle : MonoBehaviour
{
    private void OnEnable() {
        Destroy(gameObject,2f);
    }
}
