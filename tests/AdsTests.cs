/*
 * Drives App's interstitial and rewarded ads across GMA and the Unity network, where Host.Step
 * advances one frame so that pending loads and deferred Google callbacks complete.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Leaves the next interstitial to Google: if the first show used up Google's ad, a second show
    /// goes to Unity, and the final step lets Google's ad load again.
    /// </summary>
    private static void GoogleNext()
    {
        Setup.Engine();
        GMA.LoadInterstitial();
        GMA.LoadRewarded();
        Host.Step();
        App.ShowInterstitial();
        if (!GMA.IsInterstitialLoaded())
        {
            App.ShowInterstitial();
        }
        Host.Step();
    }

    [Fact]
    public void InterstitialsAlternateBetweenGoogleAndUnity()
    {
        GoogleNext();
        // Google shows and its ad stays gone until the next step reloads it; then Unity takes a
        // turn, leaving Google's ad loaded, and Google shows again.
        App.ShowInterstitial();
        Assert.False(GMA.IsInterstitialLoaded());
        Host.Step();
        Assert.True(GMA.IsInterstitialLoaded());
        App.ShowInterstitial();
        Assert.True(GMA.IsInterstitialLoaded());
        App.ShowInterstitial();
        Assert.False(GMA.IsInterstitialLoaded());
    }

    [Fact]
    public void RewardedVideoPaysOnEitherNetworkAndFallsBackToUnity()
    {
        GoogleNext();
        int rewards = 0;
        Assert.True(App.IsRewardedReady());
        // Google's reward arrives only on the next step, while Unity pays during the call itself.
        App.ShowRewarded(() => rewards++);
        Assert.Equal(0, rewards);
        Host.Step();
        Assert.Equal(1, rewards);
        App.ShowRewarded(() => rewards++);
        Assert.Equal(2, rewards);
        App.ShowRewarded(() => rewards++);
        App.ShowInterstitial();
        // With Google's rewarded ad used up, App still reports ready and falls back to Unity,
        // which pays at once (3); the step then delivers the pending Google reward (4) and reloads
        // Google's ad.
        Assert.False(GMA.IsRewardedLoaded());
        Assert.True(App.IsRewardedReady());
        App.ShowRewarded(() => rewards++);
        Assert.Equal(3, rewards);
        Host.Step();
        Assert.Equal(4, rewards);
        Assert.True(GMA.IsRewardedLoaded());
    }
}
