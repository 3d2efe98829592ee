/*
 * Drives the main menu buttons. Each handler plays the click sound, then toggles panels, opens a
 * store page, records a rating or quits. Start adds the AudioSource that PlaySound relies on.
 * Update rewrites the coin label from Preferences every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    [SerializeField] GameObject plate;

    [Header("Audio Clip")]
    public AudioClip BtnClickClip;
    AudioSource srcBtnClick;

    [Header("Panels To Hide")]
    public GameObject helpScreen;
    public GameObject MainMenu;
    public GameObject ItemSelection;

    [Header("Buttons to Hide")]
    public GameObject BtnRateUs;
    public GameObject BtnRemoveAds;

    [Header("Texts")]
    public Text TotalCoins;
    void Start()
    {
        srcBtnClick = gameObject.AddComponent<AudioSource>();
        TotalCoins.text = "$" + Preferences.Instance.Coins;
        // Time.timeScale and AudioListener.pause are global and persist across scene loads, so
        // both are restored here in case the previous scene changed them.
        Time.timeScale = 1;

        AudioListener.pause = false;
    }


    void Update()
    {
        // This overwrites the text set in Start before the first frame is drawn, so the spaced "$
        // " format is the one players see.
        TotalCoins.text = "$ " + Preferences.Instance.Coins;
    }

    public void btn_Play()
    {
        PlaySound();

        // MainMenu clubbing start
        MainMenu.SetActive(false);
        // MainMenu clubbing end
    }

    public void btn_help()
    {
        PlaySound();

        // HelpPanel clubbing start
        MainMenu.SetActive(false);
        helpScreen.SetActive(true);
        // HelpPanel clubbing end
    }

    public void help_Back()
    {
        PlaySound();
        MainMenu.SetActive(true);
        helpScreen.SetActive(false);
    }


    public void btn_More_Fun()
    {
        // A page opens only when a network is reachable; offline, waitInternet just yields a
        // two-second wait and nothing is opened.
        if (Preferences.Instance.CheckInternetConnectivity())
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
        }
        else
        {
            StartCoroutine(waitInternet());
        }
        PlaySound();
    }


	
    public void btn_Remove_Ads()
    {
        PlaySound();


        Data.RemoveAdsPurchased();
    }

    public void btn_Rate_Us()
    {
        if (Preferences.Instance.CheckInternetConnectivity())
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
            Preferences.Instance.RateUs = 1;
        }
        else
        {
            StartCoroutine(waitInternet());
        }
        PlaySound();
    }



    public void btn_rate_yes()
    {

        PlaySound();
        // Unlike btn_Rate_Us, this marks the rating as given and opens the store without checking
        // connectivity.
        Preferences.Instance.RateUs = 1;
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void btn_rate_no()
    {
        PlaySound();
    }

    public void btn_Exit()
    {
        PlaySound();
    }

    public void btn_Exit_Yes()
    {
        PlaySound();
        Debug.Log("Exit");
        Application.Quit();

    }

    public void btn_Exit_No()
    {
        PlaySound();


    }



    public void get_Free_Games()
    {
        if (Preferences.Instance.CheckInternetConnectivity())
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
        }
        else
        {
            StartCoroutine(waitInternet());
        }
        PlaySound();
    }





    public void PlaySound()
    {
        // Play restarts the clip from its start if an earlier click is still sounding, so rapid
        // clicks cut each other off.
        srcBtnClick.clip = BtnClickClip;
        srcBtnClick.Play();
    }

    IEnumerator waitInternet()
    {
        yield return new WaitForSeconds(2.0f);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
