// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.RewardBasedVideoAd (the real SDK is not available here).
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        private bool _isLoaded;

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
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

        /// <summary>
        /// Shows nothing and always raises OnAdRewarded, whereas the real SDK rewards only when the
        /// user earns it.
        /// </summary>
        public void Show()
        {
            _isLoaded = false;
            Console.WriteLine("ad: Google Mobile Ads rewarded video");
            MobileAdsEventExecutor.ExecuteInUpdate(() =>
            {
                if (OnAdRewarded != null)
                    OnAdRewarded(this, new Reward());
            });
        }
    }
}
