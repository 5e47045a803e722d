using UnityEngine;
using System;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance = null;

    private static string outputMessage = string.Empty;


    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    #region Admob

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private NativeExpressAdView nativeExpressAdView;
    public RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime = 0.0f;

    [Header("Admob")]
    [Space(2)]
    public string androidAppId;
    public string iOSAppId;
    public string androidBanner;
    public string androidInterstitial;
    public string androidRewardVideo;
    public string iOSBanner;
    public string iOSInterstitial;
    public string iOSRewardVideo;
    private int admobRewardPurpose;

    #endregion

    #region Uniy

    [Header("Unity")]
    [Space(2)]
    public string androidID;
    public string iOSID;
    public bool testMode = false;


    #endregion

    #region Chartboost

    [Header("Chartboost")]
    [Space(2)]
    private int chartboostRewardPupose;

    #endregion

    [Header("Admob")]
    [Space(2)]
    public bool mainMenuReward = false;
    public bool levelSelectionReward = false;
    public bool playerSelectionReward = false;
    public bool gameplayNativeReward = false;
    public bool doubleReward = false;
    public bool skipLevelReward = false;

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        #if UNITY_IPHONE
        Advertisement.Initialize(iOSID, testMode);
        #else
        Advertisement.Initialize(androidID, testMode);
        #endif
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
    }

    void OnDisable()
    {
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }
   
    public void Start()
    {

            #if UNITY_ANDROID
                        string appId = androidAppId;
            #elif UNITY_IPHONE
                        string appId = iOSAppId;
            #else
                        string appId = "unexpected_platform";
            #endif

            // Initialize the Google Mobile Ads SDK.
            MobileAds.Initialize(appId);

            this.rewardBasedVideo = RewardBasedVideoAd.Instance;
            this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

            RequestBanner();
            RewardToFalse();
            RequestInterstitial();
            RequestRewardBasedVideo();
            Chartboost.setAutoCacheAds(true);
    }

    void RewardToFalse()
    {
        mainMenuReward = false;
        levelSelectionReward = false;
        playerSelectionReward = false;
        gameplayNativeReward = false;
        doubleReward = false;
        skipLevelReward = false;
    }

    public void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    public void RequestBanner()
    {
        #if UNITY_EDITOR
                string adUnitId = "unused";
        #elif UNITY_ANDROID
                string adUnitId = androidBanner;
        #elif UNITY_IPHONE
                string adUnitId = iOSBanner;
        #else
                string adUnitId = "unexpected_platform";
        #endif
            if (bannerView != null)
            {
                bannerView.Destroy();
            }

            // Create a 320x50 banner at top of the screen.
            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

            // Register for ad events.
            bannerView.OnAdLoaded += this.HandleAdLoaded;
            bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
            bannerView.OnAdOpening += this.HandleAdOpened;
            bannerView.OnAdClosed += this.HandleAdClosed;
            bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

            // Load a banner ad.
            bannerView.LoadAd(CreateAdRequest());     
    }

    private void RequestInterstitial()
    {
        #if UNITY_EDITOR
            string adUnitId = "unused";
        #elif UNITY_ANDROID
            string adUnitId = androidInterstitial;
        #elif UNITY_IPHONE
            string adUnitId = iOSInterstitial;
        #else
            string adUnitId = "unexpected_platform";
        #endif

            // Clean up interstitial before using it
            if (interstitial != null)
            {
                interstitial.Destroy();
            }

            interstitial = new InterstitialAd(adUnitId);

            // Register for ad events.
            interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening += this.HandleInterstitialOpened;
            interstitial.OnAdClosed += this.HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

            // Load an interstitial ad.
            interstitial.LoadAd(CreateAdRequest());
    }

    private void RequestNativeExpressAdView()
    {
        // These ad units are configured to always serve test ads.
        #if UNITY_EDITOR
            string adUnitId = "unused";
        #else
            string adUnitId = "ca-app-pub-3940256099942544/1072772517";
        #endif

            // Clean up nativeExpressAdView before using it
            if (nativeExpressAdView != null)
            {
                nativeExpressAdView.Destroy();
            }

            // Create a native express ad at the top of the screen.
            nativeExpressAdView = new NativeExpressAdView(adUnitId, new AdSize(320, 150), AdPosition.Top);

            // Register for ad events.
            nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
            nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpresseAdFailedToLoad;
            nativeExpressAdView.OnAdOpening += this.HandleNativeExpressAdOpened;
            nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
            nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;

            // Load a native express ad.
            nativeExpressAdView.LoadAd(CreateAdRequest());
    }

    private void RequestRewardBasedVideo()
    {
    #if UNITY_EDITOR
        string adUnitId = "unused";
    #elif UNITY_ANDROID
        string adUnitId = androidRewardVideo;
    #elif UNITY_IPHONE
        string adUnitId = iOSRewardVideo;
    #else
        string adUnitId = "unexpected_platform";
    #endif

        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }

    public void ShowAdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();

        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet");
            RequestInterstitial();
        }
    }

    public void ShowAdmobBanner()
    {
        bannerView.Show();
    }

    public void HideAdmobBanner()
    {
        bannerView.Hide();
    }

    public void ShowAdmobRewardBasedVideo(int purpose)
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            admobRewardPurpose = purpose;
            this.rewardBasedVideo.Show();

        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet");
        }

        //After reward based video showed it can again request for new video  
        RequestRewardBasedVideo();
    }

    #region Chartboost

    public void ShowChartboostInterstitial()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void ShowChartboostRewardedVideo(int purpose)
    {
        chartboostRewardPupose = purpose;
        Chartboost.showRewardedVideo(CBLocation.Default);
    }

    #endregion

    #region Unity Ads

    public void ShowUnityAd()
    {
        Advertisement.Show();
    }

    public void ShowUnityRewardedVideoForSkipLevel()
    {
        string zoneId = "rewardedVideo";

        if (zoneId.Equals(string.Empty))
            zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerForSkipLevel;

        if (Advertisement.IsReady(zoneId))
            Advertisement.Show(zoneId, options);
    }

    public void ShowUnityRewardedVideoForDoubleReward()
    {
        string zoneId = "rewardedVideo";

        if (zoneId.Equals(string.Empty))
            zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerForDoubleReward;

        if (Advertisement.IsReady(zoneId))
            Advertisement.Show(zoneId, options);
    }

    public void ShowUnityRewardedVideoForGameplayCoins()
    {
        string zoneId = "rewardedVideo";

        if (zoneId.Equals(string.Empty))
            zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerForGameplayCoins;

        if (Advertisement.IsReady(zoneId))
            Advertisement.Show(zoneId, options);
    }

    public void ShowUnityRewardedVideoForCharacterSelectCoins()
    {
        string zoneId = "rewardedVideo";

        if (zoneId.Equals(string.Empty))
            zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerForCharacterSelectCoins;

        if (Advertisement.IsReady(zoneId))
            Advertisement.Show(zoneId, options);
    }

    public void ShowUnityRewardedVideoForMainMenu()
    {
        string zoneId = "rewardedVideo";

        if (zoneId.Equals(string.Empty))
            zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerForMainMenu;

        if (Advertisement.IsReady(zoneId))
            Advertisement.Show(zoneId, options);
    }

    public void ShowUnityRewardedVideoForLevelSelection()
    {
        string zoneId = "rewardedVideo";

        if (zoneId.Equals(string.Empty))
            zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandlerForLevelSelection;

        if (Advertisement.IsReady(zoneId))
            Advertisement.Show(zoneId, options);
    }

    private void AdCallbackhandlerForSkipLevel(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameStateManager.instance.SkipTheLevel();
                break;
            case ShowResult.Skipped:
                GameStateManager.instance.RewardedVideoFailed();
                break;
            case ShowResult.Failed:
                GameStateManager.instance.RewardedVideoFailed();
                break;
        }
    }

    private void AdCallbackhandlerForDoubleReward(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameStateManager.instance.DoubleTheReward();
                break;
            case ShowResult.Skipped:
                GameStateManager.instance.RewardedVideoFailed();
                break;
            case ShowResult.Failed:
                GameStateManager.instance.RewardedVideoFailed();
                break;
        }
    }

    private void AdCallbackhandlerForGameplayCoins(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameStateManager.instance.GetRewardedForGameplayCoins();
                Debug.Log("Gameplay Coins Handler");
                break;
            case ShowResult.Skipped:
                GameStateManager.instance.RewardedVideoFailed();
                break;
            case ShowResult.Failed:
                GameStateManager.instance.RewardedVideoFailed();
                break;
        }
    }

    private void AdCallbackhandlerForCharacterSelectCoins(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameObject.FindObjectOfType<CarSelect>().YesCharacterSelectionReward();
                Debug.Log("Character Select Handler");
                break;
            case ShowResult.Skipped:
                GameObject.FindObjectOfType<CarSelect>().NoCharacterSelectionReward();
                break;
            case ShowResult.Failed:
                GameObject.FindObjectOfType<CarSelect>().NoCharacterSelectionReward();
                break;
        }
    }

    private void AdCallbackhandlerForMainMenu(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameObject.FindObjectOfType<MainMenu>().YesMainMenuReward();
                Debug.Log("Main Menu Handler");
                break;
            case ShowResult.Skipped:
                GameObject.FindObjectOfType<MainMenu>().NoMainMenuReward();
                break;
            case ShowResult.Failed:
                GameObject.FindObjectOfType<MainMenu>().NoMainMenuReward();
                break;
        }
    }

    private void AdCallbackhandlerForLevelSelection(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameObject.FindObjectOfType<LevelSelect>().YesLevelSelectReward();
                Debug.Log("Main Menu Handler");
                break;
            case ShowResult.Skipped:
                GameObject.FindObjectOfType<LevelSelect>().NoLevelSelectReward();
                break;
            case ShowResult.Failed:
                GameObject.FindObjectOfType<LevelSelect>().NoLevelSelectReward();
                break;
        }
    }

    #endregion

    private void didCompleteRewardedVideo(CBLocation location, int reward)
    { 
        if(chartboostRewardPupose == 1)
        {
            GameStateManager.instance.GetRewardedForGameplayCoins();
        }
        else if (chartboostRewardPupose == 2)
        {
            GameStateManager.instance.SkipTheLevel();
        }
        else if (chartboostRewardPupose == 3)
        {
            GameStateManager.instance.DoubleTheReward();
        }
        else if (chartboostRewardPupose == 4)
        {
            GameObject.FindObjectOfType<CarSelect>().YesCharacterSelectionReward();
        }
        else if (chartboostRewardPupose == 5)
        {
            GameObject.FindObjectOfType<MainMenu>().YesMainMenuReward();
        }
    }

    #region Admob event

    #region Banner callback Handler

    //This is called when an ad is loaded in banner
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    //This is called when an the admob fails to load the ad.  
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    //This is called when the ad is opened
    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    //This is called when the ad is closed.  
    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback Handler

    //This is called when an ad is loaded in interstitial
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    //This is called when an the admob fails to load the ad.  
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    //This is called when the ad is opened
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    //This is called when the ad is closed.  
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
        //after interstitial showed it can again request new one
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region Native callback Handler

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
    }

    #endregion

    #region RewardBased video callback Handler

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        Debug.Log("Closed Or Something else");   
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);

        if(admobRewardPurpose == 1)
        {
            gameplayNativeReward = true;           
        }
        else if(admobRewardPurpose == 2)
        {
            skipLevelReward = true;
        }
        else if (admobRewardPurpose == 3)
        {
            doubleReward = true;
        }
        else if (admobRewardPurpose == 4)
        {
            playerSelectionReward = true;
        }
        else if (admobRewardPurpose == 5)
        {
            mainMenuReward = true;
        }
        else if(admobRewardPurpose == 6)
        {
            levelSelectionReward = true;
        }
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion

    #endregion
}
