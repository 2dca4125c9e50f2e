// Jobs 1-8 (menu, game start, play and map, driving, lights/signals/mirrors/camera) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from the fresh engine that GameTest's constructor prepares and plays only
/// through Player commands, then reads the result back from the show text, the prefs or the
/// scripts' own fields.
/// </summary>
public class MenuAndDrivingTests : GameTest
{
    /// <summary>
    /// Both this and Part go through Truck on every use, so they follow whichever truck Q.arac
    /// names at that moment.
    /// </summary>
    static AraciYapilandirIslet Phys => Truck.GetComponent<AraciYapilandirIslet>();
    /// <summary>
    /// Searches only under the truck's first child, by name or by slash path, and gives null when
    /// no such part is there.
    /// </summary>
    static Transform Part(string name) => Truck.GetChild(0).Find(name);
    static bool On(Transform t) => t.gameObject.activeSelf;
    static Texture Icon(Transform t) => t.GetComponent<RawImage>().texture;
    /// <summary>
    /// Calls Player directly rather than Do, because Do fails the test on exactly the "no active"
    /// reply this is waiting for; a button that does exist really gets tapped.
    /// </summary>
    static bool Missing(int button) => Player.Do("tap " + button).StartsWith("no active button");
    static int Scene() => SceneManager.GetActiveScene().buildIndex;
    // The three mirrors made on the truck: a renderer with its camera.
    static Transform[] Mirrors() => Enumerable.Range(0, Truck.childCount).Select(i => Truck.GetChild(i))
        .Where(t => t.GetComponent<Renderer>() != null && t.childCount > 0 && t.GetChild(0).GetComponent<Camera>() != null).ToArray();

    // Frames one at a time; true when the condition held in some frame.
    static bool Seen(int frames, Func<bool> cond)
    {
        bool seen = false;
        // The condition is tested after every single frame rather than once at the end, so a light
        // that blinks on for only a few frames still counts.
        for (int i = 0; i < frames; i++) { Engine.Frame(); seen |= cond(); }
        return seen;
    }

    // A first visit as a player makes it: start, the seven intro pages, the game scene.
    static void FirstVisit()
    {
        Menu();
        Do("tap 10", "frames 5");
        // Seven taps: the first six turn through the intro pages, and the seventh, on the last
        // page, starts the load that the 30 frames below let finish.
        for (int i = 0; i < 7; i++) Do("tap 109", "frames 5");
        Do("frames 30");
        Assert.Equal(1, Scene());
    }

    /// <summary>
    /// The pedal is released afterwards, so the truck coasts on from whatever speed those frames
    /// reached.
    /// </summary>
    static void Gas(int frames) => Do("hold 1", "frames " + frames, "release 1");

    // ---- one test per job ----

    [Fact]
    public void Job1_LanguageSwitchesTextsAndIsStored()
    {
        // This is a later visit, so the intro button 13 is present; on a first visit it is
        // missing, as MenuButtonsAndPathsFollowVisitAndStudioKey checks.
        Saved("Kyt10", 1);
        Menu();
        Assert.Contains("Dil :", Show());
        Do("tap 9", "frames 5");
        Assert.Contains("Language :", Show());
        // The switch is stored at once in Kyt9, and the button shows My.ico[1]; switching back
        // gives 0 and ico[0].
        Assert.Equal(1, Pref("Kyt9"));
        Assert.Same(My.ico[1], Icon(Find("DilSecButonu").transform));
        Do("tap 13", "frames 5");
        Assert.Contains("W e l c o m e !", Show());
        Do("tap 9", "frames 5", "tap 109", "frames 5");   // switched back while the intro shows: the next page is Turkish
        Assert.Contains("Bir şehirden aldığınız yükü", Show());
        Assert.Contains("Dil :", Show());
        Assert.Equal(0, Pref("Kyt9"));
        Assert.Same(My.ico[0], Icon(Find("DilSecButonu").transform));
    }

    [Fact]
    public void Job2_IntroOnFirstVisitShowsSevenPagesThenLoadsGame()
    {
        // With nothing saved this is a first visit, so start runs the intro instead of loading.
        Menu();
        Do("tap 10", "frames 5");
        var pages = new List<string> { Show() };
        for (int i = 0; i < 6; i++) { Do("tap 109", "frames 5"); pages.Add(Show()); }
        // Seven distinct texts show that each tap turned to a new page, while the scene stays 0
        // throughout.
        Assert.Equal(7, pages.Distinct().Count());
        Assert.Contains("H o ş  g e l d i n i z !", pages[0]);
        Assert.Contains("kazancınız bol olsun", pages[6]);
        Assert.Equal(0, Scene());
        // The tap on the last page starts loading, and once the game scene is in, Kyt10 holds 1.
        Do("tap 109", "frames 5");
        Assert.Contains("Yükleniyor...", Show());
        Do("frames 30");
        Assert.Equal(1, Scene());
        Assert.Equal(1, Pref("Kyt10"));
    }

    [Fact]
    public void Job3_StudioMessageSixPagesThenGone()
    {
        Saved("Kyt10", 1);
        Menu();
        Do("tap 16", "frames 5");
        var pages = new List<string> { Show() };
        // Five 108 taps step through pages two to six; every page carries the same header, but no
        // two are alike.
        for (int i = 0; i < 5; i++) { Do("tap 108", "frames 5"); pages.Add(Show()); }
        Assert.All(pages, p => Assert.Contains("lanroFen'un Mesajı", p));
        Assert.Equal(6, pages.Distinct().Count());
        Assert.Equal(0, Pref("Kyt1"));
        // The sixth tap, one past the last page, is the one that sets Kyt1 to 1.
        Do("tap 108", "frames 5");
        Assert.Equal(1, Pref("Kyt1"));
        Assert.Equal(1000f, Find("Mesajlar").transform.localPosition.y);   // the message moved off the screen
        Menu();   // next time the button is gone
        Assert.True(Missing(16));
    }

    [Fact]
    public void Job4_StartShowsLoadingAndLoadsGame()
    {
        Saved("Kyt10", 1);
        Menu();
        Do("tap 10", "frames 5");
        Assert.Contains("Yükleniyor...", Show());
        Assert.Equal(0, Scene());
        Do("frames 30");
        Assert.Equal(1, Scene());
        // Starting from a saved Kyt10 of 1 stores 2, whereas the intro path in Job2 stores 1. The
        // six zeros are the odometer digits, with no distance saved.
        Assert.Equal(2, Pref("Kyt10"));
        Assert.Contains("0 0 0 0 0 0", Show());
    }

    [Fact]
    public void Job5_GameStartBuildsSavedTruckAccessoriesAndHitchedLoad()
    {
        // Each saved value is checked where it surfaces: Kyt62 as Q.yakit, Kyt50 as Q.arac, Kyt65
        // on the odometer, Kyt61 in the money text, the Aksesuar keys as accessory children, and
        // Kyt52 1 as a trailer built at start.
        Game("Kyt50", 2, "Kyt70", 2, "Kyt61", 54321, "Kyt62", 120, "Kyt65", 123456,
             "Kyt52", 1, "Kyt51", 2, "Kyt54", 0, "Kyt55", 1, "Aksesuarruzgarlik", 2, "AksesuaraynaKrom", 1);
        Do("frames 20");
        var show = Show();
        Assert.Equal(2, Pref("Kyt10"));
        Assert.Contains("0 0 0 1 2 3", show);          // odometer: 123456 m
        Assert.InRange(Q.yakit, 119.9f, 120f);
        Assert.Equal(2, Q.arac);
        Assert.Equal(Color.blue, Part("Kabin").GetComponent<Renderer>().material.color);
        var wind = Part("Aksesuarlar").Find("Ruzgarliklar");
        Assert.Equal(new[] { "1" }, Enumerable.Range(0, wind.childCount).Select(i => wind.GetChild(i).name));
        Assert.Equal(1, Part("Aksesuarlar").Find("AynaKrom").childCount);
        Assert.Equal(3, Mirrors().Length);
        var trailer = Find("DorseYuk");
        Assert.NotNull(trailer);
        // The trailer follows the truck because the joint's connectedBody is the trailer's own
        // Rigidbody.
        Assert.Same(trailer.GetComponent<Rigidbody>(), Truck.GetComponent<ConfigurableJoint>().connectedBody);
        Assert.True(Find("ArkaFon").activeSelf);    // the map menu
        // Any position other than 1500 up counts as the destination marker being placed on the
        // map.
        Assert.NotEqual(Vector3.up * 1500, Field<Transform>(My, "hedefiGosterBut").localPosition);   // destination on the map
        Do("tap 29", "frames 30");
        show = Show();
        Assert.Contains("54 321 Tl", show);
        // These are the city names for the saved Kyt54 0 and Kyt55 1.
        Assert.Contains("Adana", show);
        Assert.Contains("Adıyaman", show);
    }

    [Fact]
    public void Job6_PlayThenBackToMapHoldsTruckAndSaves()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 200, "IlkReklam", 1);
        Do("tap 29", "frames 30");
        Assert.True(Find("PanelButonlar").activeSelf);
        Assert.False(Field<Transform>(My, "mnHarita").gameObject.activeSelf);
        Assert.Equal(12, Q.ekrNo);
        Do("frames 60");
        Assert.DoesNotContain("İlk yük istasyonu", Show());   // not a first visit
        Do("tap 20", "frames 80");
        Gas(500);
        Assert.True(Q.hiz > 10f);
        var mapPosBefore = Field<Transform>(My, "cekiciYeriBut").localPosition;
        // Tap 21 returns to the map: the truck turns kinematic, Kyt65 is saved, and the truck's
        // map marker moves to its new place.
        Do("tap 21", "frames 5");
        Assert.True(Find("ArkaFon").activeSelf);
        Assert.False(Field<Transform>(My, "mnOyun").gameObject.activeSelf);
        Assert.True(Truck.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Pref("Kyt65") > 0);
        Assert.NotEqual(mapPosBefore, Field<Transform>(My, "cekiciYeriBut").localPosition);
        var held = Truck.position;
        Do("frames 60");
        // Exact equality holds because a kinematic body that nothing moves keeps its position bit
        // for bit.
        Assert.Equal(held, Truck.position);
        // One interstitial is shown for this one return to the map, counted from the zero that the
        // base constructor sets.
        Assert.Equal(1, InterstitialAd.ShowCount);
        Assert.True(Field<Transform>(My, "videoBut").gameObject.activeSelf);
    }

    [Fact]
    public void Job7_DrivingEngineGasGearsFuelBrakeReverseHandbrakeHorn()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 200);
        Do("tap 29", "frames 30", "tap 20", "frames 30");
        var start = Field<Transform>(My, "calistirBut");
        // Thirty frames after tap 20 the start is still running (ico[68]); forty frames later it
        // has finished (ico[69], Q.start 3), so starting takes between 30 and 70 frames.
        Assert.Same(My.ico[68], Icon(start));
        Do("frames 40");
        Assert.Same(My.ico[69], Icon(start));
        Assert.Equal(3, Q.start);
        float fuel = Q.yakit;
        Do("hold 1", "frames 500");
        var speed = Field<Text>(My, "hizTx").text;
        Assert.True(int.Parse(speed) > 15, speed);
        Assert.Contains(speed, Show());
        // After 500 frames of gas, vts has gone above 2; in reverse, further down, it must be 1.
        Assert.True(Field<int>(Phys, "vts") > 2);
        Assert.True(Q.yakit < fuel);
        Assert.NotEqual(0f, Part("DevirMerkez").GetChild(0).localEulerAngles.z);
        Assert.NotEqual(0f, Part("HizMerkez").GetChild(0).localEulerAngles.z);
        // Holding control 2 lights LightStop within five frames; 150 frames of braking bring Q.hiz
        // under 1, and releasing turns the light off.
        Do("release 1", "hold 2", "frames 5");
        Assert.True(On(Part("LightStop")));
        Do("frames 150", "release 2", "frames 5");
        Assert.False(On(Part("LightStop")));
        Assert.True(Math.Abs(Q.hiz) < 1f);
        // Tap 22 at a stop toggles reverse, which lights LightGeriVites; gas then makes Q.hiz
        // negative, and the same tap after braking to a stop undoes it.
        Do("tap 22", "frames 5");
        Assert.True(On(Part("LightGeriVites")));
        Gas(150);
        Assert.True(Q.hiz < -2f);
        Assert.Equal(1, Field<int>(Phys, "vts"));
        Do("hold 2", "frames 200", "release 2", "tap 22", "frames 5");
        Assert.False(On(Part("LightGeriVites")));
        Do("tap 19", "frames 5", "hold 1");
        var hb = Field<Transform>(My, "elFreniBut").GetComponent<RawImage>();
        // With the handbrake on (tap 19) and the gas held, the button turns yellow within 80
        // frames and then red within 40 more, and the truck still stays under 1.
        Assert.True(Seen(80, () => hb.color.Equals(Color.yellow)));
        Assert.True(Seen(40, () => hb.color.Equals(Color.red)));
        Assert.True(Math.Abs(Q.hiz) < 1f);
        Do("release 1", "tap 19", "frames 5");
        Assert.Equal(Color.white, hb.color);
        // Holding control 5 starts korSesA in the first frame and korSesB a few frames later;
        // releasing stops korSesB and plays korSesC.
        Do("hold 5", "frames 1");
        Assert.True(Field<AudioSource>(Phys, "korSesA").isPlaying);
        Do("frames 5");
        Assert.True(Field<AudioSource>(Phys, "korSesB").isPlaying);
        Do("release 5", "frames 1");
        Assert.False(Field<AudioSource>(Phys, "korSesB").isPlaying);
        Assert.True(Field<AudioSource>(Phys, "korSesC").isPlaying);
        Do("tap 20", "frames 40");
        Assert.Equal(0, Q.start);
        Assert.Same(My.ico[68], Icon(start));
    }

    [Fact]
    public void Job8_LightsSignalsMirrorsAndCamera()
    {
        Game("Kyt52", 1, "Kyt51", 2, "Kyt54", 0, "Kyt55", 1, "Kyt61", 5000, "Kyt62", 200);
        Drive();
        var far = Part("LightFar");
        var trailer = Find("DorseYuk").GetComponentInChildren<DorseNitelikleri>();
        var farBut = Field<Transform>(My, "farBut");
        // Tap 40 cycles the headlights: first on together with the trailer's lightFar (ico[25]),
        // then the 95° beam (ico[67]), then both off.
        Do("tap 40", "frames 5");
        Assert.True(On(far) && trailer.lightFar.activeSelf);
        Assert.Same(My.ico[25], Icon(farBut));
        Do("tap 40", "frames 5");
        Assert.Equal(95f, far.Find("Spot Light").GetComponent<Light>().spotAngle);
        Assert.Same(My.ico[67], Icon(farBut));
        Do("tap 40", "frames 5");
        Assert.False(On(far) || trailer.lightFar.activeSelf);

        var left = Part("LightSinyalSol");
        var right = Part("LightSinyalSag");
        var tick = Field<AudioSource[]>(Phys, "sesler");
        // The left signal must go both on and off within 30-frame windows, so it blinks; its
        // trailer lamp and both tick sources must appear too, while the right signal stays dark.
        Do("tap 41", "frames 2");
        Assert.True(Seen(30, () => On(left)) && Seen(30, () => !On(left)));
        Assert.True(Seen(30, () => trailer.lightSinyalSol.activeSelf));
        Assert.True(Seen(30, () => tick[0].isPlaying) && Seen(30, () => tick[1].isPlaying));
        Assert.False(Seen(60, () => On(right)));
        Do("tap 41", "frames 30");
        Assert.False(Seen(60, () => On(left)));
        // Tap 42 must light both sides and turn the hazard button red in the same frame; the
        // second tap 42 turns the hazards off again.
        Do("tap 42", "frames 2");
        var hazard = Field<Transform>(My, "dortluBut").GetComponent<RawImage>();
        Assert.True(Seen(60, () => On(left) && On(right) && hazard.color.Equals(Color.red)));
        Do("tap 42", "frames 5");

        Do("tap 104", "frames 5");
        Assert.Equal(1, Q.camModu);
        var mirrors = Mirrors();
        Assert.Equal(new[] { true, true, false }, mirrors.Select(On));
        // In the cab view, tap 24 steps the mirror pattern through (on, on, off), (on, off, on)
        // and all off; the view outside the cab hides every mirror, and the chosen pattern comes
        // back with the cab view.
        Do("tap 24", "frames 5");
        Assert.Equal(new[] { true, false, true }, mirrors.Select(On));
        Do("tap 104", "frames 5");
        Assert.Equal(new[] { false, false, false }, mirrors.Select(On));
        Do("tap 104", "frames 5");   // back in the cab: the mode is kept
        Assert.Equal(new[] { true, false, true }, mirrors.Select(On));
        Do("tap 24", "frames 5");
        Assert.Equal(new[] { false, false, false }, mirrors.Select(On));
        Do("tap 24", "frames 5", "tap 104", "frames 5");
        Assert.Equal(2, Q.camModu);
        Assert.Equal(new[] { false, false, false }, mirrors.Select(On));

        var cam = Find("Main Camera").transform;
        Do("frames 30");
        // The distance to KTObjesi is the measure the zoom check below compares against.
        float yaw = cam.eulerAngles.y, dist = Vector3.Distance(cam.position, Find("KTObjesi").transform.position);
        // This one-finger drag goes 200 px across, in 20 px steps with a frame each, and must turn
        // the yaw by more than 5°, both at y 500 and at y 100.
        Do("touch 0 640 500 Began", "frames 1");
        for (int x = 660; x <= 840; x += 20) Do($"touch 0 {x} 500 Moved", "frames 1");
        Do("touch 0 840 500 Ended", "frames 30");
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(yaw, cam.eulerAngles.y)) > 5f, "drag turns the camera");
        yaw = cam.eulerAngles.y;
        Do("touch 0 640 100 Began", "frames 1");
        for (int x = 660; x <= 840; x += 20) Do($"touch 0 {x} 100 Moved", "frames 1");
        Do("touch 0 840 100 Ended", "frames 30");
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(yaw, cam.eulerAngles.y)) > 5f, "a drag low on the screen turns it too");
        // For the pinch, finger 0 stays at 600 while finger 1 moves from 680 to 1000, so the
        // spread grows from 80 px to 400 px; the camera must end closer than 80% of its earlier
        // distance.
        Do("touch 0 600 500 Began", "frames 1", "touch 0 600 500 Stationary", "touch 1 680 500 Began", "frames 1");
        for (int x = 720; x <= 1000; x += 40) Do("touch 0 600 500 Stationary", $"touch 1 {x} 500 Moved", "frames 1");
        Do("touch 0 600 500 Ended", "touch 1 1000 500 Ended", "frames 30");
        Assert.True(Vector3.Distance(cam.position, Find("KTObjesi").transform.position) < dist * 0.8f, "spreading two fingers zooms in");
    }

    // ---- the rules the jobs rest on ----

    [Fact]
    public void MenuButtonsAndPathsFollowVisitAndStudioKey()
    {
        Menu();   // first visit: no intro or studio button, start runs the intro (Job2)
        Assert.True(Missing(13));
        Assert.True(Missing(16));

        // The prefs are cleared between the parts so that each menu load sees only the keys saved
        // right after.
        PlayerPrefs.DeleteAll();
        Saved("Kyt10", 1);
        Menu();   // later visit: the intro (13) is shown again but closes back to the menu
        Do("tap 13", "frames 5");
        for (int i = 0; i < 7; i++) Do("tap 109", "frames 5");
        Do("frames 30");
        // After the seventh intro tap the scene stays 0, and Mesajlar lies at y 1000, as after the
        // studio message in Job3.
        Assert.Equal(0, Scene());
        Assert.Equal(1000f, Find("Mesajlar").transform.localPosition.y);
        Do("tap 10", "frames 5");   // and start loads at once
        Assert.Contains("Yükleniyor...", Show());

        PlayerPrefs.DeleteAll();
        // A Kyt10 of 3 also counts as a later visit, so the intro button stays; only Kyt1 removes
        // button 16.
        Saved("Kyt10", 3, "Kyt1", 1);
        Menu();   // studio message read: its button is gone, the intro stays
        Assert.True(Missing(16));
        Do("tap 13", "frames 5");
        Assert.Contains("H o ş  g e l d i n i z !", Show());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FirstVisitGives10000AndQuarterTankLaterVisitKeepsSavedState(bool first)
    {
        // Both cases save the same keys: a first visit overwrites them with 10000 and 75, while a
        // later one (Game saves Kyt10 1) keeps 3 and 0.
        Saved("Kyt61", 3, "Kyt62", 0, "Kyt52", -1);
        if (first) FirstVisit(); else Game();
        Assert.Equal(first ? 10000 : 3, Pref("Kyt61"));
        Assert.Equal(first ? 75 : 0, Pref("Kyt62"));   // a quarter of the 300 L tank
        Assert.Equal(-1, Pref("Kyt52"));
        Do("tap 29", "frames 70");
        if (first)
        {
            Assert.Contains("İlk yük istasyonu", Show());
            Assert.Contains("10 000 Tl", Show());
        }
        else
        {   // an empty tank on a later visit: the can, a forced refuel of a quarter tank at double price
            Assert.Contains("ZORUNLU YAKIT ALIMI", Show());
            Assert.InRange(Q.yakit, 74.9f, 75f);
            // 75 × 6.4 × 2 = 960, so 3 − 960 = −957: the forced refuel can leave the money below
            // zero.
            Assert.Equal(3 - (int)(75 * 6.4f * 2), Pref("Kyt61"));
        }
    }

    [Fact]
    public void CruiseOnlyAbove32AndGearsAndBurnFollowSpeed()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 300);
        Drive();
        var cruise = Find("HizSabitleBut").GetComponent<RawImage>();
        // This measures the burn over 100 frames with the engine running and no gas, as the base
        // for the comparison at speed.
        float idle = Q.yakit;
        Do("frames 100");
        idle -= Q.yakit;
        // A tap 25 below 32 is ignored, so sbtHiz keeps 300 and the button stays white.
        Do("hold 1", "frames 500", "tap 25", "frames 2");   // about 20 km/h: no cruise
        Assert.InRange(Q.hiz, 10f, 31f);
        Assert.Equal(300, Field<int>(Phys, "sbtHiz"));
        Assert.Equal(Color.white, cruise.color);
        // The gas stays on in 50-frame steps until Q.hiz passes 34, for at most 1500 frames.
        for (int i = 0; i < 30 && Q.hiz < 34f; i++) Do("frames 50");
        int gear = Field<int>(Phys, "vts");
        Assert.True(gear >= 5, "gear " + gear);
        float burn = Q.yakit;
        Do("frames 100");
        burn -= Q.yakit;
        Assert.True(burn > 2 * idle, $"burn {burn} idle {idle}");
        // Cruise set above 32 turns the button green and holds Q.hiz within 3 for 300 frames
        // without gas; two frames of brake cancel it, putting sbtHiz back to 300 and the button
        // back to white.
        Do("tap 25", "frames 2", "release 1");
        Assert.Equal(Color.green, cruise.color);
        float held = Q.hiz;
        Do("frames 300");   // no gas: the speed is held
        Assert.InRange(Q.hiz, held - 3f, held + 3f);
        Do("hold 2", "frames 2");
        Assert.Equal(300, Field<int>(Phys, "sbtHiz"));
        Assert.Equal(Color.white, cruise.color);
        Do("frames 300", "release 2");
        Assert.True(Field<int>(Phys, "vts") < gear - 1);   // shifted down while slowing
    }

    [Fact]
    public void TurnSignalCancelsOnlyAfterItsOwnTurn()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 300, "Kyt71", 1);   // arrow steering
        Drive();
        // After tap 41 sinyal is 1, with hazards it is 2, and 0 means off.
        Func<int> signal = () => Field<int>(My, "sinyal");
        // An 8-frame left correction and a 30-frame right turn both leave the left signal on; only
        // the 30-frame left turn then cancels it.
        Do("tap 41", "frames 2", "hold 3", "frames 8", "release 3", "frames 10");   // a small correction
        Assert.Equal(1, signal());
        Do("hold 4", "frames 30", "release 4", "frames 10");   // a turn the other way
        Assert.Equal(1, signal());
        Do("hold 3", "frames 30", "release 3", "frames 2");    // the turn it signalled
        Assert.Equal(0, signal());
        Assert.False(Seen(50, () => On(Part("LightSinyalSol"))));
        Assert.Same(My.ico[21], Icon(Field<Transform>(My, "solSinBut")));
        // The right signal (tap 43) likewise cancels after its own turn, made with control 4.
        Do("tap 43", "frames 2", "hold 4", "frames 30", "release 4", "frames 2");
        Assert.Equal(0, signal());
        Do("tap 42", "frames 2", "hold 3", "frames 30", "release 3", "hold 4", "frames 30", "release 4", "frames 2");
        Assert.Equal(2, signal());   // hazards stay on
    }

    [Fact]
    public void HeadlightModesCycleAndRestoreTheBeam()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 300);
        Drive();
        var far = Part("LightFar");
        var spot = far.Find("Spot Light").GetComponent<Light>();
        var seen = new List<(bool, float, float, float)>();
        for (int i = 0; i < 6; i++)
        {
            Do("tap 40", "frames 3");
            seen.Add((On(far), spot.intensity, spot.range, spot.spotAngle));
        }
        // seen[0] is the normal beam; the second and fifth taps give the doubled intensity.
        float normal = seen[0].Item2;
        Assert.Equal(new[] { true, true, false, true, true, false }, seen.Select(s => s.Item1));
        Assert.Equal(new[] { normal, 2 * normal, normal, normal, 2 * normal, normal }, seen.Select(s => s.Item2));
        // The doubled state has range 1000 and angle 95, while the normal state has 200 and 112.
        Assert.Equal((1000f, 95f), (seen[4].Item3, seen[4].Item4));
        Assert.Equal((200f, 112f), (seen[3].Item3, seen[3].Item4));
    }

    // The springs' target is a fraction of the travel: the rear wheels rest at half of it, the front ones near half.
    [Fact]
    public void SpringsRestNearHalfTravel()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 300);
        Drive();
        var wheels = Field<WheelCollider[]>(Truck.GetComponent<AraciYapilandirIslet>(), "WelCol");
        // wheels[2] must sit at exactly 0.5 to three places, while wheels[0] is allowed anywhere
        // between 0.3 and 0.7.
        Assert.Equal(0.5f, wheels[2].suspensionSpring.targetPosition, 3);
        Assert.InRange(wheels[0].suspensionSpring.targetPosition, 0.3f, 0.7f);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void SteeringFollowsTheSetting(int mode)
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 300, "Kyt71", mode);
        Drive();
        // dirSaga sits at y −300 only with arrow steering, and the gyro is enabled only for mode
        // 2.
        Assert.Equal(mode == 1 ? -300f : -1500f, Find("dirSaga").transform.localPosition.y);
        Assert.Equal(mode == 2, Input.gyro.enabled);
        var wheels = Field<WheelCollider[]>(Phys, "WelCol");
        var steers = new List<float>();
        foreach (var way in new[] { "arrows", "tilt", "wheel" })
        {
            if (way == "arrows")
            {   // the arrows lie off the screen unless chosen
                // This calls Player directly, because outside mode 1 "hold 4" must answer "no
                // active control 4", which Do would reject.
                Assert.Equal(mode == 1 ? "" : "no active control 4", Player.Do("hold 4"));
                Do("frames 20");
            }
            if (way == "tilt") Do("tilt 0.3", "frames 20");
            if (way == "wheel")
            {   // a finger turns the wheel (centre 185,160 on the screen) clockwise from its top
                // The finger starts at the wheel's top (185, 300), then a goes from 15° to 165° in
                // 15° steps, placing it at (185 + 140 sin a, 160 + 140 cos a): a = 90 gives (325,
                // 160), and a = 165 gives about (221, 25).
                Do("touch 0 185 300 Began", "frames 1");
                for (int a = 15; a <= 165; a += 15)
                    Do($"touch 0 {185 + 140 * Mathf.Sin(a * Mathf.Deg2Rad):F0} {160 + 140 * Mathf.Cos(a * Mathf.Deg2Rad):F0} Moved", "frames 1");
                Do("touch 0 185 20 Stationary", "frames 1");
            }
            steers.Add(wheels[1].steerAngle);
            if (way == mode switch { 0 => "wheel", 1 => "arrows", _ => "tilt" })
            {
                // For the chosen way, both wheels must steer positive, with wheels[1] turned
                // further than wheels[0], and the Direksiyon part must have turned.
                Assert.True(wheels[1].steerAngle > wheels[0].steerAngle && wheels[0].steerAngle > 0f, $"{wheels[0].steerAngle} {wheels[1].steerAngle}");
                Assert.NotEqual(0f, Part("Direksiyon").localEulerAngles.z);
            }
            Player.Do("release 4");
            // Every way is undone and given 80 frames, so Q.cr2 is back near zero before the next
            // way is tried.
            Do("tilt 0", "touch 0 185 20 Ended", "frames 80");
            Assert.InRange(Q.cr2, -0.05f, 0.05f);
        }
        // Only the chosen way may steer wheels[1] past 2°; the other two ways must leave it under
        // that.
        Assert.Equal(new[] { mode == 1, mode == 2, mode == 0 }, steers.Select(a => a > 2f));
    }
}
