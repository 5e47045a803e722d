using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Advertisements;
using ChartboostSDK;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using GoogleMobileAds.Api;

/// <summary>
/// Drives one level's flow: objective panel, countdown, win, fail and pause screens, coin rewards
/// and interstitial or rewarded ads.
/// </summary>
public class GameStateManager : MonoBehaviour
{

    /// <summary>
    /// Overwritten in Awake by each newly loaded scene's copy, so it always points at the latest
    /// instance.
    /// </summary>
    public static GameStateManager instance = null;

    [Header("Common Objects")]
    [Space(2)]
    public GameObject retrybtn;
    public GameObject congrates;
    public AudioSource buttonAudioSource;
    public AudioSource bgMusicAudioSource;
    
    float startTimeForStars = 0f;




    /// <summary>
    /// Static, so it survives scene reloads; the rate screen shows when 4 % counter == 1, which
    /// first happens at counter 3, and every third completion after the counter is reset.
    /// </summary>
    public static int rateScreenCounter = 1;




    [Header("Objective")]
    [Space(2)]
    public GameObject gameObjectiveScreen;
    public GameObject gameObjectivePanelWithoutCutScene;
    public GameObject gameObjectivePanelWithCutScene;
    public TextTyper objectiveTextTyper;
    public TextTyper objectiveTextTyperwithOutCutScene;
    public GameObject objectiveButtonSBG;




    [Header("General Game Play")]
    [Space(2)]
    public GameObject pauseButton;
    public GameObject rewardVideoBtn;
    bool useTimeLimit;
    public GameObject timeBar;
    public Text timeText;
    public float minutes;
    public float seconds = 59f;
    AudioSource source;
    public AudioClip winEffect;
    public AudioClip loseEffect;
    public AudioClip alarm;
    bool alarmCheck;
	public GameObject fadeImg;



    [Header("Pause Menu")]
    [Space(2)]
    public GameObject gamePauseScreen;
    public Toggle ambientSound;
    public Toggle ambientMusic;





    [Header("Level Completed")]
    [Space(2)]
    public GameObject levelCompletedScreen;
    public GameObject gameRateScreen;
    public int levelCash;
    public Text currentEarnedCash;
    



    [Header("Level Failed")]
    [Space(2)]
    public GameObject levelFailScreen;
    public Text timesUpText;
    





    [Header("In App Menus")]
    [Space(2)]
    public GameObject inappScreen;
    public GameObject unlockAll;
    public GameObject yesUnlockedAll;
    public GameObject skipLevel;
    public GameObject yesSkipLevel;
    public GameObject removeAds;
    public GameObject yesRemoveAds;
    public GameObject doubleReward;
    public GameObject yesDoubleReward;
    public GameObject inappFailed;
    public GameObject yesGameplayAd;
    public GameObject noGameplayAd;
    /// <summary>
    /// Static round-robin index 0..2 across scenes; it picks which ad network DisplayAds tries
    /// next.
    /// </summary>
    public static int adsCounter;
    public GameObject loadingAd;






    [Header("Local Gameplay")]
    [Space(2)]
    bool localGameVariables;






   
    [Header("Loading")]
    [Space(2)]
    AsyncOperation ao;
    public GameObject loading;
    public Image loadingRadial;
    public Text loadingText;
    public string mainMenuSceneName = "CanvasScene";
    public string levelSceneName = "Level Selection";

    private void Awake()
    {

        instance = this;
    }

    //Code used for initial settings in the game during loading.
    private void Start()
    {
        source = GetComponent<AudioSource>();
        timeBar.SetActive(false);
        objectiveButtonSBG.SetActive(true);
        rewardVideoBtn.SetActive(false);
        pauseButton.SetActive(true);
        CheckSoundToggles();
        CheckTimeInitially();
    }

    /// <summary>
    /// Copies the level's time and cash, then starts typing the objective; the play button appears
    /// after 3 seconds only when the cut scene may be skipped.
    /// </summary>
    public void SetLevelObjectiveForCutScene(int getLevelCash, bool getUseTime, float getSeconds, float getMinutes, string getLevelObj,bool canSkipCutScene)
    {
        gameObjectiveScreen.SetActive(true);
        gameObjectivePanelWithCutScene.SetActive(true);
        useTimeLimit = getUseTime;
        levelCash = getLevelCash;
        seconds = getSeconds;
        minutes = getMinutes;
        objectiveButtonSBG.SetActive(false);
        if (canSkipCutScene)
        {
            Invoke("ObjShowButtonsBG", 3);
        }
        objectiveTextTyper.StartTexting(getLevelObj);
        // Undoes any near-zero time scale carried over from a pause or win screen.
        Time.timeScale = 1;

    }

	public void ShowPlayButtonDuringObj()
    {
        Invoke("ObjShowButtonsBG", 3);
    }

    /// <summary>
    /// Same as the cut-scene variant, but the play button background is shown at once.
    /// </summary>
    public void SetLevelObjective(int getLevelCash, bool getUseTime, float getSeconds, float getMinutes, string getLevelObj)
    {
        useTimeLimit = getUseTime;
        levelCash = getLevelCash;
        seconds = getSeconds;
        minutes = getMinutes;
        gameObjectiveScreen.SetActive(true);
        gameObjectivePanelWithoutCutScene.SetActive(true);
        objectiveButtonSBG.SetActive(true);
        objectiveTextTyperwithOutCutScene.StartTexting(getLevelObj);
        Time.timeScale = 1;

    }



    void ObjShowButtonsBG()
    {
        objectiveButtonSBG.SetActive(true);
    }

    public void CutSceneCompleted()
    {
        gameObjectiveScreen.SetActive(true);
        objectiveButtonSBG.SetActive(true);
    }


    /// <summary>
    /// The countdown runs only while useTimeLimit is set; win, fail and each objective setup change
    /// it.
    /// </summary>
    private void Update()
    {
        if (useTimeLimit)
        {
            TimeDown();
        }

        // Reward flags set by AdsManager are cleared before the reward is paid, so each flag pays
        // out once.
        if (AdsManager.instance != null)
        {
            if (AdsManager.instance.gameplayNativeReward)
            {
                AdsManager.instance.gameplayNativeReward = false;
                GoogleReawardPlayerNative();
            }
            if (AdsManager.instance.skipLevelReward)
            {
                AdsManager.instance.skipLevelReward = false;
                GoogleRewardSkipLevel();
            }
            if (AdsManager.instance.doubleReward)
            {
                AdsManager.instance.doubleReward = false;
                GoogleRewardDouble();
            }
        }

        // Delete wipes all saved progress and KeypadEnter forces a win; both only in the editor.
        #if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            LevelCompleted();
        }
        #endif

    }





    /// <summary>
    /// Pays levelCash, unlocks the next level when the current one is the newest, and nearly
    /// freezes time.
    /// </summary>
    public void LevelCompleted()
    {
        useTimeLimit = false;



        // rate Game
        if ((PlayerPrefs.GetInt("RateGame") < 1) && ((4 % rateScreenCounter)) == 1)
        {
            gameRateScreen.SetActive(true);
            rateScreenCounter = 0;
        }
        rateScreenCounter++;

        
        // Bumps LevelNum1 only when beating the newest unlocked level; replaying older levels
        // never changes it. Example: CarLevelID 2 with LevelNum1 3 gives 4.
        if (PlayerPrefs.GetInt("CarLevelID") + 1 == PlayerPrefs.GetInt("LevelNum1"))
        {
            PlayerPrefs.SetInt("LevelNum1", PlayerPrefs.GetInt("LevelNum1") + 1);
        }


        Debug.Log(PlayerPrefs.GetInt("CarLevelID"));
        // Level index 9 counts as the last level, so retry is hidden and the congratulation object
        // is shown.
        if (PlayerPrefs.GetInt("CarLevelID") == 9)
        {
            congrates.SetActive(true);
            retrybtn.SetActive(false);
        }
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + levelCash);
        currentEarnedCash.text = "Cash earned : " + levelCash;
        levelCompletedScreen.SetActive(true);
        // Tiny rather than zero, so time keeps a nonzero scale while gameplay looks frozen.
        Time.timeScale = 0.000001f;
    }



    /// <summary>
    /// Adds twice levelCash on top of the base amount LevelCompleted already paid, so the player
    /// ends with three times levelCash in total.
    /// </summary>
    public void DoubleTheReward()
    {
        inappScreen.SetActive(true);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(true);
        int doubledCash = levelCash * 2;
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + doubledCash);
        currentEarnedCash.text = "Cash earned : " + doubledCash;
    }

    void GoogleRewardDouble()
    {
        inappScreen.SetActive(true);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(true);
        int doubledCash = levelCash * 2;
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + doubledCash);
        currentEarnedCash.text = "Cash earned : " + doubledCash;
    }

    /// <summary>
    /// Clears every overlay before LevelCompleted so its screen is the only one shown.
    /// </summary>
    public void SkipTheLevel()
    {
        gameObjectiveScreen.SetActive(false);
        levelFailScreen.SetActive(false);
        gamePauseScreen.SetActive(false);
        InappFailedButton();
        LevelCompleted();
    }

    void GoogleRewardSkipLevel()
    {
        gameObjectiveScreen.SetActive(false);
        levelFailScreen.SetActive(false);
        gamePauseScreen.SetActive(false);
        InappFailedButton();
        LevelCompleted();
    }


    /// <summary>
    /// Restores normal time so the fail screen and its buttons run after a near-frozen state.
    /// </summary>
    public void LevelFailed()
    {
        Time.timeScale = 1;
        useTimeLimit = false;
        levelFailScreen.SetActive(true);
        timesUpText.text = string.Empty;
    }

    public void TimeFailed()
    {
        Time.timeScale = 1;
        useTimeLimit = false;
        levelFailScreen.SetActive(true);
        timesUpText.text = "Time Over.";
        timeText.text = "00:00";

    }








    /// <summary>
    /// Tries an interstitial before pausing; the tiny time scale keeps the game almost still.
    /// </summary>
    public void PauseGame()
    {
        DisplayAds();
        gamePauseScreen.SetActive(true);
        Time.timeScale = 0.00001f;
    }

	public void OnFadeImage() 
    {
		fadeImg.SetActive(true);
	}

    /// <summary>
    /// Play button: the car is spawned only here, so the level has no player until it is pressed.
    /// </summary>
    public void OkButton()
    {
       
        Time.timeScale = 1;
        if (useTimeLimit)
        {
            timeBar.SetActive(true);
        }
        else
        {
            timeBar.SetActive(false);
        }
        FindObjectOfType<LevelManager>().SpawnPlayer();
        rewardVideoBtn.SetActive(true);
        pauseButton.SetActive(true);
        FindObjectOfType<LevelManager>().CutSceneCompleted();
        gameObjectiveScreen.SetActive(false);
    }

    /// <summary>
    /// Like OkButton but spawns no player.
    /// </summary>
    public void SkipCutScene()
    {
        Time.timeScale = 1;
        if (useTimeLimit)
        {
            timeBar.SetActive(true);
        }
        else
        {
            timeBar.SetActive(false);
        }
        rewardVideoBtn.SetActive(true);
        pauseButton.SetActive(true);
        FindObjectOfType<LevelManager>().CutSceneCompleted();
        gameObjectiveScreen.SetActive(false);
    }


    public void ResumeGame()
    {
        Time.timeScale = 1f;
        gamePauseScreen.SetActive(false);
    }




    /// <summary>
    /// The 2 second wait gives the loading screen and any interstitial time to show before the
    /// scene reloads.
    /// </summary>
    public void RetryButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(RetryMethod());
    }

    IEnumerator RetryMethod()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }





    public void MainMenuButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(MainMenuMethod());
    }

    IEnumerator MainMenuMethod()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(mainMenuSceneName);
    }





    public void LevelsButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(LevelsMethod());
    }

    IEnumerator LevelsMethod()
    {
        yield return new WaitForSeconds(2);
        Debug.Log(levelSceneName);
        SceneManager.LoadScene(levelSceneName);
    }




    /// <summary>
    /// Moves to the next level index before reloading the gameplay scene, which reads CarLevelID on
    /// load.
    /// </summary>
    public void NextButton()
    {
        DisplayAds();
        PlayerPrefs.SetInt("CarLevelID", PlayerPrefs.GetInt("CarLevelID") + 1);
        loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(NextMethod());
    }

    IEnumerator NextMethod()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Game 1");
    }




    public void YesRate()
    {
        PlayerPrefs.SetInt("RateGame", 3);
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
    }





    public void SetTrue(GameObject target)
    {
        target.SetActive(true);
    }

    public void SetFalse(GameObject target)
    {
        target.SetActive(false);
    }

    public void ToggleObject(GameObject target)
    {
        if (target.activeSelf)
        {
            target.SetActive(false);
        }
        else
        {
            target.SetActive(true);
        }
    }



    /// <summary>
    /// Settings store 3 for on and 0 for off; CheckSoundToggles reads only the value 3 as on.
    /// </summary>
    public void Set_AmbientSound()
{
    if (ambientSound.isOn)
    {
        PlayerPrefs.SetInt("AmbientSound", 3);
    }
    else
    {
        PlayerPrefs.SetInt("AmbientSound", 0);
    }
    buttonAudioSource.gameObject.SetActive(ambientSound.isOn);
}

public void Set_AmbientMusic()
{
    if (ambientMusic.isOn)
    {
        PlayerPrefs.SetInt("AmbientMusic", 3);
    }
    else
    {
        PlayerPrefs.SetInt("AmbientMusic", 0);
    }
    bgMusicAudioSource.gameObject.SetActive(ambientMusic.isOn);
}

/// <summary>
/// A missing key reads as 0, so both toggles start off on a fresh install.
/// </summary>
private void CheckSoundToggles()
{
    if (PlayerPrefs.GetInt("AmbientSound") == 3)
    {
        ambientSound.isOn = true;
    }
    else
    {
        ambientSound.isOn = false;
    }
    if (PlayerPrefs.GetInt("AmbientMusic") == 3)
    {
        ambientMusic.isOn = true;
    }
    else
    {
        ambientMusic.isOn = false;
    }
}










/// <summary>
/// Rotates through three ad slots, falling back to AdMob when the preferred network has nothing
/// ready; ShowAds 3 turns all of them off.
/// </summary>
void DisplayAds()
{
    if (PlayerPrefs.GetInt("ShowAds") != 3)
    {
        if (adsCounter == 0)
        {
            if (Advertisement.IsReady())
            {
                AdsManager.instance.ShowUnityAd();
            }
            else
            {
                AdsManager.instance.ShowAdmobInterstitial();
            }
            adsCounter = 1;
        }
        else if (adsCounter == 1)
        {
            AdsManager.instance.ShowAdmobInterstitial();
            adsCounter = 2;
        }
        else if (adsCounter == 2)
        {
            if (Chartboost.hasInterstitial(CBLocation.Default))
            {
                AdsManager.instance.ShowChartboostInterstitial();
            }
            else
            {
                AdsManager.instance.ShowAdmobInterstitial();
            }
            adsCounter = 0;
        }
    }
}

/// <summary>
/// Unity Ads comes first, then AdMob with reward code 1; if neither is ready, the failure panel
/// opens.
/// </summary>
public void PlayRewardVideos()
{
    buttonAudioSource.Play();
    if (Advertisement.IsReady())
    {
        AdsManager.instance.ShowUnityRewardedVideoForGameplayCoins();
    }
    else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
    {
        AdsManager.instance.ShowAdmobRewardBasedVideo(1);
    }
    else
    {
        RewardedVideoFailed();
    }
}

public void GetRewardedForGameplayCoins()
{
    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
    inappScreen.SetActive(true);
    yesGameplayAd.SetActive(true);
}

void GoogleReawardPlayerNative()
{
    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
    inappScreen.SetActive(true);
    yesGameplayAd.SetActive(true);
}

/// <summary>
/// AdMob reward code 2 marks a skip-level reward.
/// </summary>
public void SkipLevelWatchVideo()
{
    if (Advertisement.IsReady())
    {
        AdsManager.instance.ShowUnityRewardedVideoForSkipLevel();
    }
    else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
    {
        AdsManager.instance.ShowAdmobRewardBasedVideo(2);
    }
    else
    {
        RewardedVideoFailed();
    }
}

/// <summary>
/// AdMob reward code 3 marks a double-cash reward.
/// </summary>
public void DoubleRewardVideo()
{
    if (Advertisement.IsReady())
    {
        AdsManager.instance.ShowUnityRewardedVideoForDoubleReward();
    }
    else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
    {
        AdsManager.instance.ShowAdmobRewardBasedVideo(3);
    }
    else
    {
        RewardedVideoFailed();
    }
}

public void InappFailed()
{
    unlockAll.SetActive(false);
    yesUnlockedAll.SetActive(false);
    skipLevel.SetActive(false);
    yesSkipLevel.SetActive(false);
    removeAds.SetActive(false);
    yesRemoveAds.SetActive(false);
    doubleReward.SetActive(false);
    yesDoubleReward.SetActive(false);
    inappFailed.SetActive(true);
}

public void YesNoAdsPurchased()
{
    unlockAll.SetActive(false);
    yesUnlockedAll.SetActive(false);
    skipLevel.SetActive(false);
    yesSkipLevel.SetActive(false);
    removeAds.SetActive(false);
    yesRemoveAds.SetActive(true);
    doubleReward.SetActive(false);
    yesDoubleReward.SetActive(false);
    inappFailed.SetActive(false);
}

public void YesUnlockAllPurchased()
{
    unlockAll.SetActive(false);
    yesUnlockedAll.SetActive(true);
    skipLevel.SetActive(false);
    yesSkipLevel.SetActive(false);
    removeAds.SetActive(false);
    yesRemoveAds.SetActive(false);
    doubleReward.SetActive(false);
    yesDoubleReward.SetActive(false);
    inappFailed.SetActive(false);
}

public void InappFailedButton()
{
    inappScreen.SetActive(false);
    unlockAll.SetActive(false);
    yesUnlockedAll.SetActive(false);
    skipLevel.SetActive(false);
    yesSkipLevel.SetActive(false);
    removeAds.SetActive(false);
    yesRemoveAds.SetActive(false);
    doubleReward.SetActive(false);
    yesDoubleReward.SetActive(false);
    inappFailed.SetActive(false);
    noGameplayAd.SetActive(false);
    yesGameplayAd.SetActive(false);
}

public void GameplayAdFailed()
{
    inappScreen.SetActive(false);
    yesGameplayAd.SetActive(false);
    noGameplayAd.SetActive(false);
    Time.timeScale = 1;
}

public void RewardedVideoFailed()
{
    inappScreen.SetActive(true);
    unlockAll.SetActive(false);
    yesUnlockedAll.SetActive(false);
    skipLevel.SetActive(false);
    yesSkipLevel.SetActive(false);
    removeAds.SetActive(false);
    yesRemoveAds.SetActive(false);
    doubleReward.SetActive(false);
    yesDoubleReward.SetActive(false);
    inappFailed.SetActive(false);
    noGameplayAd.SetActive(true);
}



/// <summary>
/// Counts seconds down by frame time and wraps 0 seconds to 59 while a minute remains. Example:
/// 1:00 becomes 0:59.
/// </summary>
public void TimeDown()
{
    if (seconds <= 0)
    {
        // When minutes is 0 this 59 is overwritten below, so the clock stops at 0:00.
        seconds = 59;
        if (minutes >= 1)
        {
            minutes--;
        }
        else
        {
            minutes = 0;
            seconds = 0;
            timeText.text = minutes.ToString("f0") + ":0" + seconds.ToString("f0");
        }
    }
    else
    {
        seconds -= Time.deltaTime;
        string tempMinutes;
        string tempSeconds;
        if (minutes < 10)
        {
            tempMinutes = "0" + minutes.ToString();
        }
        else
        {
            tempMinutes = minutes.ToString();
        }
        if (seconds < 10)
        {
            tempSeconds = "0" + Mathf.FloorToInt(seconds).ToString();
        }
        else
        {
            tempSeconds = Mathf.FloorToInt(seconds).ToString();
        }
        timeText.text = tempMinutes + ":" + tempSeconds;
    }
    // The alarm plays once in the last 10 seconds of the final minute; alarmCheck stays set for
    // the rest of the scene.
    if (minutes <= 0 && seconds <= 10)
    {
        if (!alarmCheck)
        {
            alarmCheck = true;
            source.PlayOneShot(alarm);
        }
    }
    // Sets useTimeLimit false through TimeFailed, so the lose sound and fail screen fire only
    // once.
    if (minutes <= 0 && seconds <= 0)
    {
        source.PlayOneShot(loseEffect);
        TimeFailed();
    }
}

/// <summary>
/// Total start time in whole seconds. Example: 2 minutes 30.4 seconds gives 150.4, rounded to 150.
/// </summary>
void CheckTimeInitially()
{
    startTimeForStars = 0;
    if (minutes > 0)
    {
        startTimeForStars += minutes * 60;
    }
    if (seconds > 0)
    {
        startTimeForStars += seconds;
    }
    startTimeForStars = Mathf.Round(startTimeForStars);
}

IEnumerator LoadTheLevel(int sceneIndex)
{
    ao = SceneManager.LoadSceneAsync(sceneIndex);
    while (!ao.isDone)
    {
        loadingRadial.fillAmount = ao.progress;
        loadingText.text = (int)(ao.progress * 100) + "%";
        // Unity's load progress stops at 0.9 until activation is allowed, so 0.9 is shown as 100%.
        if (ao.progress == 0.9f)
        {
            loadingRadial.fillAmount = 1;
            loadingText.text = 100 + "%";
            ao.allowSceneActivation = true;
        }
        yield return null;
    }
}

IEnumerator LoadTheLevel(string sceneName)
{
    ao = SceneManager.LoadSceneAsync(sceneName);
    {
        while (!ao.isDone)
        {
            loadingText.text = (int)(ao.progress * 100) + "%";
            if (ao.progress == 0.9f)
            {
                loadingText.text = 100 + "%";
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
}
