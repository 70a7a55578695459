// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.Reward (the real SDK is not available here).
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Carries no Type or Amount, unlike the SDK's Reward.
    /// </summary>
    public class Reward : EventArgs
    {
    }
}
