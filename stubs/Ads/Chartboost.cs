// Stand-in for the Chartboost SDK (ChartboostSDK). There is no network here: nothing is cached on its
// own, and showing what isn't cached does nothing. Only a test's own call caches an interstitial or
// readies a rewarded video.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        static bool interstitial, rewardedVideo;
        static int reward;
        public static int interstitialsShown, cacheRequests;

        public static void setAutoCacheAds(bool autoCacheAds) { }
        public static bool hasInterstitial(CBLocation location) { return interstitial; }
        public static void cacheInterstitial(CBLocation location) { cacheRequests++; }

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitial) return;
            interstitial = false;
            interstitialsShown++;
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!rewardedVideo) return;
            rewardedVideo = false;
            didCompleteRewardedVideo?.Invoke(location, reward);
        }

        /// <summary>Test hooks: an interstitial is cached; a rewarded video is ready and will complete.</summary>
        public static void SetInterstitialCached() { interstitial = true; }
        public static void SetRewardedVideoReady(int amount) { rewardedVideo = true; reward = amount; }

        internal static void Reset()
        {
            didCompleteRewardedVideo = null;
            interstitial = rewardedVideo = false;
            reward = interstitialsShown = cacheRequests = 0;
        }
    }
}
