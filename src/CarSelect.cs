/*
 * Runs the car selection screen. ID indexes the parallel arrays guns, gunsInfo and Values and is
 * saved as CarID, a Car<index> pref of 3 marks a car as owned, and Coins holds the balance. The
 * next, previous and index handlers hide the old model and info and show the new ones at
 * spawnPoint. They also refresh the stat bars and price and toggle Lock and Buy by ownership.
 * Update glides the shown model toward sidePointWhileSettings or back to spawnPoint, SelectCar
 * loads the day or night level for an owned car, and ad rewards arrive through an AdsManager flag
 * that Update polls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class CarSelect : MonoBehaviour {

	public string LevelNameDay = "MainLevel";
	public string LevelNameNight = "MainLevel";

	public Transform spawnPoint;
	public Transform sidePointWhileSettings;
	
	/// <summary>
	/// Chooses the target in Update: true moves the model to sidePointWhileSettings, false returns
	/// it to spawnPoint.
	/// </summary>
	bool settingOn;
	bool settingOff;

	public GameObject[] guns;
	public GameObject[] gunsInfo;

	/// <summary>
	/// Price of each car, indexed like guns and gunsInfo, so it needs at least guns.Length entries.
	/// </summary>
	public int[] Values;

	public GameObject Lock;
	public GameObject Shop;
	public GameObject Buy;
	

	public Image damageImg;
	public Image accuracyImg;
	public Image stabilityImg;
	/// <summary>
	/// Index of the car on show, restored from CarID in OnEnable; every access assumes it is within
	/// the bounds of guns.
	/// </summary>
	int ID;

	public Text TotalScore;
	public Text CarValue;
	public AudioSource buttonAudioSource;

	AsyncOperation ao;

	public GameObject Loading;
	public Image loadingRadial;
	public Text loadingText;

	[Header("Rewarded Video")]
	[Space(2)]
	public GameObject inappScreen;
	public GameObject yesRewardedVideo;
	public GameObject noRewardedVideo;

	
	GameObject tempG;


	void OnEnable()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so this branch runs on a fresh install
		// only: it marks car 0 as owned, then sets FirstRun to 3 so it does not run again.
		if(PlayerPrefs.GetInt("FirstRun") != 3)
		{
			PlayerPrefs.SetInt("Car0",3);

			PlayerPrefs.SetInt("FirstRun",3);
		}
		
		// CarID also defaults to 0, which selects the car the first-run branch just unlocked.
		ID = PlayerPrefs.GetInt("CarID");
		SetGunProperties(ID);

				guns[ID].SetActive(true);
				guns[ID].transform.position = spawnPoint.position;
				gunsInfo[ID].SetActive(true);
		TotalScore.text = PlayerPrefs.GetInt("Coins").ToString();
		CarValue.text = Values[ID].ToString();

		// A value of 3 means owned: Lock and Buy are hidden for owned cars and shown for all
		// others.
		if(PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			Lock.SetActive(false);
			Buy.SetActive(false);
		}
		else
		{
			Lock.SetActive(true);
			Buy.SetActive(true);
		}
	}

	void Update()
	{
		// The flag is cleared before the coins are granted, so one reward pays out once even
		// though Update runs every frame.
		if(AdsManager.instance != null && AdsManager.instance.playerSelectionReward)
		{
			AdsManager.instance.playerSelectionReward = false;
			GoogleRewardPlayer();
		}

		
		if(settingOn == true)
		{
			// Steps are scaled by frame time: 3 units per second for position, 30 per second for
			// scale and 30 degrees per second for rotation. At deltaTime 0.02 that is 0.06 units,
			// 0.6 scale and 0.6 degrees per frame, stopping exactly on the target.
			guns[ID].transform.position = Vector3.MoveTowards(guns[ID].transform.position,sidePointWhileSettings.position,Time.deltaTime * 3);

			guns[ID].transform.localScale = Vector3.MoveTowards(guns[ID].transform.localScale , sidePointWhileSettings.localScale,Time.deltaTime * 30);

			guns[ID].transform.rotation = Quaternion.RotateTowards(guns[ID].transform.rotation,sidePointWhileSettings.rotation,Time.deltaTime * 30);


		}
        else if(settingOn == false)
		{
			guns[ID].transform.position = Vector3.MoveTowards(guns[ID].transform.position,spawnPoint.position,Time.deltaTime * 3);	

			guns[ID].transform.localScale = Vector3.MoveTowards(guns[ID].transform.localScale , spawnPoint.localScale,Time.deltaTime * 30);		

			guns[ID].transform.rotation = Quaternion.RotateTowards(guns[ID].transform.rotation,spawnPoint.rotation,Time.deltaTime * 30);

		}





	}
	//this function is used  for the next button on the gun panel 
	public void NextCar()
	{
		buttonAudioSource.Play();

			guns[ID].SetActive(false);
			gunsInfo[ID].SetActive(false);
		// Clamps instead of wrapping: on the last car, Next hides and then reshows the same car.
		if(ID < guns.Length-1)
		{
			ID = ID +1;
		}


				guns[ID].SetActive(true);
				guns[ID].transform.position = spawnPoint.position;
				gunsInfo[ID].SetActive(true);

		SetGunProperties(ID);

		// Persisting the index lets OnEnable and SelectCar pick up this car later.
		PlayerPrefs.SetInt("CarID",ID);


		if(PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			Lock.SetActive(false);
			Buy.SetActive(false);
		}
		else
		{
			Lock.SetActive(true);
			Buy.SetActive(true);
		}
		CarValue.text = Values[ID].ToString();
	}

	public void UnLockAllCharacters()
	{
		// Marks every car as owned but refreshes the lock, buy and price UI only for the car on
		// show.
		for(int i = 0;i<guns.Length;i++)
		{
			PlayerPrefs.SetInt("Car"+i.ToString(),3);
		}
		if(PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			Lock.SetActive(false);
			Buy.SetActive(false);
		}
		else
		{
			Lock.SetActive(true);
			Buy.SetActive(true);
		}
		CarValue.text = Values[ID].ToString();
	}

	public void PrevCar()
	{
		buttonAudioSource.Play();

			guns[ID].SetActive(false);
			gunsInfo[ID].SetActive(false);
		// Clamps at 0, so Prev on the first car reshows it.
		if(ID > 0)
		{
			ID = ID -1;
		}


				guns[ID].SetActive(true);
				gunsInfo[ID].SetActive(true);
				guns[ID].transform.position = spawnPoint.position;

				

		SetGunProperties(ID);
		PlayerPrefs.SetInt("CarID",ID);

		if(PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			Lock.SetActive(false);
			Buy.SetActive(false);
		}
		else
		{
			Lock.SetActive(true);
			Buy.SetActive(true);
		}
		CarValue.text = Values[ID].ToString();
	}

	/// <summary>
	/// gunID comes straight from the caller and must be a valid index into guns, gunsInfo and
	/// Values.
	/// </summary>
	public void GetGunIndex(int gunID)
	{
		buttonAudioSource.Play();

			guns[ID].SetActive(false);
			gunsInfo[ID].SetActive(false);
		ID = gunID;


				guns[ID].SetActive(true);
				guns[ID].transform.position = spawnPoint.position;
				gunsInfo[ID].SetActive(true);
		SetGunProperties(ID);
		PlayerPrefs.SetInt("CarID",ID);

		if(PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			Lock.SetActive(false);
			Buy.SetActive(false);
		}
		else
		{
			Lock.SetActive(true);
			Buy.SetActive(true);
		}
		CarValue.text = Values[ID].ToString();
	}

	/// <summary>
	/// Fixed stat bar fills for indices 0 to 4; any other index leaves the bars as the previous car
	/// set them.
	/// </summary>
	public void SetGunProperties(int gunID)
	{
		if(gunID == 0)
		{
			damageImg.fillAmount = 0.35f;
			accuracyImg.fillAmount = 0.4f;
			stabilityImg.fillAmount = 0.4f;
		}
		else if(gunID == 1)
		{
			damageImg.fillAmount = 0.45f;
			accuracyImg.fillAmount = 0.5f;
			stabilityImg.fillAmount = 0.46f;
		}
		else if(gunID == 2)
		{
			damageImg.fillAmount = 0.52f;
			accuracyImg.fillAmount = 0.55f;
			stabilityImg.fillAmount = 0.54f;
		}
		else if(gunID == 3)
		{
			damageImg.fillAmount = 0.8f;
			accuracyImg.fillAmount = 0.8f;
			stabilityImg.fillAmount = 0.8f;
		}

		else if(gunID == 4)
		{
			damageImg.fillAmount = 0.9f;
			accuracyImg.fillAmount = 0.8f;
			stabilityImg.fillAmount = 1f;
		}

	}


	/// <summary>
	/// Only sets the flag; Update does the movement over the following frames.
	/// </summary>
	public void CharacterWhileSetting(bool value)
	{
		settingOn = value;
	}

	public void SelectCar()
	{
		buttonAudioSource.Play();

		// Every model is hidden before either branch, so the shop branch leaves none visible until
		// ResumeSelectedCharacters shows the current one again.
		HideAllCharacters();


		if(PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			PlayerPrefs.SetInt("CarID",ID);
			
			Loading.SetActive(true);
			// A NightMode value of 3 picks the night scene name; any other value, including a
			// missing key, picks the day scene.
			if(PlayerPrefs.GetInt("NightMode") == 3)
			{
				StartCoroutine(LoadTheLevel(LevelNameNight));
			}
			else
			{
				StartCoroutine(LoadTheLevel(LevelNameDay));
			}
			
			}
		
		else
		{
			
			
			Shop.SetActive(true);
			Handheld.Vibrate();
		}


	}

	public void BuyCar()
	{
		buttonAudioSource.Play();
		// A price equal to the balance is allowed. With Values[ID] 500 and Coins 700, the car is
		// marked owned and Coins becomes 200.
		if(Values[ID] <= PlayerPrefs.GetInt("Coins"))
		{
			PlayerPrefs.SetInt("Car" + ID.ToString(),3);
			PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - Values[ID]);
			Lock.SetActive(false);
			Buy.SetActive(false);
			TotalScore.text = PlayerPrefs.GetInt("Coins").ToString();

		}
		else
		{
			
			Shop.SetActive(true);
			Handheld.Vibrate();
		}
	}

	public void HideAllCharacters()
	{		
		for(int i =0;i<guns.Length;i++)
		{
					guns[i].SetActive(false);
		}
	}

	/// <summary>
	/// Reshows the current car after HideAllCharacters. It does not hide any other model first.
	/// </summary>
	public void ResumeSelectedCharacters()
	{
		buttonAudioSource.Play();
		
				guns[ID].SetActive(true);
				gunsInfo[ID].SetActive(true);
				guns[ID].transform.position = spawnPoint.position;

				

		SetGunProperties(ID);
		PlayerPrefs.SetInt("CarID",ID);

		if(PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			Lock.SetActive(false);
			Buy.SetActive(false);
		}
		else
		{
			Lock.SetActive(true);
			Buy.SetActive(true);
		}
		CarValue.text = Values[ID].ToString();
	}

	public void GetFreeCoins()
	{
		buttonAudioSource.Play();
		// Tries Unity Ads first, then the AdMob rewarded video with argument 4, and otherwise goes
		// straight to the no-reward screen.
		if(Advertisement.IsReady())
		{
			AdsManager.instance.ShowUnityRewardedVideoForCharacterSelectCoins();
		}
		else if(AdsManager.instance.rewardBasedVideo.IsLoaded())
		{
			AdsManager.instance.ShowAdmobRewardBasedVideo(4);
		}
		else
		{
			NoCharacterSelectionReward();
		}
	}
    /// <summary>
    /// Reached only from Update when AdsManager raises playerSelectionReward. It grants 100 coins
    /// and shows the same success screen as YesCharacterSelectionReward.
    /// </summary>
    void GoogleRewardPlayer()
    {
            PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") + 100);
			Shop.SetActive(false);
			inappScreen.SetActive(true);
			yesRewardedVideo.SetActive(true);
            TotalScore.text = PlayerPrefs.GetInt("Coins").ToString();
    }
    public void YesCharacterSelectionReward()
    {
        PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") + 100);
			Shop.SetActive(false);
			inappScreen.SetActive(true);
			yesRewardedVideo.SetActive(true);
            TotalScore.text = PlayerPrefs.GetInt("Coins").ToString();
    }
    public void NoCharacterSelectionReward()
    {
        Shop.SetActive(false);
		inappScreen.SetActive(true);
		noRewardedVideo.SetActive(true);      
    }

	/// <summary>
	/// Shows progress as a percentage each frame, so 0.45 reads "45%". When progress equals exactly
	/// 0.9, it shows 100% and sets allowSceneActivation so the scene can finish loading.
	/// </summary>
	IEnumerator LoadTheLevel(int sceneIndex)
	{
		ao = SceneManager.LoadSceneAsync(sceneIndex);
		while(ao.isDone == false)
		{
			loadingRadial.fillAmount = ao.progress;
			loadingText.text = (int)(ao.progress*100)+"%";

			if(ao.progress == 0.9f)
			{
				loadingRadial.fillAmount = 1;
				loadingText.text = 100 +"%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
		
	}


	/// <summary>
	/// String overload used by SelectCar. Unlike the index overload, it updates only the text and
	/// not the radial fill.
	/// </summary>
	IEnumerator LoadTheLevel(string sceneName)
	{

		ao = SceneManager.LoadSceneAsync(sceneName);
		while(!ao.isDone)
		{
			loadingText.text = (int)(ao.progress*100)+"%";
			if(ao.progress == 0.9f)
			{
				loadingText.text = 100 +"%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
		
	}

	/// <summary>
	/// Static, so the ad rotation position is shared by all instances and kept across scene loads
	/// while the app runs.
	/// </summary>
	public static int adsCounter = 0;
	public void AdsOnBackButton()
	{
		// The first back press ever only records the counter and shows no ad.
		if(PlayerPrefs.GetInt("backBtnAdCounter") == 0)
		{
			PlayerPrefs.SetInt("backBtnAdCounter",3);
		}
		else if(PlayerPrefs.GetInt("ShowAds") == 3)
        {

        }
		else
		{
			// Rotates through three presses. The first tries Unity Ads with AdMob as fallback, and
			// the second uses AdMob. The third uses Chartboost if an interstitial is cached, or
			// else uses AdMob and caches Chartboost for the next cycle.
			if(adsCounter == 0)
			{					
				if(Advertisement.IsReady())
				{
					AdsManager.instance.ShowUnityAd ();	
				}
				else
				{
					AdsManager.instance.ShowAdmobInterstitial();
				}
				adsCounter = 1;
			}
			else if(adsCounter == 1)
			{
				AdsManager.instance.ShowAdmobInterstitial();
				adsCounter = 2;
			}
			else if(adsCounter == 2)
			{
				if(Chartboost.hasInterstitial(CBLocation.Default))
				{
					AdsManager.instance.ShowChartboostInterstitial();	
				}
				else
				{
					AdsManager.instance.ShowAdmobInterstitial();
					Chartboost.cacheInterstitial(CBLocation.Default);
				}
				adsCounter = 0;
			}
		}
		
	}
}
