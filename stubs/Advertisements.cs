// Stand-in for the Unity Ads service, not the service itself: no ad is fetched or shown. Show
// logs the placement and hands the result callback Finished, unless a test's own call set
// nextResult to Skipped or Failed for the next showing.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady() => isInitialized;

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("ad: showing " + placementId);
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
