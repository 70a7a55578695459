// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.Reward (the real SDK is not available here).
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        internal Reward(string type, double amount)
        {
            Type = type;
            Amount = amount;
        }

        public string Type { get; private set; }
        public double Amount { get; private set; }
    }
}
