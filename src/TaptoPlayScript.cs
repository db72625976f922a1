/*
 * Entry scene behaviour that initializes the advertisement system when the FirstTime flag reads 1.
 * It then shows the loading object and loads NextLevelName through the scene loader, with no tap
 * required.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TaptoPlayScript : MonoBehaviour {

	public GameObject loading;
    public GameObject privacyPanl;
    public string NextLevelName = "2 - MainMenu";
	// Use this for initialization
	void Start () {
		if(PlayerPrefManager.GetFirstTime()==1)
		{
			Advertisements.Instance.Initialize ();
		}
		LoadMenuScene();

    }

    public void PrivacyPolicyBtn()
    {
        Application.OpenURL("https://privacy.example/privacy-policy");
    }
	
	public void LoadMenuScene()
	{
		loading.SetActive (true);
        bl_SceneLoader.instence.LoadLevel(NextLevelName);
    }

	void ResetPref()
	{
		PlayerPrefs.DeleteAll ();
	}
}
