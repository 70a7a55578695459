// Stand-in for Google Mobile Ads' GoogleMobileAds.Common.MobileAdsEventExecutor: ad events reach the game in a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal static class MobileAdsEventExecutor
    {
        private static readonly List<Action> _actions = new List<Action>();

        static MobileAdsEventExecutor()
        {
            Host.TweenUpdate += Update;
            Host.Resetting += _actions.Clear;
        }

        internal static void ExecuteInUpdate(Action action)
        {
            _actions.Add(action);
        }

        private static void Update()
        {
            Action[] actions = _actions.ToArray();
            _actions.Clear();
            foreach (Action action in actions)
                action();
        }
    }
}
