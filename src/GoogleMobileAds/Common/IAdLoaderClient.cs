/*
 * Platform-side contracts for ads: a loader that takes an AdRequest and reports success or failure
 * through events, and accessors for a loaded custom template ad's id, text, images, clicks and
 * impressions.
 */
namespace GoogleMobileAds.Common
{
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public interface IAdLoaderClient
{
    event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

    event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs>
        OnCustomNativeTemplateAdLoaded;

    void LoadAd(AdRequest request);
}

public interface ICustomNativeTemplateClient
{
    string GetTemplateId();

    byte[] GetImageByteArray(string key);

    List<string> GetAvailableAssetNames();

    string GetText(string key);

    void PerformClick(string assetName);

    void RecordImpression();
}
}
