namespace GoogleMobileAds.Common
{
/// <summary>
/// Client for mobile ads.
/// </summary>
public interface IMobileAdsClient
{
    /// <summary>
    /// Initializes the Google mobile ads SDK.
    /// </summary>
    void Initialize(string appId);

    /// <summary>
    /// Sets the app's audio volume.
    /// </summary>
    void SetApplicationVolume(float volume);

    /// <summary>
    /// Indicates that the app's audio has been muted.
    /// </summary>
    void SetApplicationMuted(bool muted);

    /// <summary>
    /// Sets whether the app should be paused on background.
    /// </summary>
    void SetiOSAppPauseOnBackground(bool pause);
}
}
