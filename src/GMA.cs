//Use Google Mobile Ads in your project

using System;
using UnityEngine;

using GoogleMobileAds.Api;


/// <summary>
/// Holds at most one interstitial and one rewarded video ad. Each must be inited before its load,
/// show and loaded-check calls do anything; otherwise those log a warning and return false or
/// nothing. Callers pass one-shot actions, which are stored in the fields below and run by the ad's
/// event handlers.
/// </summary>
public static class GMA
{
    // --- EDITOR Values

    public static bool IsLogEnabled { get; set; }

    // --- Private values

    private static InterstitialAd _interstitial;
    /// <summary>
    /// Built once at init and reused for every interstitial load.
    /// </summary>
    private static AdRequest _interstitialRequest;

    private static RewardBasedVideoAd _rewarded;
    private static AdRequest _rewardedRequest;
    /// <summary>
    /// Kept because the rewarded ad is a shared instance that takes its unit id with each LoadAd
    /// call, not at construction.
    /// </summary>
    private static string _adRewardedId;

    /// <summary>
    /// Each handler runs its stored action once and then clears it, so an action passed to a load
    /// or show runs at most for the next matching event.
    /// </summary>
    private static Action _loadedAction = null;
    private static Action _closedAction = null;

    private static Action _rewardedLoadedAction = null;
    private static Action<Reward> _rewardedFinishedAction = null;

    // --- INIT

    public static void InitInterstitial(string adUnitId, AdRequest adRequest = null)
    {
        // A second init is ignored with a warning, and the first unit id and request stay in use.
        if (_interstitial != null)
        {
            Debug.LogWarning(typeof(GMA).Name + " interstitial is already inited!");
            return;
        }

        try
        {
            _interstitial = new InterstitialAd(adUnitId);
            // With no request given, a default built request is used.
            _interstitialRequest = (adRequest != null) ? adRequest : new AdRequest.Builder().Build();

            _interstitial.OnAdLoaded += delegate (object sender, EventArgs args)
            {
                // Runs the action from the latest LoadInterstitial, then clears it so a later load
                // event does not run it again.
                if (_loadedAction != null) _loadedAction();
                _loadedAction = null;

                if (IsLogEnabled)
                    Debug.Log(typeof(GMA).Name + " interstitial is loaded");
            };
            _interstitial.OnAdClosed += delegate (object sender, EventArgs args)
            {
                if (_closedAction != null) _closedAction();
                _closedAction = null;

                if (IsLogEnabled)
                    Debug.Log(typeof(GMA).Name + " interstitial is closed");
            };
            // A failed load is only logged; _loadedAction stays stored and runs on the next
            // successful load.
            _interstitial.OnAdFailedToLoad += delegate (object sender, AdFailedToLoadEventArgs args)
            {
                Debug.LogWarning(typeof(GMA).Name + " failed to load interstitial.\n" + args.Message);
            };

            if (IsLogEnabled)
                Debug.Log(typeof(GMA).Name + " interstitial inited");
        }
        catch (Exception ex)
        {
            // If the constructor throws, _interstitial stays null, so a later call can try init
            // again.
            Debug.LogException(ex);
        }
    }
    public static void InitRewarded(string adUnitId, AdRequest adRequest = null)
    {
        if (_rewarded != null)
        {
            Debug.LogWarning(typeof(GMA).Name + " rewarded is already inited!");
            return;
        }

        try
        {
            _adRewardedId = adUnitId;
            // The shared instance is reused, and the id saved above is supplied on each load.
            _rewarded = RewardBasedVideoAd.Instance;
            _rewardedRequest = (adRequest != null) ? adRequest : new AdRequest.Builder().Build();

            _rewarded.OnAdLoaded += delegate (object sender, EventArgs args)
            {
                if (_rewardedLoadedAction != null) _rewardedLoadedAction();
                _rewardedLoadedAction = null;

                if (IsLogEnabled)
                    Debug.Log(typeof(GMA).Name + " rewarded is loaded");
            };
            // This runs when the user earns the reward, not when the ad closes, and passes the
            // reward to the action from ShowRewarded.
            _rewarded.OnAdRewarded += delegate (object sender, Reward reward)
            {
                if (_rewardedFinishedAction != null) _rewardedFinishedAction(reward);
                _rewardedFinishedAction = null;

                if (IsLogEnabled)
                    Debug.Log(typeof(GMA).Name + " rewarded is finished");
            };
            _rewarded.OnAdFailedToLoad += delegate (object sender, AdFailedToLoadEventArgs args)
            {
                Debug.LogWarning(typeof(GMA).Name + " failed to load rewarded.\n" + args.Message);
            };

            if (IsLogEnabled)
                Debug.Log(typeof(GMA).Name + " rewarded inited");
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    // --- PUBLIC Methods

    public static bool IsInterstitialLoaded()
    {
        // The short-circuit avoids calling IsLoaded on a null ad; an uninited ad gives false and
        // logs a warning.
        return CheckForInterstitialInit() && _interstitial.IsLoaded();
    }
    public static bool IsRewardedLoaded()
    {
        return CheckForRewardedInit() && _rewarded.IsLoaded();
    }

    public static void LoadInterstitial(Action loadedAction = null)
    {
        if (CheckForInterstitialInit() == false)
            return;

        // If an ad is already loaded, the method returns here, so the new loadedAction is never
        // stored.
        if (IsInterstitialLoaded())
        {
            if (IsLogEnabled)
                Debug.Log(typeof(GMA).Name + " interstitial is already loaded");
            return;
        }

        try
        {
            _interstitial.LoadAd(_interstitialRequest);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        // The action is stored after LoadAd even if LoadAd threw, so it waits for the next
        // OnAdLoaded.
        _loadedAction = loadedAction;

        if (IsLogEnabled)
            Debug.Log(typeof(GMA).Name + " load interstitial");
    }
    public static void ShowInterstitial(Action closedAction = null)
    {
        if (CheckForInterstitialInit() == false)
            return;

        // With no loaded ad, nothing is shown and closedAction is never stored or called.
        if (IsInterstitialLoaded() == false)
        {
            if (IsLogEnabled)
                Debug.Log(typeof(GMA).Name + " interstitial is not loaded");
            return;
        }

        try
        {
            _interstitial.Show();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        // The close handler runs this action once and then clears it.
        _closedAction = closedAction;

        if (IsLogEnabled)
            Debug.Log(typeof(GMA).Name + " show interstitial");
    }
    public static void LoadRewarded(Action loadedAction = null)
    {
        if (CheckForRewardedInit() == false)
            return;

        if (IsRewardedLoaded())
        {
            if (IsLogEnabled)
                Debug.Log(typeof(GMA).Name + " rewarded is already loaded");
            return;
        }

        try
        {
            // The unit id saved at init is passed with the stored request.
            _rewarded.LoadAd(_rewardedRequest, _adRewardedId);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        _rewardedLoadedAction = loadedAction;

        if (IsLogEnabled)
            Debug.Log(typeof(GMA).Name + " load rewarded");
    }
    public static void ShowRewarded(Action<Reward> finishedAction = null)
    {
        if (CheckForRewardedInit() == false)
            return;

        if (IsRewardedLoaded() == false)
        {
            if (IsLogEnabled)
                Debug.Log(typeof(GMA).Name + " rewarded is not loaded");
            return;
        }

        try
        {
            _rewarded.Show();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        // This action runs only when OnAdRewarded fires; if the ad closes without a reward, it
        // stays stored until a later reward.
        _rewardedFinishedAction = finishedAction;

        if (IsLogEnabled)
            Debug.Log(typeof(GMA).Name + " show rewarded");
    }

    // --- PRIVATE Methods

    private static bool CheckForInterstitialInit()
    {
        // These guards log their warning whatever IsLogEnabled is set to.
        if (_interstitial != null)
            return true;

        Debug.LogWarning(typeof(GMA).Name + " interstitial is not inited!");
        return false;
    }
    private static bool CheckForRewardedInit()
    {
        if (_rewarded != null)
            return true;

        Debug.LogWarning(typeof(GMA).Name + " rewarded is not inited!");
        return false;
    }
}
