// Jobs 17-24 (showroom, tuning garage, settings, ads, rate/privacy, analytics, exhaust, scene parts) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopAndServicesTests : GameTest
{
    // A saved game in English with no load and fuel in the tank, then the given keys.
    static void Play(params object[] keys)
    {
        Game(new object[] { "Kyt9", 1, "Kyt52", -1, "Kyt62", 200 }.Concat(keys).ToArray());
    }

    static ClickEkle Button(int gNo) => UnityEngine.Object.FindObjectsOfType<ClickEkle>().FirstOrDefault(c => c.gNo == gNo);
    static EgzDumani[] Emitters => UnityEngine.Object.FindObjectsOfType<EgzDumani>();
    static ParticleSystem Smoke(int dNo) => Emitters.First(e => e.dNo == dNo).GetComponent<ParticleSystem>();

    // Play, engine on, full gas until the showroom's sensor offers a visit, then brake.
    static void DriveToShowroom()
    {
        Drive();
        Do("hold 1");
        for (int i = 0; i < 60 && !Show().Contains("Visit Showroom"); i++) Do("frames 50");
        Do("release 1", "hold 2", "frames 20");
    }

    // On the map, play; a second later the showroom's sensor offers a visit (the method it calls), the player confirms.
    static void EnterShowroom()
    {
        Do("tap 29", "frames 50");
        My.GaleriyiGezMsj1();
        Do("frames 10", "tap 109", "frames 60");
    }

    // Money as the game writes it.
    static string Tl(int n) => n.ToString("### ### ###") + " Tl";

    // The player taps N; the command prints nothing when the button was there.
    static bool Tapped(int gNo) => Player.Do("tap " + gNo) == "";

    static void WaitForAnalytics() => Assert.True(SpinWait.SpinUntil(() => FirebaseAnalytics.CollectionEnabled, 2000));

    // ---------- one test per job ----------

    [Fact]
    public void Job17_ShowroomVisitBuysTruckWithTradeIn()
    {
        Play("Kyt61", 80000);
        WaitForAnalytics();
        DriveToShowroom();
        Assert.Contains("Visit Showroom", Show());
        Do("tap 109", "frames 60", "tap 47", "frames 60");
        var offered = Find("GlCekici1").GetComponentInChildren<KamyonNitelikleri>();   // the second platform's truck
        int price = Field<int>(My, "arFiyati");
        Assert.Equal(offered.aracFiyati, price);
        var shown = Show();
        Assert.Contains(offered.marka + " " + offered.model, shown);
        Assert.Contains(offered.aracGucu + "</color> HP", shown);
        Assert.Contains(price.ToString("### ### ###") + "</color> TL", shown);
        Do("tap 46", "frames 60");
        shown = Show();
        Assert.Contains("Purchase New Truck", shown);
        Assert.Contains("Current cash :\\nYour Truck :\\nNew Truck :\\nRemaining cash :", shown);
        int cash = Field<int>(My, "kazanc");
        Assert.Contains(Tl(95000) + "\\n" + Tl(price) + "\\n" + Tl(cash + 95000 - price), shown);
        Do("tap 109", "frames 30");
        Assert.Contains("Do you confirm to purchase\\nthis truck for" + Tl(price) + "?", Show());
        int bought = Field<int[]>(My, "galCekNo")[1];
        int driven = (int)Field<float>(My, "topMt");
        Do("tap 109", "frames 60");
        Assert.Equal(driven, Pref("Kyt66"));   // all of the old truck's distance, saved or not yet
        Assert.Equal(bought, Pref("Kyt50"));
        Assert.Equal(cash + 95000 - price, Pref("Kyt61"));
        Assert.NotNull(Find("Cekici" + bought));
        Assert.Null(Find("Cekici0"));
        float z = Truck.position.z;
        Do("release 2", "hold 1", "frames 300");   // the bought truck starts its engine itself and drives off
        Assert.True(Truck.position.z > z + 10f && int.Parse(Field<Text>(My, "hizTx").text) > 10, Truck.position.z + " " + Field<Text>(My, "hizTx").text);
        Do("tap 21", "frames 5");
        Assert.InRange(Pref("Kyt65"), 1, 1000);   // the map saves only the new truck's own distance
        var sent = FirebaseAnalytics.LoggedEvents.Select(e => e.ParameterName + "=" + e.Value).ToList();
        Assert.Contains("GaleriyeGirdi=0", sent);
        Assert.Contains("YeniCekiciAldi=" + bought, sent);
    }

    [Fact]
    public void Job18_TuningGarageBuysWindshieldSignAndTruckKeepsIt()
    {
        Play("Kyt61", 20000);
        Do("tap 15", "frames 10");
        Assert.Contains("Go to tuning garage?", Show());
        Do("tap 109", "frames 30", "tap 73", "frames 5", "tap 87", "frames 5");
        Assert.Contains("Price: 1 000 Tl", Show());
        Do("type TIR 34", "frames 5");
        Assert.Contains("TIR 34", Show());
        Do("tap 89", "frames 30");
        Assert.Equal(19000, Pref("Kyt61"));
        Assert.Equal(1, PlayerPrefs.GetInt("AksesuaryaziCamUstu"));
        Assert.Equal("TIR 34", PlayerPrefs.GetString("AksesuaryaziCam1"));
        Do("tap 90", "frames 30");
        Assert.Null(Find("CustomMenu"));
        var sign = Find("Cekici0").transform.GetChild(0).Find("Aksesuarlar/YaziCamUstu/0");
        Assert.True(sign.gameObject.activeInHierarchy);
        Assert.Equal("TIR 34", sign.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void Job19_SettingsChangeAndSave()
    {
        Play();
        Do("tap 23", "frames 5");
        var shown = Show();
        Assert.Contains("Steering Wheel: Rotate\nTraffic Density: Normal\nDay/Night Cycle: On", shown);
        Do("tap 60", "frames 5", "tap 61", "frames 5", "tap 62", "frames 5", "slide 0 0.3", "slide 1 0.8");
        Assert.Contains("Steering Wheel: Arrows\nTraffic Density: High\nDay/Night Cycle: Off", Show());
        Do("tap 69", "frames 5");
        Assert.Null(Find("AyarlarMenu"));
        Assert.Equal(new[] { 1, 3, -1, 30, 80 }, new[] { 71, 76, 77, 78, 79 }.Select(k => Pref("Kyt" + k)));
        Assert.Equal(3, Field<int>(Find("YonetimMerkezi").GetComponent<mapManager>(), "trafikYogunlugu"));
        Do("tap 29", "frames 10");
        var clock = Field<Text>(My, "saat");
        string time = clock.text;
        Do("frames 600");
        Assert.Equal(time, clock.text);   // two game minutes later: the clock stands still
    }

    [Fact]
    public void Job20_VideoAdPaysAndInterstitialShowsOnTheMap()
    {
        Play("Kyt61", 20000, "IlkReklam", 1);
        Do("tap 29", "frames 30", "tap 21", "frames 60");
        Assert.Equal(1, InterstitialAd.ShowCount);
        Do("tap 14", "frames 10");
        Assert.Contains("Watch Video, Earn Money!", Show());
        Do("tap 109", "frames 10");
        Assert.Contains("You've just earned 2000 TL!", Show());
        Assert.Equal(1, RewardBasedVideoAd.Instance.ShowCount);
        Assert.Equal(22000, Pref("Kyt61"));
    }

    [Fact]
    public void Job21_RateAndPrivacyOpenTheirPages()
    {
        Play();
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do("tap 11", "frames 10");
            Assert.Contains("Rate us!", Show());
            Do("tap 109", "frames 60", "tap 12", "frames 10");
            Assert.Contains("See Privacy Policy!", Show());
            Do("tap 109", "frames 10");
        }
        finally { Console.SetOut(console); }
        var urls = output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).ToArray();
        Assert.Equal(2, urls.Length);
        Assert.Contains("play.google.com/store/apps", urls[0]);
        Assert.Contains("privacy-policy", urls[1]);
    }

    [Fact]
    public void Job22_AnalyticsEventsCarryThePersistentUserId()
    {
        Play("Kyt61", 20000);
        WaitForAnalytics();
        int id = Pref("KullaniciID");
        Assert.InRange(id, 1, 99999999);
        Do("tap 29", "frames 10");
        var e = FirebaseAnalytics.LoggedEvents.Last();
        Assert.Equal(("Kazanc", 20000, id.ToString()), (e.ParameterName, e.Value, e.UserId));
    }

    [Fact]
    public void Job23_ExhaustSitsOnTruckOneAndEmitsWithTheRevs()
    {
        Play("Kyt50", 1);
        Drive();
        var pipe = Smoke(1);
        Assert.Equal("Cekici1", pipe.transform.parent.name);
        Assert.Equal(new Vector3(1.3f, 3.3f, 2.6f), pipe.transform.localPosition);
        Assert.True(pipe.emission.enabled);
        Assert.False(Smoke(-1).emission.enabled);   // truck 1 uses one pipe
        float idle = pipe.emissionRate;
        Assert.True(idle > 0f);
        Do("hold 1", "frames 100");
        Assert.True(pipe.emissionRate > idle, pipe.emissionRate + " at full gas, " + idle + " idling");
        Do("release 1", "tap 20", "frames 100");
        Assert.Equal(0f, pipe.emissionRate);
    }

    [Fact]
    public void Job24_ScenePartsMoveAsThePlayerDrives()
    {
        Play("Kyt52", 0, "Kyt51", 2, "Kyt54", 4, "Kyt55", 6);   // a saved load: its trailer comes back with its board
        var board = Find("DorseYuk").GetComponentInChildren<ReklamSecici>();
        Assert.InRange(board.yukCesidiOku(), 0, 1);
        Assert.Same(board.reklamResimleri[board.yukCesidiOku()], board.reklamPanosu.GetComponent<Renderer>().material.mainTexture);
        var guide = Find("Klavuz").transform;
        var arrow = Find("JointOku").transform;
        float spin = guide.eulerAngles.y;
        DriveToShowroom();
        Assert.NotEqual(spin, guide.eulerAngles.y);
        var cam = Camera.main.transform.position - arrow.position;
        Assert.True(Vector3.Angle(arrow.forward, cam) < 1f);
        Assert.Equal(0.1f * Mathf.Sin(Time.time * 6), arrow.GetChild(0).localPosition.y, 3);
        var door = Find("Kapi1").transform;
        Do("frames 200");
        Assert.InRange(door.localEulerAngles.z, 80f, 90f);   // open while the truck is in the showroom's trigger
        Do("release 2", "hold 1", "frames 600");
        Assert.InRange(door.localEulerAngles.z, 0f, 10f);    // closed once it has left
        Do("release 1", "frames 100");   // coasting: the speed is held
        int speed = int.Parse(Field<Text>(My, "hizTx").text), readout = int.Parse(Find("HizEkrani").GetComponent<TextMesh>().text);
        Assert.True(speed > 15 && Math.Abs(speed - readout) <= 1, speed + " " + readout);   // the digital readout reads the speed
        var dev = Find("TestAraci").transform;   // the developer's test controller in the scene
        for (int i = 0; i < 10; i++) Do("key w", "frames 1");
        for (int i = 0; i < 5; i++) Do("key d", "frames 1");
        Assert.Equal(4.2f, dev.position.z, 2);
        Assert.Equal(5f, dev.eulerAngles.y, 2);
    }

    // ---------- the rules the jobs rest on ----------

    // Trade-in: the list price less half of it per 100,000 km driven, clamped to 30-95%; it counts toward the new price.
    [Theory]
    [InlineData(0, 30000, 95000, true)]
    [InlineData(50000000, 0, 75000, false)]
    [InlineData(50000000, 50000, 75000, true)]
    [InlineData(300000000, 60000, 30000, false)]
    public void TradeInValueClampedAndCountedTowardThePrice(int metres, int cash, int tradeIn, bool enough)
    {
        Play("Kyt61", cash, "Kyt65", metres);
        EnterShowroom();
        Do("tap 46", "frames 60");
        int price = Field<int>(My, "arFiyati");
        var shown = Show();
        Assert.Contains(enough ? "Purchase New Truck" : "Not enough money", shown);
        Assert.Contains(Tl(tradeIn) + "\\n" + Tl(price) + "\\n" + (enough ? Tl(cash + tradeIn - price) : "-"), shown);
        Assert.Equal(enough, Tapped(109));
        if (!enough) return;
        Do("frames 30");
        Assert.Contains("Do you confirm to purchase", Show());
    }

    // Price codes: -2 none and none owned (blank, no buy), -1 remove the owned part, 0 the owned part, else the price;
    // a price above the cash says so and hides the buy button. The headlights cycle 1..6 and never offer none.
    [Theory]
    [InlineData(71, 0, "Price: 1 000 Tl+|Price: 2 000 Tl+|Price: 3 000 Tl\n(Not enough money!)|")]
    [InlineData(71, 2, "Price: 3 000 Tl\n(Not enough money!)|Remove existing item+|Price: 1 000 Tl+|Existing item")]
    [InlineData(78, 0, "Price: 2 000 Tl+|Price: 3 000 Tl\n(Not enough money!)|Price: 4 000 Tl\n(Not enough money!)|" +
                       "Price: 5 000 Tl\n(Not enough money!)|Price: 6 000 Tl\n(Not enough money!)|Existing item|Price: 2 000 Tl+")]
    public void GaragePriceCodesAndHeadlightCycle(int category, int owned, string expected)
    {
        Play("Kyt61", 2500, "Aksesuarruzgarlik", owned);
        Do("tap 15", "frames 10", "tap 109", "frames 30", "tap " + category, "frames 5");
        foreach (var step in expected.Split('|'))
        {
            Do("tap 87", "frames 5");
            Assert.Equal(step.TrimEnd('+'), Field<Text>(My, "cusText").text);
            Assert.Equal(step.EndsWith("+"), Field<Transform>(My, "customAlBut").gameObject.activeSelf);
        }
    }

    // The garage charges only what is bought: opening a category clears the last price shown (the windshield sign,
    // bought at once, was charged the part browsed before), no category sells above the cash, a removal says so.
    [Theory]
    [InlineData(10000, 0, "tap 78|tap 87|tap 88|tap 73", true, "Done")]
    [InlineData(0, 0, "tap 73|tap 87", false, "(Not enough money!)")]
    [InlineData(10000, 2, "tap 71|tap 87|tap 87", true, "Item removed")]
    public void GarageChargesOnlyWhatIsBought(int cash, int owned, string taps, bool buys, string shown)
    {
        Play("Kyt61", cash, "Aksesuarruzgarlik", owned);
        Do("tap 15", "frames 10", "tap 109", "frames 30");
        foreach (var tap in taps.Split('|')) Do(tap, "frames 5");
        Assert.Equal(buys, Tapped(89));
        Do("frames 30");
        Assert.Contains(shown, Show());
        Assert.Equal(cash, Pref("Kyt61"));
    }

    // Issue 6 item 3: the chosen category button turns green and is white again after reset (88) and after buying (89).
    [Fact]
    public void GarageResetAndPurchaseWhitenTheChosenCategory()
    {
        Play("Kyt61", 20000);
        Do("tap 15", "frames 10", "tap 109", "frames 30", "tap 71", "frames 5");
        var category = Button(71).GetComponent<RawImage>();
        Assert.Equal(new Color(0.7f, 1f, 0.7f), category.color);
        Do("tap 88", "frames 5");
        Assert.Equal(Color.white, category.color);
        Do("tap 72", "frames 5", "tap 87", "frames 5");
        category = Button(72).GetComponent<RawImage>();
        Assert.Equal(new Color(0.7f, 1f, 0.7f), category.color);
        Do("tap 89", "frames 5");
        Assert.Equal(Color.white, category.color);
        Assert.Equal(19000, Pref("Kyt61"));
    }

    // Issue 6 item 5: a game saved with both windshield signs bought starts with each showing its saved text.
    [Fact]
    public void SavedWindshieldSignsShowTheirTextsAtStart()
    {
        Play("AksesuaryaziCamUstu", 2, "AksesuaryaziCam1", "YOL ARKADASIM", "AksesuaryaziCamAlti", 1, "AksesuaryaziCam2", "ANKARA");
        var parts = Find("Cekici0").transform.GetChild(0).Find("Aksesuarlar");
        var top = parts.Find("YaziCamUstu/1");
        var bottom = parts.Find("YaziCamAlti/0");
        Assert.True(top.gameObject.activeInHierarchy && bottom.gameObject.activeInHierarchy);
        Assert.Equal("YOL ARKADASIM", top.GetComponent<TextMesh>().text);
        Assert.Equal("ANKARA", bottom.GetComponent<TextMesh>().text);
        Assert.Contains("YOL ARKADASIM\nANKARA", Show());
    }

    // Steering 0-1-2 (Kyt71), traffic 1-2-3 with a stored 0 read as 2 (Kyt76), day/night 0/-1 (Kyt77);
    // the sliders are saved in percent (Kyt78, Kyt79), a chosen zero as 1 so that it is not read back as unset.
    [Fact]
    public void SettingsCyclesAndSavedKeys()
    {
        Play();
        Do("tap 23", "frames 5");
        foreach (var (tap, key, value, text) in new[] {
            (60, 71, 1, "Steering Wheel: Arrows"), (60, 71, 2, "Steering Wheel: Gyro"), (60, 71, 0, "Steering Wheel: Rotate"),
            (61, 76, 3, "Traffic Density: High"), (61, 76, 1, "Traffic Density: Low"), (61, 76, 2, "Traffic Density: Normal"),
            (62, 77, -1, "Day/Night Cycle: Off"), (62, 77, 0, "Day/Night Cycle: On") })
        {
            Do("tap " + tap, "frames 5");
            Assert.Equal(value, Pref("Kyt" + key));
            Assert.Contains(text, Show());
        }
        Do("slide 0 0", "slide 1 1", "tap 69", "frames 5");
        Assert.Equal((1, 100), (Pref("Kyt78"), Pref("Kyt79")));
    }

    // A saved percentage comes back on the slider; an unset one (0) starts at half.
    [Theory]
    [InlineData(0, 0.5f)]
    [InlineData(1, 0.01f)]
    [InlineData(30, 0.3f)]
    public void SettingsSlidersStartFromTheSavedValue(int saved, float slider)
    {
        Play("Kyt78", saved, "Kyt79", saved);
        Assert.Equal(slider, Field<Transform>(My, "sesKont").GetComponent<Slider>().value, 3);
        Assert.Equal(slider, Field<Transform>(My, "dirKont").GetComponent<Slider>().value, 3);
    }

    // The engine's volume settles at the sound setting times its level: at half the setting, half the volume.
    [Fact]
    public void EngineVolumeFollowsTheSoundSetting()
    {
        Play();
        var volumes = new List<float>();
        foreach (var slider in new[] { "1", "0.375" })
        {
            Do("tap 23", "frames 5", "slide 0 " + slider, "tap 69", "frames 5");
            Drive();
            Do("frames 300");
            volumes.Add(Field<AudioSource>(Truck.GetComponent<AraciYapilandirIslet>(), "motorSesi").volume);
            Do("tap 21", "frames 5");
        }
        Assert.InRange(volumes[1] / volumes[0], 0.45f, 0.55f);
    }

    // Interstitials: at most one a minute (the minute counted from the show being scheduled), none in the first
    // minute of a first launch (IlkReklam unset); the show comes 0.8 s after the call.
    [Theory]
    [InlineData(0, "0 1 1 2")]
    [InlineData(1, "1 2 2 3")]
    public void InterstitialAtMostOneAMinute(int launchedBefore, string shownAt0s60s61s121s)
    {
        Saved("IlkReklam", launchedBefore);
        Menu();
        var ads = Find("AdmobObject").GetComponent<AdmobController>();
        var counts = new[] { 0, 2950, 0, 2950 }.Select(wait =>
        {
            Engine.Frames(wait);
            ads.admobInterstitial();
            Engine.Frames(50);
            return InterstitialAd.ShowCount;
        });
        Assert.Equal(shownAt0s60s61s121s, string.Join(" ", counts));
        Assert.Equal(1, Pref("IlkReklam"));
    }

    // Six rewarded videos a session, each paying 2000; after that the map offers none.
    [Fact]
    public void SixVideosASessionPay2000Each()
    {
        Play("Kyt61", 1000);
        int offered = 0;
        for (int i = 0; i < 7; i++)
        {
            Do("tap 29", "frames 30", "tap 21", "frames 10");
            if (!Tapped(14)) continue;
            offered++;
            Do("frames 10", "tap 109", "frames 30");
        }
        Assert.Equal((6, 6), (offered, RewardBasedVideoAd.Instance.ShowCount));
        Assert.Equal(13000, Pref("Kyt61"));
    }

    // The user id is drawn once (1..99,999,999), saved as KullaniciID and reused by later launches.
    [Theory]
    [InlineData(0)]
    [InlineData(4242)]
    public void AnalyticsUserIdIsKeptAcrossLaunches(int saved)
    {
        Saved("KullaniciID", saved);
        Menu();
        WaitForAnalytics();
        int id = Pref("KullaniciID");
        if (saved != 0) Assert.Equal(saved, id);
        Assert.InRange(id, 1, 99999999);
        Assert.Equal(id.ToString(), FirebaseAnalytics.UserId);
    }

    // Trucks 1 and 2 carry the pipe with dNo 1 (z 2.6), truck 3 both pipes (z 1.24, angled 174 and 186 degrees),
    // truck 0 none.
    [Theory]
    [InlineData(0, "")]
    [InlineData(2, "1:2.6:174")]
    [InlineData(3, "1:1.24:174 -1:1.24:186")]
    public void ExhaustPipesPerTruck(int truck, string pipes)
    {
        Play("Kyt50", truck);
        Drive();
        var onTruck = Emitters.Where(e => e.transform.parent != null && e.transform.parent.name == "Cekici" + truck)
            .OrderByDescending(e => e.dNo).ToList();
        Assert.Equal(pipes, string.Join(" ", onTruck.Select(e => e.dNo + ":" + e.transform.localPosition.z.ToString("0.##") + ":" + Mathf.Round(e.transform.localEulerAngles.y))));
        Assert.All(onTruck, e => Assert.True(e.GetComponent<ParticleSystem>().emissionRate > 0f));
        Assert.All(Emitters.Except(onTruck), e => Assert.False(e.GetComponent<ParticleSystem>().emission.enabled));
        Do("hold 1", "frames 100");   // under load the smoke lives longer than the 0.2 floor
        Assert.All(onTruck, e => Assert.True(e.GetComponent<ParticleSystem>().main.startLifetime.constant > 0.2f));
    }

    // After buying a truck 1-3 its pipe (dNo 1) moves onto it: from truck 0 the emitters sit at the scene root, from
    // truck 1 the pipe sits on the old truck, which the purchase destroys.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void ExhaustMovesOntoABoughtTruck(int from)
    {
        Play("Kyt61", 50000, "Kyt50", from);
        EnterShowroom();
        Do("tap 46", "frames 30", "tap 109", "frames 30", "tap 109", "frames 60");
        int bought = Pref("Kyt50");
        Assert.InRange(bought, 1, 3);
        Assert.NotEqual(from, bought);
        Assert.True(Emitters.Any(e => e.dNo == 1 && e.transform.parent == Find("Cekici" + bought).transform), "no pipe on truck " + bought);
    }
}
