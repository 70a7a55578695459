// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.AdFailedToLoadEventArgs (the real SDK is not available here).
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        internal AdFailedToLoadEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
