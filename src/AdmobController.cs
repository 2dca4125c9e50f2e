/*
 * Shows rewarded videos and interstitial ads through the Google Mobile Ads SDK, and keeps its
 * object alive across scene loads. Start initialises the SDK, wires the event handlers and
 * requests both ad kinds; callers then use admobVideo and admobInterstitial. Interstitials share a
 * 60-second cooldown held in reklamGosterilebilir. Once an interstitial sends the player out of
 * the app, no further ones are shown or reloaded. videoHazir is the public ready flag for rewarded
 * video, and it stops turning true after six videos have been shown.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour
{
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    public bool videoHazir;
    private bool reklamGosterilebilir;
    private int videoSayaci;
    private bool reklamaTiklandi;
    void Start()
    {
        videoHazir = false;
        DontDestroyOnLoad(gameObject);

        string appId = "ca-app-pub-0000000000000000~0000000000"; //Gerçek
        MobileAds.Initialize(appId);

        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        RequestRewardBasedVideo();

        InitializeInterstitial();

        // GetInt returns 0 when the IlkReklam key is missing, so on the first launch interstitials
        // wait 60 seconds and the key is then stored; on later launches they are allowed at once.
        if (reklamKayitOku() == 0)
        {
            Invoke("reklamBeklemeSuresiDoldu", 60f);
            reklamKayit();
        }
        else
        {
            reklamGosterilebilir = true;
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        // After six shows through admobVideo the counter keeps videoHazir false, even though
        // videos still load.
        if (videoSayaci < 6) videoHazir = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        videoHazir = false;
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Each closed video triggers the next load, so a new one can be ready for the following
        // call.
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        GameObject.Find("AracOrganize").GetComponent<MenuYonet>().odulKazandinizMesaji();
    }

    public void admobVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            videoHazir = false;
            videoSayaci++;
            rewardBasedVideo.Show();
        }
    }

    public void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000"; // Gerçek
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID") //TEST kodu.
             .Build();  // id bu cihaza reklam gelmeyecek
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    void InitializeInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000"; //Gerçek
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        interstitial.OnAdClosed += HandleOnAdClosed;
        loadAd();
    }

    private void loadAd()
    {
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID")  // id bu cihaza reklam gelmeyecek
                 .Build();
        interstitial.LoadAd(request);
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        reklamaTiklandi = true;
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        if (!reklamaTiklandi) loadAd(); // tekrar reklam istedik.
    }

    public void admobInterstitial()
    {
        // reklamaTiklandi is never cleared here, so after one ad leaves the application this path
        // stays shut for the life of the object.
        if (!reklamaTiklandi && reklamGosterilebilir)
        {
            if (interstitial.IsLoaded())
            {
                // Show is delayed by 0.8 seconds and the cooldown starts at once; when no ad is
                // loaded, a new load is only requested and nothing is shown.
                Invoke("gecikmeliGoster", 0.8f);
                reklamGosterilebilir = false;
                Invoke("reklamBeklemeSuresiDoldu", 60f);
            }
            else
            {
                loadAd();
            }
        }
    }
    private void gecikmeliGoster()
    {
        interstitial.Show();
    }

    private void reklamBeklemeSuresiDoldu()
    {
        reklamGosterilebilir = true;
    }
    private void reklamKayit()
    {
        PlayerPrefs.SetInt("IlkReklam", 1);
        PlayerPrefs.Save();
    }

    private int reklamKayitOku()
    {
        return PlayerPrefs.GetInt("IlkReklam");
    }
}  // SON
