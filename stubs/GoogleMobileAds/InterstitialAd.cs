// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.InterstitialAd (the real SDK is not available here).
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private bool _isLoaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Ignores the request and always loads, raising OnAdLoaded in a later update; the real SDK
        /// can fail.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            MobileAdsEventExecutor.ExecuteInUpdate(() =>
            {
                _isLoaded = true;
                if (OnAdLoaded != null)
                    OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return _isLoaded;
        }

        public void Show()
        {
            _isLoaded = false;
            Console.WriteLine("ad: Google Mobile Ads interstitial");
            MobileAdsEventExecutor.ExecuteInUpdate(() =>
            {
                if (OnAdClosed != null)
                    OnAdClosed(this, EventArgs.Empty);
            });
        }
    }
}
