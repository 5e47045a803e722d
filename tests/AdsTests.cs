/*
 * Drives the ads manager and the screens that call it through the ad network classes, checking
 * which network shows, how many coins each reward pays and which panel opens. Each test builds its
 * objects with Make, marks a network ready or loaded through that class's setters, presses a game
 * method, then reads show counters, saved Coins and panel states. AdMob rewards are checked only
 * after Run has advanced a few frames, while Unity Ads and Chartboost results are asserted
 * straight after the call.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests : Play
{
    /// <summary>
    /// Running one 0.02 s frame after Make lets the manager's per-frame start-up happen before any
    /// test asks it for an ad.
    /// </summary>
    static AdsManager Ads()
    {
        AdsManager ads = Make<AdsManager>();
        Run(0.02f);
        return ads;
    }

    /// <summary>
    /// Marks the shared AdMob rewarded video as loaded, so the next rewarded request in the test is
    /// expected to go to AdMob.
    /// </summary>
    static void AdmobVideo() { RewardBasedVideoAd.Instance.SetLoaded(); }

    [Fact]
    public void OneAdsManagerStartsAndSurvivesSceneLoads()
    {
        AdsManager first = null;
        // Both reward flags are set inside Make's setup, before the manager wakes, so the later
        // check can show that start-up clears them.
        string log = Logged(() => first = Make<AdsManager>(a => a.doubleReward = a.mainMenuReward = true));
        // In this run every AdMob load fails with the message "No network", and each of the three
        // handlers logs its own line for it.
        log += Logged(() => Run(0.02f));
        Assert.Contains("HandleFailedToReceiveAd event received with message: No network", log);
        Assert.Contains("HandleInterstitialFailedToLoad event received with message: No network", log);
        Assert.Contains("HandleRewardBasedVideoFailedToLoad event received with message: No network", log);
        Assert.True(Advertisement.isInitialized);
        Assert.False(first.doubleReward || first.mainMenuReward);
        SceneManager.LoadScene("Level Selection");
        AdsManager second = Make<AdsManager>();
        Run(0.02f);
        // Object's bool conversion reads false once an object is destroyed, so these two asserts
        // show that the manager kept across the scene load survives and the new one does not.
        Assert.True(first);
        Assert.False(second);
        Assert.Same(first, AdsManager.instance);
    }

    [Fact]
    public void InterstitialsRotateThroughTheThreeNetworks()
    {
        Ads();
        GameStateManager game = Manager();
        // With only Unity Ads ready, the first pause goes to Unity Ads.
        Advertisement.SetReady(ShowResult.Finished);
        game.PauseGame();
        Assert.Equal(1, Advertisement.shown);
        // An AdMob interstitial is marked loaded before each pause that should show one;
        // Chartboost is cached before the third.
        InterstitialAd.last.SetLoaded();
        game.PauseGame();
        Assert.Equal(1, InterstitialAd.shown);
        Chartboost.SetInterstitialCached();
        game.PauseGame();
        Assert.Equal(1, Chartboost.interstitialsShown);
        InterstitialAd.last.SetLoaded();
        game.PauseGame();
        Assert.Equal(2, InterstitialAd.shown);
        PlayerPrefs.SetInt("ShowAds", 3);
        game.PauseGame();
        Assert.Equal(1, GameStateManager.adsCounter);

        // ShowAds goes back to 0 so the back-button checks below are not affected by it.
        PlayerPrefs.SetInt("ShowAds", 0);
        LevelSelect levels = Make<LevelSelect>(l => l.Locks = Inactive(1));
        CarSelect cars = Make<CarSelect>(c => { c.guns = c.gunsInfo = Inactive(1); c.Values = new[] { 0 }; });
        cars.AdsOnBackButton();
        // With nothing loaded, a car-select back press saves backBtnAdCounter as 3.
        Assert.Equal(3, PlayerPrefs.GetInt("backBtnAdCounter"));
        // Three rounds of two back presses, each with AdMob loaded, add 6 AdMob shows to the 2
        // from pauses, giving 8.
        foreach (int slot in new[] { 0, 1, 2 })
        {
            InterstitialAd.last.SetLoaded();
            levels.AdsOnBackButton();
            InterstitialAd.last.SetLoaded();
            cars.AdsOnBackButton();
        }
        Assert.Equal(8, InterstitialAd.shown);
        Assert.Equal(2, Chartboost.cacheRequests);
    }

    [Fact]
    public void GameplayCoinsFromEitherNetworkOrTheFailurePanel()
    {
        AdsManager ads = Ads();
        GameStateManager game = Manager();
        Advertisement.SetReady(ShowResult.Finished);
        // A finished Unity video pays 100 coins and opens the yes panel.
        game.PlayRewardVideos();
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.True(game.yesGameplayAd.activeSelf);
        // Skipped and failed results both open the no panel; InappFailedButton closes the panels
        // before each try.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            game.InappFailedButton();
            Advertisement.SetReady(result);
            game.PlayRewardVideos();
            Assert.True(game.noGameplayAd.activeSelf);
        }
        game.InappFailedButton();
        // With no network ready, both the no panel and the in-app screen open.
        game.PlayRewardVideos();
        Assert.True(game.noGameplayAd.activeSelf && game.inappScreen.activeSelf);
        AdmobVideo();
        // The AdMob path only sets the gameplay reward flag at once; the second 100 coins (200 in
        // all) are seen only after frames run.
        game.PlayRewardVideos();
        Assert.True(ads.gameplayNativeReward);
        Run(0.1f);
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void SkipLevelAndDoubleCashVideos()
    {
        Ads();
        GameStateManager game = Manager();
        game.levelCash = 40;
        game.gamePauseScreen.SetActive(true);
        Advertisement.SetReady(ShowResult.Finished);
        game.SkipLevelWatchVideo();
        Assert.False(game.gamePauseScreen.activeSelf);
        Assert.True(game.levelCompletedScreen.activeSelf);
        // Skipping a level with a finished video pays the level cash: 0 + 40 = 40.
        Assert.Equal(40, PlayerPrefs.GetInt("Coins"));
        Advertisement.SetReady(ShowResult.Finished);
        game.DoubleRewardVideo();
        // The double reward adds twice the level cash: 40 + 80 = 120, and the label shows 80.
        Assert.Equal(120, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Cash earned : 80", game.currentEarnedCash.text);
        AdmobVideo();
        game.DoubleRewardVideo();
        AdmobVideo();
        game.SkipLevelWatchVideo();
        // Level completion leaves timeScale near zero, so it is set back to 1 before the frames
        // that pay the two AdMob rewards: 120 + 80 + 40 = 240.
        Time.timeScale = 1f;
        Run(0.1f);
        Assert.Equal(240, PlayerPrefs.GetInt("Coins"));
        game.DoubleRewardVideo();
        Assert.True(game.noGameplayAd.activeSelf);
    }

    [Fact]
    public void FreeCoinsAtCarAndLevelSelect()
    {
        AdsManager ads = Ads();
        CarSelect cars = Make<CarSelect>(c => { c.guns = c.gunsInfo = Inactive(1); c.Values = new[] { 0 }; });
        LevelSelect levels = Make<LevelSelect>(l => l.Locks = Inactive(1));
        cars.GetFreeCoins();
        levels.GetFreeCoins();
        Assert.True(cars.noRewardedVideo.activeSelf && levels.noRewardedVideo.activeSelf);
        Advertisement.SetReady(ShowResult.Finished);
        cars.GetFreeCoins();
        Advertisement.SetReady(ShowResult.Finished);
        levels.GetFreeCoins();
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.True(cars.yesRewardedVideo.activeSelf && levels.yesRewardedVideo.activeSelf);
        // The car panel is hidden first so that the skipped result can be seen to reopen it.
        cars.noRewardedVideo.SetActive(false);
        Advertisement.SetReady(ShowResult.Skipped);
        cars.GetFreeCoins();
        Assert.True(cars.noRewardedVideo.activeSelf);
        AdmobVideo();
        cars.GetFreeCoins();
        AdmobVideo();
        levels.GetFreeCoins();
        Run(0.1f);
        // Two AdMob rewards of 100 raise 200 to 400, the level screen's score text follows, and
        // both reward flags are cleared.
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("400", levels.scoreText.text);
        Assert.False(ads.playerSelectionReward || ads.levelSelectionReward);
    }

    [Fact]
    public void MainMenuAndChartboostRewardsReachTheirScreens()
    {
        AdsManager ads = Ads();
        MainMenu menu = Make<MainMenu>();
        Advertisement.SetReady(ShowResult.Skipped);
        ads.ShowUnityRewardedVideoForMainMenu();
        Assert.True(menu.noRewardedVideo.activeSelf);
        Advertisement.SetReady(ShowResult.Finished);
        ads.ShowUnityRewardedVideoForMainMenu();
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));

        GameStateManager game = Manager();
        game.levelCash = 10;
        CarSelect cars = Make<CarSelect>(c => { c.guns = c.gunsInfo = Inactive(1); c.Values = new[] { 0 }; });
        // With no Chartboost video ready the call pays nothing, so Coins stays at 100.
        ads.ShowChartboostRewardedVideo(1);
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        foreach (int purpose in new[] { 2, 1, 3, 4, 5 })
        {
            Chartboost.SetRewardedVideoReady(1);
            ads.ShowChartboostRewardedVideo(purpose);
        }
        // The expected 430 is the 100 already saved plus 330 from the five Chartboost shows.
        Assert.Equal(100 + 100 + 20 + 100 + 100 + 10, PlayerPrefs.GetInt("Coins"));
        Assert.True(game.yesGameplayAd.activeSelf && cars.yesRewardedVideo.activeSelf && game.levelCompletedScreen.activeSelf);
    }

    [Fact]
    public void BannerShowsAndHides()
    {
        AdsManager ads = Ads();
        // Showing and hiding are read back through the visible flag of the latest BannerView.
        ads.ShowAdmobBanner();
        Assert.True(BannerView.last.visible);
        ads.HideAdmobBanner();
        Assert.False(BannerView.last.visible);
    }
}
