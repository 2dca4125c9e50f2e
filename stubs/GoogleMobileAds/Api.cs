// Stand-in for the mobile ad SDK (GoogleMobileAds.Api): no network; loads succeed at once, Show prints a line and raises the events.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string AppId { get; private set; }
        public static void Initialize(string appId) { AppId = appId; Console.WriteLine("[Ads] Initialize " + appId); }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        // For tests: how many videos were shown.
        public int ShowCount { get; private set; }
        public string AdUnitId { get; private set; }
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdUnitId = adUnitId; loaded = true;
            // Loading succeeds at once and OnAdLoaded fires inside this call, so OnAdFailedToLoad
            // is never raised; the real SDK loads over the network and reports later.
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false; ShowCount++;
            Console.WriteLine("[Ads] Rewarded video shown (" + AdUnitId + ")");
            // Reward and close are raised at once inside Show; the real SDK raises them after the
            // video plays.
            try { OnAdRewarded?.Invoke(this, new Reward()); }
            finally { OnAdClosed?.Invoke(this, EventArgs.Empty); }
        }

        // For tests: drop every handler and state (the instance is static and outlives scenes).
        public void Reset()
        {
            OnAdLoaded = null; OnAdFailedToLoad = null; OnAdRewarded = null; OnAdClosed = null;
            loaded = false; ShowCount = 0; AdUnitId = null;
        }
    }

    public class InterstitialAd
    {
        // For tests: every interstitial shown, across instances.
        public static int ShowCount { get; set; }
        public string AdUnitId { get; }
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false; ShowCount++;
            Console.WriteLine("[Ads] Interstitial shown (" + AdUnitId + ")");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
