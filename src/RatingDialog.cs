/*
 * Decides on each Start whether to show the rating dialog, using a play counter and the last
 * rating answer stored in player prefs. The counter restarts at 0 on the first Start while
 * GameManager's start flag is unset, rises by one on every Start and resets whenever the dialog is
 * shown. The button handler stores the answer and closes the dialog.
 */
using FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RatingDialog : MonoBehaviour
{
    

    public GameObject RateUsDilog;
    

    public const string PREF_RATING_RESPONSE = "RATING_RESPONSE";
    public const string PREF_NO_OF_TIMES_PLAYED = "NO_OF_TIMES_PLAYED";

    public const int RATING_RESPONSE_RATEUS = 1;      //user clicked on rate us
    public const int RATING_RESPONSE_LATER = 2;       //user clicked on later
    public const int RATING_RESPONSE_NO = 3;       //user clicked on NO
  


    void Start()
    {
      
       

        if (!GameManager.Instance.IsGameStart)
        {
            GameManager.Instance.IsGameStart = true;
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
       
        // With no saved answer the default is Later, so a fresh install sees the dialog on the
        // fourth Start. After Rate Us it comes back every tenth Start, and after Later or No every
        // fourth.
        int timesPlayed = PlayerPrefs.GetInt(PREF_NO_OF_TIMES_PLAYED, 0) + 1;
        PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, timesPlayed);
        if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_RATEUS && timesPlayed == 10)  //rating every 10 times
            
        {
            showDilaog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);

        }
        else if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_LATER && timesPlayed == 4) //while user selecting Later
        {
            showDilaog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
        else if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_NO && timesPlayed == 4) //while user selecting NO
        {
            showDilaog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }


    }

    [ExecuteInEditMode]
    void showDilaog()
    {
        TransitionIn.instence.TransitionInButton(RateUsDilog);
    }
    
    void HideDilaog()
    {

        TransitionIn.instence.TransitionOutButton(RateUsDilog, true);
    }


    public void eventHandler(string btnTag)
    {

        // Each known tag stores its answer before hiding the dialog; unrecognized tags do nothing.
        switch (btnTag)
        {


            case "no":
                PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_NO);
             
                HideDilaog();
                break;
            case "yes":
                PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_RATEUS);
                Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
          
                HideDilaog();
                break;
            case "later":
                PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER);
               
                HideDilaog();
                break;
                
            
        }
    }

    public void SendMail()
    {
      
    }
    /// <summary>
    /// Escapes the string, then turns the '+' used for spaces into %20.
    /// </summary>
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

}
