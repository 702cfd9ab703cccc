// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt here:
// it initialises, reports every placement ready once initialised, and shows an ad by logging it
// and reporting it finished.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }

        public static bool isInitialized { get; private set; }

        /// <summary>
        /// An ad here ends as soon as it shows.
        /// </summary>
        public static bool isShowing { get { return false; } }

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Unity Ads: initialised with game id " + gameId + (testMode ? " in test mode" : ""));
            isInitialized = true;
        }

        public static bool IsReady(string placementId) { return isInitialized; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads: showing the " + placementId + " ad");
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
