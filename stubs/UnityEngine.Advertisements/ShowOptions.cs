// Stand-in for Unity Ads' UnityEngine.Advertisements.ShowOptions (the real SDK is not available here).
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
}
