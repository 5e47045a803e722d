/*
 * Runs the level selection menu. OnEnable loads the night-mode toggle, unlocks at least the first
 * level, hides the locks of unlocked levels and shows the coins. LoadLevel saves CarLevelID and
 * opens car selection only for unlocked levels. A rewarded video pays 100 coins, either through
 * YesLevelSelectReward or through an AdsManager flag that Update polls. The back button rotates
 * through ad networks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;
using UnityEngine.SocialPlatforms;

public class LevelSelect : MonoBehaviour
{
	/// <summary>
	/// Locks[i] covers level index i, which counts as unlocked while LevelNum1 is greater than i.
	/// </summary>
	public GameObject[] Locks;
	public Text  scoreText;
	[Tooltip("Used to Lock Levels.")]
	public int  temp;
	public GameObject LevelSelectMenu;
	public GameObject CarSelectMenu;
	public Toggle nightMode;
	public Text[] bestTime;
	/// <summary>
	/// Static and separate from GameStateManager.adsCounter, so this menu keeps its own rotation
	/// across scene loads.
	/// </summary>
	public static int adsCounter = 0;
	public AudioSource buttonAudioSource;


    [Header("In App Menu")]
    [Space(2)]
    public GameObject inappScreen;
    public GameObject yesRewardedVideo;
    public GameObject noRewardedVideo;



	void OnEnable ()
	{
		if (PlayerPrefs.GetInt ("NightMode") == 3) {
			nightMode.isOn = true;
		} else {
			nightMode.isOn = false;
		}
		// A new player gets the first level, as CarSelect gives car 0 on the first run.
		if (PlayerPrefs.GetInt ("LevelNum1") == 0) {
			PlayerPrefs.SetInt ("LevelNum1", 1);
		}
		CheckLocks ();
		scoreText.text = PlayerPrefs.GetInt ("Coins").ToString ();
	}

	void Update()
	{
		if(AdsManager.instance != null)
		{
			if (AdsManager.instance.levelSelectionReward)
			{
				// The flag is cleared before paying, so each AdMob reward adds its 100 coins once.
				AdsManager.instance.levelSelectionReward = false;
				GoogleRewardPlayer();
			}
		}
	}
	

	public void CheckLocks()
	{
		temp = PlayerPrefs.GetInt ("LevelNum1");
		// Hides locks 0 to LevelNum1 - 1, and the pass with i equal to temp does nothing. Example:
		// LevelNum1 3 unlocks levels 0, 1 and 2.
		for (int i = 0; i <= temp; i++) {			
			if (temp > i) {
				Locks [i].SetActive (false);
			}
		}
	}

    public void GetFreeCoins()
    {
         buttonAudioSource.Play();
        if (Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForLevelSelection();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            // AdMob reward code 6 marks a level-selection reward.
            AdsManager.instance.ShowAdmobRewardBasedVideo(6);
        }
        else
        {
            NoLevelSelectReward();
        }
    }

    public void YesLevelSelectReward()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        inappScreen.SetActive(true);
        yesRewardedVideo.SetActive(true);
        scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    void GoogleRewardPlayer()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        inappScreen.SetActive(true);
        yesRewardedVideo.SetActive(true);
        scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    public void NoLevelSelectReward()
    {
        inappScreen.SetActive(true);
        noRewardedVideo.SetActive(true);
    }

    public void UnLockAllLevels()
    {
        // Setting LevelNum1 to Locks.Length unlocks every listed level through the same loop that
        // CheckLocks uses.
        PlayerPrefs.SetInt("LevelNum1", Locks.Length);
        temp = PlayerPrefs.GetInt("LevelNum1");
        for (int i = 0; i <= temp; i++)
        {
            if (temp > i)
            {
                Locks[i].SetActive(false);
            }
        }
    }

	public void LoadLevel (int id)
	{		
		// Example: with temp 3, ids 0 to 2 open car selection and id 3 only vibrates.
		if (id < temp) {
			PlayerPrefs.SetInt ("CarLevelID", id);
            CarSelectMenu.SetActive(true);
            LevelSelectMenu.SetActive(false);
		} else {
			Handheld.Vibrate ();
		}
		buttonAudioSource.Play ();
	}

	public void SetNightMode()
    {
		buttonAudioSource.Play ();
		StartCoroutine (SaveNightMode ());
	}

	IEnumerator SaveNightMode()
	{
		yield return new WaitForSeconds (0.3f);
		// Stores 3 for on and 0 for off; OnEnable reads only the value 3 as on.
		if (nightMode.isOn) {
			PlayerPrefs.SetInt ("NightMode", 3);
		} else {
			PlayerPrefs.SetInt ("NightMode", 0);
		}
	}



	// Ads on MainMenuBack Button

	public void AdsOnBackButton()
	{
		if (PlayerPrefs.GetInt ("ShowAds") != 3) {			 
			if (adsCounter == 0) {
				if (Advertisement.IsReady ()) {
					AdsManager.instance.ShowUnityAd();
				} else {
					AdsManager.instance.ShowAdmobInterstitial();
				}
				adsCounter = 1;
			} else if (adsCounter == 1) {
				AdsManager.instance.ShowAdmobInterstitial();
				adsCounter = 2;
			} else if (adsCounter == 2) {
				// Unlike the gameplay rotation, a missing Chartboost interstitial also triggers a
				// cache request here for a later turn.
				if (Chartboost.hasInterstitial (CBLocation.Default)) {
					AdsManager.instance.ShowChartboostInterstitial();
				} else {
					AdsManager.instance.ShowAdmobInterstitial();
					Chartboost.cacheInterstitial (CBLocation.Default);
				}
				adsCounter = 0;
			}
		}
	}

}
