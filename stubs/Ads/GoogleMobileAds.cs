// Stand-in for the AdMob SDK (GoogleMobileAds.Api). There is no network here: every LoadAd ends in
// OnAdFailedToLoad, nothing is ever loaded on its own, and showing an ad that isn't there does nothing.
// Only a test's own call (SetLoaded) makes an ad loaded.
using System;

namespace GoogleMobileAds.Api
{
    public enum Gender { Unknown, Male, Female }
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public int Width { get; }
        public int Height { get; }
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public static class MobileAds
    {
        public static void Initialize(string appId) { UnityEngine.Debug.Log("[admob] initialized " + appId); }
    }

    /// <summary>Events and loading shared by the AdMob formats.</summary>
    public abstract class AdBase
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        protected bool loaded;

        public void LoadAd(AdRequest request)
        {
            loaded = false;
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network here: no ad to load." });
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>Test hook: an ad has loaded.</summary>
        public void SetLoaded()
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected bool Open()
        {
            if (!loaded) return false;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected void Close() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
        public void Destroy() { loaded = false; }
    }

    public class BannerView : AdBase
    {
        /// <summary>Test hook: the banner the game created last.</summary>
        public static BannerView last;
        public bool visible;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { last = this; }
        public void Show() { visible = true; }
        public void Hide() { visible = false; }
    }

    public class NativeExpressAdView : AdBase
    {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) { }
    }

    public class InterstitialAd : AdBase
    {
        /// <summary>Test hook: the interstitial the game created last, and how many were shown.</summary>
        public static InterstitialAd last;
        public static int shown;

        public InterstitialAd(string adUnitId) { last = this; }

        public void Show()
        {
            if (!Open()) return;
            shown++;
            Close();
        }
    }

    public class RewardBasedVideoAd : AdBase
    {
        internal static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }

        /// <summary>A loaded video plays to its end and rewards.</summary>
        public void Show()
        {
            if (!Open()) return;
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            Close();
        }
    }
}
