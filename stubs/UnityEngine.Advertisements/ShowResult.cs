// Stand-in for Unity Ads' UnityEngine.Advertisements.ShowResult (the real SDK is not available here).
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }
}
