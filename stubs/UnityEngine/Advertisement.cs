// Stands in for Unity Ads (UnityEngine.Advertisements): no ad is shown; once initialized, a video
// is ready and ends with showResult.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>
        /// How a shown video ends; a test may set another result.
        /// </summary>
        public static ShowResult showResult = ShowResult.Finished;

        public static bool isSupported => true;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(isInitialized ? showResult : ShowResult.Failed);
        }
    }
}
