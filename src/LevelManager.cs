/*
 * Runs one level of play. Awake picks the level from GameManager's session state or from
 * StartLevel, and Start enables that level's objects and HUD and, for timed levels, starts a
 * once-a-second GameTimer. When time runs out or Objectives reaches zero, OnLevelCheck stops all
 * audio and starts OnLevelStatus. After one second that shows the first result panel and records
 * stars and skull counts, and two seconds later a second panel appears while earned money and gold
 * are added to the totals kept by PlayerPrefManager. The remaining public methods serve HUD
 * buttons for pause, zoom and head-shot feedback, and scene changes through bl_SceneLoader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AdmobService;
using DG.Tweening;
/// <summary>
/// Data for one gun on the selection screen: its model object, its price and the stats shown on the
/// spec sliders.
/// </summary>
[Serializable]
public class Guns
{
	public GameObject m_Gun;
	public string Name;
	public int Price, Damage, Rang, Stability, MaxZoom, MagSize, FireRate, Reloading;
}

/// <summary>
/// UI targets that BusSelection fills from a Guns entry.
/// </summary>
[Serializable]
public class DisplayGunsSpecification
{
	public UnityEngine.UI.Text GunName;
	public UnityEngine.UI.Slider Damage;
	public UnityEngine.UI.Slider range;
	public UnityEngine.UI.Slider Stability;
	public UnityEngine.UI.Slider MaxZoom;
	public UnityEngine.UI.Slider MagSize;
	public UnityEngine.UI.Slider FireRate;
	public UnityEngine.UI.Slider Reloading;
}
public class LevelManager : MonoBehaviour 
{

	/// <summary>
	/// Static so other scripts can read it; Start resets it and it turns true once a result panel
	/// is shown.
	/// </summary>
	public static bool LevelEnd;
	public static bool caution;
	/// <summary>
	/// Set true when a session level activates or play resumes, and false on pause.
	/// </summary>
	public static bool enableCrossHair;

	public GameObject cautionImage;

	[HideInInspector]public CheckSound Background_SFX;
	[HideInInspector]public CheckSound FXAudioSource;
	[HideInInspector]public CheckSound LevelCompleteSFX;
	[HideInInspector]public CheckSound LevelFailedSFX;
	[HideInInspector]public CheckSound HeadShootSFX;
	[HideInInspector]public CheckSound ImpactSFX;
	[HideInInspector]public CheckSound CoundDownSFX;

	[Header("SFX Objects")]public SFX_Objects SFX_Elements;

	[Header("Input Panal")]
	public int zoom_Max_Value;
	public Slider zoomSlider;
	public GameObject fireButton;
	public GameObject zoomButton,holdButton;
	public GameObject reloadButton;
	public Image ScopImage;
	public GameObject HeadShootImage;
	public GameObject rewardedImage;
	bool HoldBreathCheck=false;
	/// <summary>
	/// True while the scope is open; ZoomButton toggles it.
	/// </summary>
	bool ZoomButtonCheck=false;
	 


	// Level Data
	[Header("Game Levels")]public Level_Data[] Levels;

	[Header("Game Dialogues")]public Game_Dialogues Game_Elements;

	/// <summary>
	/// Level number copied from GameManager in Awake; only UpdateLevel reads it.
	/// </summary>
	private int Current;
	public float LevelTime;	
	public int CurrentGun;
	/// <summary>
	/// Remaining targets; the level is won once this reaches zero or below.
	/// </summary>
	[HideInInspector]public int Objectives;
	/// <summary>
	/// Episode index, set only in ActivateLevel's session branch and otherwise left at 0;
	/// RetryLevel and NextLevelNew read it.
	/// </summary>
	private int CurrentEpForNextlevel;
	private bool isTimerEnabled;
	GameObject player;
	AudioSource[] allAudioSource;

	[Header("For Debuging Debug"),Space(2)]
	public int StartLevel=1;
	public static LevelManager _instance;

	private int activeLevel;

	/// <summary>
	/// Keeps the first instance as _instance and destroys the objects of later ones. Destroy is
	/// deferred to the end of the frame, so the rest of Awake still runs on a duplicate.
	/// </summary>
	void Awake()
	{
		if (_instance == null)
			_instance = this;
		else
			Destroy(gameObject);

		// Outside a session (SessionStatus not 1), StartLevel becomes GameManager's current level.
		if(GameManager.Instance.SessionStatus != 1)
		{
			GameManager.Instance.CurrentLevel = StartLevel;
		}

		Current = GameManager.Instance.CurrentLevel;
		// Sets the gun selection's static index one above this level's CurrentGun: 0 gives 1.
		BusSelection.CurrentGun = (CurrentGun + 1);
		PlayerPrefManager.SetGun(CurrentGun);
		// Undoes a zero time scale left by PauseGame or ShowInstruction.
		Time.timeScale = 1;
		OnEnableAndDisableCutScene.IsFirst = false;
		OnEnableAndDisableCutScene.IsCompanionFirst = false;
	}
	void OnEnable()
	{
		AdManager.instence.ShowBanner(BannerPosition.TOP);
		Game_Elements.LevelPausePanal.SetActive(false);
	}
	
	/// <summary>
	/// Resets per-level state and caches CheckSound components from SFX_Elements. It also zeroes
	/// the earned money, so each level counts only its own reward.
	/// </summary>
	void Start() 
	{
		LevelEnd = false;
		Game_Elements.LevelCompleteFirst.SetActive(false);
		GameManager.Instance.GameStatus = null;
		Background_SFX = SFX_Elements.Background_SFX.GetComponent<CheckSound>();
		LevelCompleteSFX = SFX_Elements.LevelCompleteSFX.GetComponent<CheckSound>();
		LevelFailedSFX = SFX_Elements.LevelFailedSFX.GetComponent<CheckSound>();
        HeadShootSFX = SFX_Elements.HeadShootSFX.GetComponent<CheckSound>();
        ImpactSFX = SFX_Elements.ImpactSFX.GetComponent<CheckSound>();
        CoundDownSFX = SFX_Elements.CoundDownSFX.GetComponent<CheckSound>();
        Background_SFX.Play();
        PlayerPrefManager.SetEarnMoney(0);

		zoomSlider.maxValue = zoom_Max_Value;
        zoomSlider.gameObject.SetActive(false);
        ScopImage.gameObject.SetActive(false);
        zoomButton.gameObject.SetActive(true);
		reloadButton.gameObject.SetActive(true);
		// Must run before the timer check below, which reads activeLevel.
		ActivateLevel();
		// A timed level counts down once a second; OnLevelStatus cancels it.
		isTimerEnabled = Levels[activeLevel].isTimeBased;
		if (isTimerEnabled)
			InvokeRepeating("GameTimer", 1f, 1f);
		for (int i = 0; i < Game_Elements.InputPanal.Length; i++)
			Game_Elements.InputPanal[i].SetActive(true);
	}

	/// <summary>
	/// Enables the chosen level's root and player and copies its objective count and time limit.
	/// Outside a session the index is StartLevel-1; inside one it is the saved current level of the
	/// active episode.
	/// </summary>
	void ActivateLevel()
	{
		if(GameManager.Instance.SessionStatus != 1)
		{
			activeLevel = StartLevel-1;
			Levels[activeLevel].LevelObject.SetActive(true);
			Levels[activeLevel].Player.SetActive(true);
			Objectives = Levels[activeLevel].Objective;
			LevelTime = Levels[activeLevel].LevelTime;
		}
		else
		{
			// In a session the level index comes from the saved current level of the active episode.
			CurrentEpForNextlevel = PlayerPrefManager.GetEpisod();
			activeLevel = PlayerPrefManager.GetCurrentLevel(CurrentEpForNextlevel.ToString());
			Levels[activeLevel].LevelObject.SetActive(true);
			Levels[activeLevel].Player.SetActive(true);
			enableCrossHair = true;
			Objectives = Levels[activeLevel].Objective;
			LevelTime = Levels[activeLevel].LevelTime;
		}		
	}

	/// <summary>
	/// Pauses audio and time only when the active episode index is below GetEpisodLength;
	/// HideInstruction undoes both.
	/// </summary>
	public void ShowInstruction()
	{
		for (int i = 0; i < PlayerPrefManager.GetEpisodLength(); i++)
		{
			if (PlayerPrefManager.GetEpisod() == i)
			{
				AudioListener.pause=true;
				int level=PlayerPrefManager.GetCurrentLevel(i.ToString());
				Time.timeScale=0;
			}
		}
	}
	public void HideInstruction()
	{
		AudioListener.pause = false;
		Time.timeScale = 1;
	}
	/// <summary>
	/// Called once a second by InvokeRepeating on scaled time, so it stops while Time.timeScale is
	/// 0. Example: LevelTime 75 ticks to 74 and shows 01:14. From 15 down to 1 the text turns red
	/// and the countdown sound plays each tick, and reaching 0 with objectives left marks the game
	/// lost and checks the outcome.
	/// </summary>
	private void GameTimer()
	{
		// Counting stops once the level is lost or all objectives are done.
		if (LevelTime >= 0 && GameManager.Instance.GameStatus != "Loose" && Objectives > 0)
			LevelTime--;
		int minutes = (int)LevelTime / 60;
		int seconds = (int)LevelTime % 60;
		Game_Elements.Timer_txt.text = string.Format("{0:00}:{1:00}", minutes, seconds);
		if (LevelTime <= 15 && LevelTime > 0)
        {
            Game_Elements.Timer_txt.color = Color.red;
            CoundDownSFX.Play();
        }

		else if (LevelTime == 0 && GameManager.Instance.GameStatus != "Loose" && Objectives > 0) {
			GameManager.Instance.GameStatus = "Loose";
            CoundDownSFX.GetComponent<AudioSource>().Stop();
			OnLevelCheck();
		}

	}

	/// <summary>
	/// The win case is tested first, so zero objectives wins even if the status is already Loose.
	/// All audio is stopped before the result sound plays, so that sound is not cut off.
	/// </summary>
	public void OnLevelCheck()
	{
		if(Objectives <= 0)
		{
			SFX_Elements.Background_SFX.Stop();
			StopAllSounds();
			LevelCompleteSFX.Play();
			StartCoroutine (OnLevelStatus ());
		}
		else if(GameManager.Instance.GameStatus == "Loose")
		{
			SFX_Elements.Background_SFX.Stop();
			StopAllSounds();
			LevelFailedSFX.Play();
			StartCoroutine (OnLevelStatus ());
		}
	}

	IEnumerator OnLevelStatus()
	{
		yield return new WaitForSeconds (1f);
		// With no arguments this cancels every Invoke on this component, including GameTimer and a
		// pending DisableHeadShot.
		CancelInvoke ();
        CoundDownSFX.GetComponent<AudioSource>().Stop();
		// ZoomButton toggles the scope, so it is called only to close an open scope.
		if (ZoomButtonCheck)
			ZoomButton();

		if (GameManager.Instance.GameStatus == "Loose") {
				LevelEnd = true;
				Game_Elements.LevelFailedButton.SetActive(true);
			if(GameManager.Instance.SessionStatus != 1)
			{
				for (int i = 0; i < Game_Elements.InputPanal.Length; i++)
					Game_Elements.InputPanal[i].SetActive(false);
				int sessionLevel = StartLevel-1;
				Levels[sessionLevel].LevelObject.SetActive(false);
				Game_Elements.LevelFailedFirst.SetActive (true);
				Game_Elements.LevelFailedGoldText.GetComponent<Text> ().text = 0.ToString();
				Game_Elements.LevelFailedMoneyText.GetComponent<Text> ().text = PlayerPrefManager.GetEarnMoney().ToString();
			}
			else
			{
				for (int i = 0; i < Game_Elements.InputPanal.Length; i++)
					Game_Elements.InputPanal[i].SetActive(false);
				int sessionLevel = PlayerPrefManager.GetCurrentLevel(PlayerPrefManager.GetEpisod().ToString());
				Levels[sessionLevel].Player.SetActive(false);
				Game_Elements.LevelFailedFirst.SetActive (true);
				Game_Elements.LevelFailedGoldText.GetComponent<Text> ().text = 0.ToString();
				Game_Elements.LevelFailedMoneyText.GetComponent<Text> ().text = PlayerPrefManager.GetEarnMoney().ToString();				
			}
			// The second failure panel appears two seconds later, and PlayLevelFailedFx then pays
			// out.
			Invoke("EnableSecondLevalFailedPanal", 2f);
		} 
		else 
		{
			// Stars are awarded only on a first clear: the episode's current level must equal the
			// completed count and lie inside the episode. Example: level 2 with 2 completed in a
			// 5-level episode stores 2 stars, adds 2 skulls and raises completed to 3, while
			// replaying level 1 afterwards changes nothing. Level 0 earns 3 stars and 3 skulls.
			for (int i = 0; i < PlayerPrefManager.GetEpisodLength(); i++)
			{
				if (PlayerPrefManager.GetEpisod() == i)
				{
					var currentLevel = PlayerPrefManager.GetCurrentLevel(i.ToString());
					var LevelLength = PlayerPrefManager.GetCurrentEpLevelLength(i.ToString());
					
					if (currentLevel < LevelLength && currentLevel==PlayerPrefManager.GetCompletedLevel())
					{
						if(currentLevel == 0){
                            PlayerPrefManager.SetLevelStar(3, i.ToString(),currentLevel.ToString());
                            PlayerPrefManager.SetSkullCounting(PlayerPrefManager.GetSkullCounting(i.ToString()) + 3, i.ToString());
                        }
                        else{
                             PlayerPrefManager.SetLevelStar(2, i.ToString(),currentLevel.ToString());
                        PlayerPrefManager.SetSkullCounting(PlayerPrefManager.GetSkullCounting(i.ToString()) + 2, i.ToString());
                        }                      
						
						PlayerPrefManager.SetCompletedLevel(PlayerPrefManager.GetCompletedLevel()+1);
					}
				}
			}

			// Outside a session the level root is hidden now; inside one only the player is, and
			// the root is hidden when the payout runs.
			if(GameManager.Instance.SessionStatus != 1)
			{
				for (int i = 0; i < Game_Elements.InputPanal.Length; i++)
					Game_Elements.InputPanal[i].SetActive(false);
				int sessionLevel = StartLevel-1;
				Levels[sessionLevel].LevelObject.SetActive(false);
				LevelEnd = true;
				Game_Elements.LevelCompleteFirst.SetActive (true);
				Game_Elements.LevelCompleteGoldText.GetComponent<Text> ().text = Levels[sessionLevel].gold.ToString();
				Game_Elements.LevelCompleteMoneyText.GetComponent<Text> ().text = PlayerPrefManager.GetEarnMoney ().ToString ();
			}
			else
			{
				for (int i = 0; i < Game_Elements.InputPanal.Length; i++)
					Game_Elements.InputPanal[i].SetActive(false);
				int sessionLevel = PlayerPrefManager.GetCurrentLevel(PlayerPrefManager.GetEpisod().ToString());
				Levels[sessionLevel].Player.SetActive(false);
				LevelEnd = true;
				Game_Elements.LevelCompleteFirst.SetActive (true);
				Game_Elements.LevelCompleteGoldText.GetComponent<Text> ().text = Levels[activeLevel].gold.ToString();
				Game_Elements.LevelCompleteMoneyText.GetComponent<Text> ().text = PlayerPrefManager.GetEarnMoney ().ToString ();
			}
			Invoke("EnableSecondCompletePanal", 2f);
		}		
	}
	private void EnableSecondLevalFailedPanal()
	{
		Game_Elements.LevelFailedFirst.SetActive (false);
		Game_Elements.LevelFailedButton.SetActive (true);
		PlayLevelFailedFx ();
	}
	/// <summary>
	/// On failure the money earned so far is still added to stored money while gold stays as it
	/// was; the SetEarnMoney and SetGold calls write back the values just read.
	/// </summary>
	private void PlayLevelFailedFx()
	{
		if (GameManager.Instance.SessionStatus != 1)
		{
			int sessionLevel = StartLevel - 1;
			PlayerPrefManager.SetEarnMoney(PlayerPrefManager.GetEarnMoney());
			var EarnMoney = PlayerPrefManager.GetEarnMoney();
			Levels[sessionLevel].LevelObject.SetActive(false);
			PlayerPrefManager.SetGold (PlayerPrefManager.GetGold());
			PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + EarnMoney);
			MissionComplete.missionComplete.play ();
		}
		else {
			var sessionLevel = PlayerPrefManager.GetCurrentLevel(PlayerPrefManager.GetEpisod().ToString());
			var EarnMoney = PlayerPrefManager.GetEarnMoney();
			Levels[sessionLevel].LevelObject.SetActive (false);
			PlayerPrefManager.SetGold (PlayerPrefManager.GetGold());
			PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + EarnMoney);
			MissionComplete.missionComplete.play ();

		}
	}
	private void EnableSecondCompletePanal()
	{
		Game_Elements.LevelCompleteFirst.SetActive(false);
		Game_Elements.LevelCompleteButton.SetActive(true);
		PlayLevelCompleteFx();
	}

	/// <summary>
	/// Adds the level's reward to the earned money and shows it, then adds it and the level gold to
	/// the stored totals. Example outside a session: earned 40 plus level Money 100 gives 140, so
	/// stored money 1000 becomes 1140. Inside a session the reward and gold come from
	/// PlayerPrefManager's current-level values.
	/// </summary>
	private void PlayLevelCompleteFx()
	{
		if (GameManager.Instance.SessionStatus != 1)
		{
			var sessionLevel = StartLevel-1;
			PlayerPrefManager.SetEarnMoney(PlayerPrefManager.GetEarnMoney() + Levels[sessionLevel].Money);
			var EarnMoney = PlayerPrefManager.GetEarnMoney();
			Levels[sessionLevel].LevelObject.SetActive (false);
			Game_Elements.LevelCompleteGoldText.GetComponent<Text> ().text = Levels[sessionLevel].gold.ToString();
			Game_Elements.LevelCompleteMoneyText.GetComponent<Text> ().text = EarnMoney.ToString();
			PlayerPrefManager.SetGold (PlayerPrefManager.GetGold() + Levels [sessionLevel].gold);
			PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + EarnMoney);
			MissionComplete.missionComplete.play ();
		}
		else {
			var sessionLevel = PlayerPrefManager.GetCurrentLevel(PlayerPrefManager.GetEpisod().ToString());
			PlayerPrefManager.SetEarnMoney(PlayerPrefManager.GetEarnMoney() + PlayerPrefManager.GetCurrentLevelMoney());
			var EarnMoney = PlayerPrefManager.GetEarnMoney();
			Levels[sessionLevel].LevelObject.SetActive (false);
			Game_Elements.LevelCompleteGoldText.GetComponent<Text> ().text = Levels[sessionLevel].gold.ToString();
			Game_Elements.LevelCompleteMoneyText.GetComponent<Text> ().text = EarnMoney.ToString();
			PlayerPrefManager.SetGold (PlayerPrefManager.GetGold() + PlayerPrefManager.GetCurrentLevelGold ());
			PlayerPrefManager.SetMoney(PlayerPrefManager.GetMoney() + EarnMoney);
			MissionComplete.missionComplete.play ();

		}


	}

	/// <summary>
	/// Raises Preferences' level by one only when this level is the furthest reached and more
	/// levels remain.
	/// </summary>
	private void UpdateLevel()
	{
		if (Current == Preferences.Instance.Level && Current < Levels.Length) 
		{
			Preferences.Instance.Level++;
		}
	}

	/// <summary>
	/// The button sound plays only when GetBgMusic returns 0. A zero time scale freezes GameTimer
	/// and timed calls until ResumeGame.
	/// </summary>
	public void PauseGame()
	{
		if (PlayerPrefManager.GetBgMusic () == 0) {
			SFX_Elements.ButtonPress.Play();
		}
		enableCrossHair = false;
		AdManager.instence.HideBanner();
		AdManager.instence.ShowInterstitial();
		Time.timeScale = 0;
	}
	public void ResumeGame()
	{
		if (PlayerPrefManager.GetBgMusic () == 0) {
			SFX_Elements.ButtonPress.Play();
		}
		enableCrossHair = true;
		AdManager.instence.ShowBanner(BannerPosition.TOP);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Goes through the level-select scene, and only when the saved level is below Levels.Length
	/// and the active episode index is in range.
	/// </summary>
	public void RetryLevel()
	{
		if (PlayerPrefManager.GetBgMusic () == 0) {
			SFX_Elements.ButtonPress.Play();
		}
		if(PlayerPrefManager.GetCurrentLevel(CurrentEpForNextlevel.ToString()) < Levels.Length)
		{
			for (int i = 0; i < PlayerPrefManager.GetEpisodLength(); i++)
			{
				if (PlayerPrefManager.GetEpisod() == i)
				{
					Game_Elements.LoadingScreen.SetActive(true);
					AdManager.instence.HideBanner();
					AdManager.instence.ShowInterstitial();
					bl_SceneLoader.instence.LoadLevel("3 - LevelSelect");
				}
			}			
		}
	}

	/// <summary>
	/// Moves the active episode's saved level up by one and loads level select. When the saved
	/// level already equals Levels.Length it returns to the main menu instead.
	/// </summary>
	public void NextLevelNew()
	{
		if (PlayerPrefManager.GetBgMusic () == 0) {
			SFX_Elements.ButtonPress.Play();
		}
		if(PlayerPrefManager.GetCurrentLevel(CurrentEpForNextlevel.ToString()) < Levels.Length)
		{
			for (int i = 0; i < PlayerPrefManager.GetEpisodLength(); i++)
			{
				if (PlayerPrefManager.GetEpisod() == i)
				{
					PlayerPrefManager.SetCurrentLevel(PlayerPrefManager.GetCurrentLevel(i.ToString()) + 1, i.ToString());
					Game_Elements.LoadingScreen.SetActive(true);
					for (int j = 0; j < Game_Elements.InputPanal.Length; j++)
						Game_Elements.InputPanal[j].SetActive(false);
					AdManager.instence.HideBanner();
					AdManager.instence.ShowInterstitial();
					bl_SceneLoader.instence.LoadLevel("3 - LevelSelect");
				}
			}			
		}
		else if(PlayerPrefManager.GetCurrentLevel(CurrentEpForNextlevel.ToString()) == Levels.Length)
		{
			Game_Elements.LoadingScreen.SetActive(true);
			for (int j = 0; j < Game_Elements.InputPanal.Length; j++)
				Game_Elements.InputPanal[j].SetActive(false);
			AdManager.instence.HideBanner();
			AdManager.instence.ShowInterstitial();
			bl_SceneLoader.instence.LoadLevel("2 - MainMenu");

		}
	}
	/// <summary>
	/// Sets SessionStatus to 1 before leaving, so the next level load uses the saved episode level
	/// rather than StartLevel.
	/// </summary>
	public void LevelCompleteMianMenu()
	{
		if (PlayerPrefManager.GetBgMusic () == 0) {
			SFX_Elements.ButtonPress.Play();
		}
		GameManager.Instance.SessionStatus = 1;
		for (int j = 0; j < Game_Elements.InputPanal.Length; j++)
			Game_Elements.InputPanal[j].SetActive(false);
		Game_Elements.LoadingScreen.SetActive(true);
		AdManager.instence.HideBanner();
		bl_SceneLoader.instence.LoadLevel("2 - MainMenu");
	}

	public void MainMenu()
	{
		if (PlayerPrefManager.GetBgMusic () == 0) {
			SFX_Elements.ButtonPress.Play();
		}
		for (int j = 0; j < Game_Elements.InputPanal.Length; j++)
			Game_Elements.InputPanal[j].SetActive(false);
		Game_Elements.LoadingScreen.SetActive(true);
		AdManager.instence.HideBanner();
		bl_SceneLoader.instence.LoadLevel("2 - MainMenu");
	}

	/// <summary>
	/// Stops every active AudioSource in the loaded scenes, result sounds included, so callers play
	/// their own sound afterwards.
	/// </summary>
	private void StopAllSounds()
	{
		allAudioSource = FindObjectsOfType<AudioSource>();
		for (int i = 0; i < allAudioSource.Length; i++)
		{
			allAudioSource[i].Stop();
		}
	}

	/// <summary>
	/// Toggles the scope. Opening it places the scope image at screen centre shifted 10 pixels left
	/// and 59 down, so on 1920x1080 it sits at (950, 481). Either way the slider and the
	/// controller's zoom reset to 0.
	/// </summary>
	public void ZoomButton()
	{
		if (ZoomButtonCheck == true)
		{
			
			ZoomButtonCheck = false;
			zoomSlider.gameObject.SetActive (false);
			ScopImage.gameObject.SetActive (false);
		}
        else
        {
			float mdl = Screen.height * 1.8f;
			ZoomButtonCheck = true;
            zoomSlider.gameObject.SetActive(true);
            ScopImage.gameObject.SetActive(true);

			ScopImage.rectTransform.position = new Vector3((Screen.width / 2f) - 10, (Screen.height / 2f) - 59, 0);

        }
        zoomSlider.value = 0;
        FPSInputController.instence.ZoomSlider(0);
	}

	/// <summary>
	/// Passes the slider value truncated to an int, so 2.7 becomes 2.
	/// </summary>
	public void ZoomSlider()
	{
		FPSInputController.instence.ZoomSlider((int)zoomSlider.value);
	}
	/// <summary>
	/// Closes the scope and hides the zoom button until EnableZoomButton shows it again.
	/// </summary>
	public void DisableZoomingScopeImage()
	{
		zoomSlider.gameObject.SetActive (false);
		ScopImage.gameObject.SetActive (false);
		zoomButton.SetActive (false);
		ZoomButtonCheck = false;
	}
	/// <summary>
	/// Turning an already shown image off first makes it go through disable and enable again, so it
	/// restarts.
	/// </summary>
	public void HeadShot()
	{
		if (HeadShootImage.activeSelf)
		{
			HeadShootImage.SetActive (false);
		}
		if (rewardedImage.activeSelf)
		{
			rewardedImage.SetActive (false);
		}
		HeadShootImage.SetActive (true);
		rewardedImage.SetActive(true);
		// A new head shot replaces the pending hide call, so the images stay 1.5 seconds after the
		// latest shot.
		CancelInvoke("DisableHeadShot");
		Invoke("DisableHeadShot", 1.5f);
	}
	public void DisableHeadShot()
	{
		rewardedImage.SetActive(false);
		HeadShootImage.SetActive(false);
	}
	/// <summary>
	/// Copies the static caution flag onto the caution image.
	/// </summary>
	public void caustionimageCheck()
	{
		if(caution)
		{
			cautionImage.SetActive(true);
		}
		else
		{
			cautionImage.SetActive(false);
		}
	}
	public void EnableZoomButton()
	{
		zoomButton.SetActive(true);
	}
}
