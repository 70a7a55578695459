// Stand-in for Google Mobile Ads' GoogleMobileAds.Api.AdRequest (the real SDK is not available here).
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
