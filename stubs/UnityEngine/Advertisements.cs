// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). There is no network here: no ad is
// ever ready on its own. Only a test's own call (SetReady) readies one and chooses how it ends.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;
        static ShowResult outcome;
        public static bool isInitialized { get; private set; }
        public static int shown;

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static bool IsReady() { return ready; }
        public static bool IsReady(string placementId) { return ready; }
        public static void Show() { Show(null, null); }

        public static void Show(string placementId, ShowOptions options)
        {
            if (!ready) return;
            ready = false;
            shown++;
            options?.resultCallback?.Invoke(outcome);
        }

        /// <summary>Test hook: an ad is ready and ends with the given result.</summary>
        public static void SetReady(ShowResult result) { ready = true; outcome = result; }

        internal static void Reset() { ready = false; isInitialized = false; shown = 0; }
    }
}
