// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.AdFailedToLoadEventArgs (the real SDK is not available here).
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; private set; }
    }
}
