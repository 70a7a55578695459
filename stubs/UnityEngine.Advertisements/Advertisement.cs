// Stand-in for Unity Ads' UnityEngine.Advertisements.Advertisement (the real SDK is not available here).
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool _isInitialized;

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId)
        {
            _isInitialized = true;
        }

        public static bool IsReady()
        {
            return _isInitialized;
        }

        public static bool IsReady(string placementId)
        {
            return _isInitialized;
        }

        public static void Show()
        {
            Debug.Log("ad: Unity Ads interstitial");
        }

        /// <summary>
        /// Reports Finished at once; Unity Ads reports only after the ad closes, possibly Skipped
        /// or Failed.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("ad: Unity Ads " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
