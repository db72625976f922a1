/*
 * Plain serializable containers filled in the Unity inspector. They group dialogue and timer UI
 * objects, per-level setup values and sound sources, and they have no behaviour of their own.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Game_Dialogues
{
    public GameObject[] InputPanal;
    public GameObject LevelCompleteFirst;
    public GameObject LevelCompleteGoldText;
    public GameObject LevelCompleteMoneyText;
    public GameObject LevelFailedFirst;
    public GameObject LevelFailedGoldText;
    public GameObject LevelFailedMoneyText;
    public GameObject LevelCompleteButton;
    public GameObject LevelFailedButton;
    public GameObject LevelPausePanal;
    public GameObject LoadingScreen;
    public GameObject Timer;
    public Text Timer_txt;
}

[System.Serializable]
public class Level_Data
{
    public GameObject LevelObject;
    public GameObject Player;

    public int Objective;
    /// <summary>
    /// These defaults apply only to newly created entries; values already serialized in a scene or
    /// prefab replace them.
    /// </summary>
    public int gold = 5;
    public int Money = 50;

    [Tooltip("Level Time will not be considered if this field is unchecked.")]
    public bool isTimeBased;
    public float LevelTime;

}

[System.Serializable]
public class SFX_Objects
{
    public AudioSource Background_SFX;
    public AudioSource LevelCompleteSFX;
    public AudioSource LevelFailedSFX;
    public AudioSource HeadShootSFX;
    public AudioSource ImpactSFX;
    public AudioSource CoundDownSFX;
    public AudioSource ButtonPress;
}
