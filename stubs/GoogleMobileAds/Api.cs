// Stand-in for the mobile ad SDK (GoogleMobileAds.Api): no network; loads succeed at once, Show prints a line and raises the events.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string AppId { get; private set; }
        public static void Initialize(string appId) { AppId = appId; Console.WriteLine("[Ads] Initialize " + appId); }
    }

    public class AdRequest
    {
        public List<string> TestDevices { get; } = new List<string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
            public AdRequest Build() => request;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }

    public class CustomNativeEventArgs : EventArgs { public object nativeAd { get; set; } }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        // For tests: how many videos were loaded and shown, and the ad unit of the last load.
        public int LoadCount { get; private set; }
        public int ShowCount { get; private set; }
        public string AdUnitId { get; private set; }
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdUnitId = adUnitId; loaded = true; LoadCount++;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false; ShowCount++;
            Console.WriteLine("[Ads] Rewarded video shown (" + AdUnitId + ")");
            try { OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 }); }
            finally { OnAdClosed?.Invoke(this, EventArgs.Empty); }
        }

        // For tests: drop every handler and state (the instance is static and outlives scenes).
        public void Reset()
        {
            OnAdLoaded = null; OnAdFailedToLoad = null; OnAdRewarded = null; OnAdClosed = null;
            loaded = false; LoadCount = 0; ShowCount = 0; AdUnitId = null;
        }
    }

    public class InterstitialAd
    {
        // For tests: every interstitial shown, across instances, and the last one made.
        public static int ShowCount { get; set; }
        public static InterstitialAd Last { get; private set; }
        public string AdUnitId { get; }
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; Last = this; }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false; ShowCount++;
            Console.WriteLine("[Ads] Interstitial shown (" + AdUnitId + ")");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        // For tests: the player follows this ad out of the app.
        public void LeaveApplication() { OnAdLeavingApplication?.Invoke(this, EventArgs.Empty); }
    }
}
