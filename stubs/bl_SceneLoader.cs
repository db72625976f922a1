// Stand-in for the bl_SceneLoader asset (not its code): it loads the named scene through SceneManager,
// with no loading screen of its own.
using UnityEngine;
using UnityEngine.SceneManagement;

public class bl_SceneLoader : MonoBehaviour
{
    public static bl_SceneLoader instence;

    void Awake()
    {
        if (instence == null)
        {
            instence = this;
        }
    }

    public void LoadLevel(string scene) => SceneManager.LoadScene(scene);
}
