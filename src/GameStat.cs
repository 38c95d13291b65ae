/*
 * Tracks a level's outcome and runs the scene flow around it: Awake counts objects tagged Enemy
 * into enemiesNo, which other scripts decrement and compare with zero, and pause, resume and
 * complete show panels and set Time.timeScale. restart, pause_home and next each show one
 * interstitial from a three-step rotation kept in the static adsCounter, then load another scene.
 * complete also adds to the saved score and records the highest finished build index under
 * Levelslocked for the level selection screen.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameStat : MonoBehaviour
{
	public GameObject failed_panel;
	public GameObject complete_panel;
	public GameObject pause_panel;
	public GameObject[] noOfEnemies;
    public int enemiesNo;
    private int score;
	/// <summary>
	/// Static, so the rotation carries over between scene loads: 0 shows a Unity Ads video if one
	/// is ready, 1 an AdmobAds interstitial, and 2 a Chartboost interstitial or, if none is cached,
	/// requests one; each call moves it on by one and 2 wraps back to 0.
	/// </summary>
	public static int adsCounter = 0;

    void Awake()
	{
		noOfEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		enemiesNo = noOfEnemies.Length;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void pause()
	{
		pause_panel.SetActive (true);
		Time.timeScale = 0;
	}
	public void resume()
	{
		pause_panel.SetActive (false);
        Time.timeScale = 1;
	}
	public void restart()
	{
		if (adsCounter == 0) {
			adsCounter = 1;
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
		} else if(adsCounter == 1) {

			adsCounter = 2;
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
		}else if(adsCounter == 2){
			
			adsCounter = 0;
			if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			}
			else
			{
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			}
		}

        // Undoes the freeze set by pause or complete before the next scene loads.
        Time.timeScale = 1;
		Application.LoadLevel ("Level Selection");
	}
	public void pause_home()
	{
		if (adsCounter == 0) {
			adsCounter = 1;
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
		} else if(adsCounter == 1) {

			adsCounter = 2;
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
		}else if(adsCounter == 2){
			
			adsCounter = 0;
			if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			}
			else
			{
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			}
		}

		Application.LoadLevel ("Main Menu");
	}
	public void complete()
	{
        // Example: a saved score of 2500 becomes 3500.
        score = PlayerPrefs.GetInt("score") + 1000;
        PlayerPrefs.SetInt("score", score);
		complete_panel.SetActive (true);
		Time.timeScale = 0;
        if (Application.loadedLevelName != "Level10")
        {
			// Stores a build index: finishing build index 4 saves 4 when the saved value is lower,
			// and LevelsScript then enables buttons 0 to 4.
			if (PlayerPrefs.GetInt ("Levelslocked") < Application.loadedLevel) {
					PlayerPrefs.SetInt ("Levelslocked", Application.loadedLevel);

			}
        }
	}
	public void failed()
	{
        Invoke("failure", 3.0f);
	}
	public void next()
	{
		if (adsCounter == 0) {
			adsCounter = 1;
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
		} else if(adsCounter == 1) {
			
			adsCounter = 2;
			GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();
		}else if(adsCounter == 2){
			
			adsCounter = 0;
			if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			}
			else
			{
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			}
		}

		Application.LoadLevel("Level Selection");
	}

    void failure()
    {
        failed_panel.SetActive(true);
    }
}
