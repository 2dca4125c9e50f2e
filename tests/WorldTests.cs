// Jobs 9-12 (road streaming, traffic, traffic lights, day/night clock) and the rules they rest on.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    static mapManager Map => Find("YonetimMerkezi").GetComponent<mapManager>();
    static Harita Data => Find("YonetimMerkezi").GetComponent<Harita>();
    static GameTimeController Clock => Find("YonetimMerkezi").GetComponent<GameTimeController>();
    // The marker the streaming and traffic follow (the truck's cab point), in map space (world less the re-centring offset).
    static Vector3 TruckMap => Find("car").transform.position - Map.getOffset();
    static Vector3 MapPos(Transform t) => t.position - Map.getOffset();
    static string[] Roots(string prefix) => Engine.RootObjects.Select(g => g.name).Where(n => n.StartsWith(prefix)).OrderBy(n => n).ToArray();
    static carIntelligence[] Cars => UnityEngine.Object.FindObjectsOfType<carIntelligence>().Where(c => c.transform.position.y > -1f).ToArray();
    static object Call(object o, string method) => o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, null);
    static void Until(float time) { while (Time.time < time) Engine.Frame(); }

    // A pole of junction 5's lights as a player sees it: lamps R, Y, G lit, c when its stop-line collider is up.
    static string Pole(int yaw)
    {
        var d = Find("Kavsak5").transform.Find("TrafikIsiklari(Clone)").Find("Direk" + yaw);
        return string.Concat(new[] { "Kirmizi", "Sari", "Yesil", "Collider" }.Where(n => d.Find(n).gameObject.activeSelf).Select(n => n == "Collider" ? 'c' : n == "Sari" ? 'Y' : n[0] == 'K' ? 'R' : 'G'));
    }

    // The interior pieces (4..len-5) the window rule keeps for a truck at p on road r: a piece stays while a neighbour point is within 240.
    static string[] Window(int r, Vector3 p)
    {
        var pos = Data.roadList[r].pos;
        bool near(int i) => (pos[i] - new Vector2(p.x, p.z)).magnitude < 240f;
        return Enumerable.Range(4, pos.Length - 8).Where(m => near(m - 1) || near(m + 1)).Select(m => "Yol" + (r * 1000 + m)).ToArray();
    }

    [Fact]
    public void Job9_RoadStreamingThroughJunction5()
    {
        Game("Kyt76", 1);
        // Default start: road 18 point 23 heading north; the pieces around and junction 5 ahead (points 25-27) with its lights,
        // barriers, the station, fuel station, showroom and the six signs on the right.
        Assert.Equal(new[] { "Yol18020", "Yol18021", "Yol18022", "Yol18023", "Yol18024" }, Roots("Yol"));
        var junction = Find("Kavsak5").transform;
        Assert.NotNull(junction.Find("TrafikIsiklari(Clone)"));
        Assert.Equal(4, Enumerable.Range(0, junction.childCount).Count(i => junction.GetChild(i).name == "KavsakBariyer"));
        foreach (var side in new[] { "Istasyon(Clone)", "Benzinlik(Clone)", "Galeri(Clone)", "Tabela91(Clone)", "Tabela96(Clone)" })
            Assert.NotNull(Find(side));
        string signs = Show();
        foreach (var text in new[] { "Merkez", "Antalya", "Otogar", "Ankara\\nAntalya\\nArtvin", "1\\n28\\n56", "ANKARA", "Nüfus\\n5.700.000" })
            Assert.Contains(text, signs);
        Drive();
        Assert.Equal(new Vector3(0f, 0f, -10896f), Map.getOffset());   // re-centred in the first second: the start lies 10890 north
        Do("hold 1", "frames 3100");
        // Past node 5 the truck is on road 5: its pieces ahead, road 18 and junction 5 gone, re-centred again past 700.
        Assert.True(TruckMap.z > 11700f, TruckMap.ToString());
        Assert.Equal(Window(5, TruckMap), Roots("Yol"));
        Assert.Null(Find("Kavsak5"));
        Assert.Equal(-11872f, Map.getOffset().z);
        Assert.True(Find("car").transform.position.magnitude < 700f);
        Assert.Equal(5, Pref("Pos1"));
    }

    [Fact]
    public void Job10_TrafficKeepsLanesLightsUpAtNightQueuesAndLeavesBeyond400()
    {
        Game("GameTime", 1141);   // 19:01: after 18:00 cars drive with their lights on
        Drive();
        var far = new System.Collections.Generic.HashSet<carIntelligence>();
        for (int i = 0; i < 24; i++)
        {
            Do("frames 50");
            foreach (var c in Cars) if ((c.transform.position - Find("car").transform.position).magnitude > 400f) far.Add(c);
        }
        Assert.True(Cars.Length >= 3, Cars.Length + " cars");
        foreach (var c in Cars)
        {
            var p = MapPos(c.transform);
            Assert.True(Math.Abs(Math.Abs(p.x) - 1.85f) < 0.3f || Math.Abs(Math.Abs(p.x) - 5.55f) < 0.3f, "lane " + p);
            Assert.True(p.x > 0 ? c.transform.forward.z > 0.9f : c.transform.forward.z < -0.9f, "keeps right " + p);
            Assert.True(c.farHalo.activeSelf && c.farYuzey.activeSelf);
        }
        // The truck stands on the road: a car in its lane has stopped just behind it.
        var queued = Cars.First(c => MapPos(c.transform).x > 0 && TruckMap.z - MapPos(c.transform).z is > 0f and < 15f);
        float z = MapPos(queued.transform).z;
        Do("frames 50");
        Assert.Equal(z, MapPos(queued.transform).z, 1);
        // Cars seen more than 400 away are gone at the next check (every 5 s).
        Do("frames 260");
        Assert.NotEmpty(far);
        Assert.All(far, c => Assert.False(c));
    }

    [Fact]
    public void Job11_LightsTakeTurnsAndRedHoldsTraffic()
    {
        // On road 5 facing north, the truck backs a little toward junction 5 behind it and stops; southbound traffic passes it.
        Game("Pos1", 5, "Pos2", 5, "Pos3", 0);
        Drive();
        Do("tap 22", "frames 5", "hold 1", "frames 400", "release 1", "hold 2");
        Until(9f);
        Assert.Equal(new[] { "Rc", "G", "Rc", "Rc" }, new[] { 0, 90, 180, 270 }.Select(Pole));
        Until(16.3f);
        Assert.Equal("Yc", Pole(90));
        Until(26f);
        Assert.Equal(new[] { "Rc", "Rc", "G", "Rc" }, new[] { 0, 90, 180, 270 }.Select(Pole));
        Until(45f);
        Assert.Equal(new[] { "Rc", "Rc", "Rc", "G" }, new[] { 0, 90, 180, 270 }.Select(Pole));
        // Southbound traffic waits before pole 90's stop line while it is red ...
        float line = MapPos(Find("Kavsak5").transform.Find("TrafikIsiklari(Clone)/Direk90/Collider")).z;
        var waiting = Cars.FirstOrDefault(c => MapPos(c.transform).x < 0 && MapPos(c.transform).z - line is > 0f and < 8f);
        Assert.NotNull(waiting);
        float z = MapPos(waiting.transform).z;
        Do("frames 50");
        Assert.Equal(z, MapPos(waiting.transform).z, 1);
        // ... and drives on when it turns green again after the other three.
        Until(77f);
        Assert.Equal("G", Pole(90));
        Assert.True(!waiting || MapPos(waiting.transform).z < line - 5f);
    }

    [Fact]
    public void Job12_ClockRunsFrom1400AndStopsWhenTurnedOff()
    {
        Game("Kyt62", 400);   // no clock saved yet: it starts at 14:00, saves, and ticks at once
        Drive();
        Assert.Contains("14:01", Show());
        Assert.Equal(842, Pref("GameTime"));   // 14:01 is a save minute, stored as minute + 1
        Do("frames 310");
        Assert.Contains("14:02", Show());
        Do("tap 21", "frames 10", "tap 23", "frames 5", "tap 62", "frames 5");
        Assert.Contains("Gece/Gündüz: Kapalı", Show());
        Assert.Equal(-1, Pref("Kyt77"));
        Do("tap 69", "frames 5");
        Drive();
        Assert.DoesNotContain("14:0", Show());
        Sun(new Vector3(114f, -90f, 0f), new Color(1f, 0.8933f, 0.8133f), 0.04f, 4.1333f, 1.1067f, 1.22f);   // 14:00
        Do("frames 600");
        Assert.Equal(840, Clock.readGameTime());
        Assert.Equal(842, Pref("GameTime"));
    }

    static void Sun(Vector3 euler, Color colour, float size, float convergence, float atmosphere, float exposure, float intensity = float.NaN)
    {
        var sun = Find("Gunes");
        Assert.True(Quaternion.Angle(Quaternion.Euler(euler), sun.transform.rotation) < 0.5f, sun.transform.eulerAngles.ToString());
        var light = sun.GetComponent<Light>();
        Assert.Equal(new[] { colour.r, colour.g, colour.b }, new[] { light.color.r, light.color.g, light.color.b }, (a, b) => Math.Abs(a - b) < 0.01f);
        var sky = RenderSettings.skybox;
        Assert.Equal(new[] { size, convergence, atmosphere, exposure },
            new[] { "_SunSize", "_SunSizeConvergence", "_AtmosphereThickness", "_Exposure" }.Select(sky.GetFloat), (a, b) => Math.Abs(a - b) < 0.002f);
        if (!float.IsNaN(intensity)) Assert.Equal(intensity, light.intensity, 2);
    }

    // Saved clock value = minute + 1, so the first tick shows the given minute.
    [Theory]
    [InlineData(135, "02:15", 175f, 225f, 0.2f, 0.2f, 0.4f, 0.025f, 10f, 0.15f, 1f, float.NaN)]       // night: only the sun moves
    [InlineData(300, "05:00", -10f, -90f, 0.6f, 0.4f, 0.35f, 0.0325f, 5.875f, 0.775f, 1f, float.NaN)]  // dawn, half way
    [InlineData(525, "08:45", 45f, -90f, 1f, 0.8f, 0.65f, 0.04f, 3.375f, 1.2f, 1.15f, float.NaN)]     // morning, half way
    [InlineData(945, "15:45", 135f, -90f, 1f, 0.8f, 0.65f, 0.04f, 3.375f, 1.2f, 1.15f, float.NaN)]    // afternoon mirrors the morning
    [InlineData(1200, "20:00", 190f, -90f, 0.6f, 0.4f, 0.35f, 0.0325f, 5.875f, 0.775f, 1f, 0.55f)]     // dusk dims the light
    [InlineData(1230, "20:30", 200f, 90f, 0.2f, 0.2f, 0.4f, 0.025f, 10f, 0.15f, 1f, 0.1f)]             // night begins at its darkest
    public void ClockPhasesSetSunSkyAndLight(int minute, string clock, float x, float y, float r, float g, float b,
        float size, float convergence, float atmosphere, float exposure, float intensity)
    {
        Game("GameTime", minute);
        Drive();
        Assert.Contains(clock, Show());
        Sun(new Vector3(x, y, 0f), new Color(r, g, b), size, convergence, atmosphere, exposure, intensity);
    }

    [Fact]
    public void ClockSavesEvery15MinutesAndWrapsAtMidnight()
    {
        Game("GameTime", 1440);   // 23:59 saved: the first tick wraps to 00:00, not a save minute
        Drive();
        Assert.Contains("00:00", Show());
        Assert.Equal(1440, Pref("GameTime"));
        Do("frames 310");
        Assert.Contains("00:01", Show());
        Assert.Equal(2, Pref("GameTime"));
        Do("frames 300");
        Assert.Contains("00:02", Show());
        Assert.Equal(2, Pref("GameTime"));
    }

    [Fact]
    public void DayNightOffHoldsTheSunAt1400UntilTurnedOn()
    {
        Game("Kyt77", -1, "GameTime", 300);   // off in the settings, 04:59 saved
        Sun(new Vector3(114f, -90f, 0f), new Color(1f, 0.8933f, 0.8133f), 0.04f, 4.1333f, 1.1067f, 1.22f);
        Do("frames 400");
        Assert.Equal(840, Clock.readGameTime());
        Assert.Equal(300, Pref("GameTime"));
        Do("tap 23", "frames 5", "tap 62", "frames 5", "tap 69", "frames 5");
        Assert.Equal(0, Pref("Kyt77"));
        Drive();
        Assert.Contains("05:00", Show());   // the saved time comes back
        Sun(new Vector3(-10f, -90f, 0f), new Color(0.6f, 0.4f, 0.35f), 0.0325f, 5.875f, 0.775f, 1f);
    }

    [Theory]
    [InlineData(0, 0, 30)]   // nothing saved: medium
    [InlineData(1, 3, 50)]
    [InlineData(2, 1, 20)]
    [InlineData(3, 2, 30)]
    public void TrafficCapFollowsDensitySetting(int taps, int saved, int cap)
    {
        Game();
        Do("tap 23", "frames 5");
        for (int i = 0; i < taps; i++) Do("tap 61", "frames 5");
        Assert.Equal(saved, Pref("Kyt76"));
        for (int i = 0; i < 60; i++) Call(Map, "trafficController");
        Assert.Equal(cap, Field<int>(Map, "totalNumCars"));
        int cars = UnityEngine.Object.FindObjectsOfType<carIntelligence>().Length;
        Call(Map, "trafficController");
        Assert.Equal(cars, UnityEngine.Object.FindObjectsOfType<carIntelligence>().Length);
    }

    // A crashed car at rest with a slight tilt below 0 (359 degrees) counts as upright and is put back on its way.
    [Fact]
    public void CrashedCarAtRestTiltedJustUnderZeroDrivesOn()
    {
        Game();
        Drive();
        var car = Cars.First();
        var body = car.GetComponent<Rigidbody>();
        body.isKinematic = false;
        body.velocity = Vector3.zero;
        car.transform.eulerAngles = new Vector3(359f, car.transform.eulerAngles.y, 358f);
        Call(car, "TekrarHareketEt");
        Assert.True(body.isKinematic);
    }

    [Fact]
    public void TrafficCountMatchesTheCarsAfterAMapVisit()
    {
        Game();
        Drive();
        // The map is opened just as a car comes out at a window end: there it waits, and the new cars coming out on the
        // map remove themselves at once.
        int before = UnityEngine.Object.FindObjectsOfType<carIntelligence>().Length;
        while (UnityEngine.Object.FindObjectsOfType<carIntelligence>().Length <= before) Engine.Frame();
        Do("frames 1", "tap 21", "frames 1000");
        Assert.Equal(UnityEngine.Object.FindObjectsOfType<carIntelligence>().Length, Field<int>(Map, "totalNumCars"));
    }

    [Fact]
    public void TrafficLightSequenceAndStopLineCollider()
    {
        Game();   // on the map; junction 5 is built with the scene and its lights run
        var log = new[] { 0, 90, 180, 270 }.ToDictionary(y => y, y => new System.Collections.Generic.List<(float t, string s)> { (0f, "Rc") });
        while (Time.time < 40f)
        {
            Engine.Frame();
            foreach (var (yaw, states) in log)
            {
                string s = Pole(yaw);
                if (s != states[^1].s) states.Add((Time.time, s));
                // The stop line is blocked on yellow and red, open on red-yellow and green.
                Assert.Equal(s == "Yc" || s == "Rc", s.Contains('c'));
            }
            Assert.True(log.Keys.Count(y => Pole(y) == "G") <= 1);
        }
        Assert.Equal(new[] { "Rc", "RY", "G", "Yc", "Rc" }, log[90].Select(e => e.s));
        Assert.Equal(new[] { "Rc", "RY", "G", "Yc", "Rc" }, log[180].Select(e => e.s));
        Assert.Equal(new[] { "Rc", "RY", "G" }, log[270].Select(e => e.s));
        Assert.Equal(new[] { "Rc" }, log[0].Select(e => e.s));
        // Green asked for at start: red-yellow 1.3 s, green until 15 s, yellow 2 s, red; the next pole starts 3 s after the red request.
        float start = log[90][2].t - 1.3f;
        Assert.Equal(new[] { 1.3f, 15f, 17f, 18f, 19.3f, 33f, 35f, 36f, 37.3f },
            log[90].Skip(2).Concat(log[180].Skip(1)).Concat(log[270].Skip(1)).Select(e => e.t - start), (a, b) => Math.Abs(a - b) < 0.05f);
    }

    [Theory]
    [InlineData(1)]   // inner lane: left or straight
    [InlineData(2)]   // outer lane: right or straight
    public void TrafficTurnChosenAtAJunctionByAngle(int lane)
    {
        Game();
        Drive();
        var car = UnityEngine.Object.Instantiate(Map.carPrefabs[0]).GetComponent<carIntelligence>();
        car.initCarPos(18, 20, 1, 20f, lane);
        Engine.Frame();   // its Start
        // Junction 5 made a crossing: a road east and one west join the north-south roads 18 (arriving) and 5.
        int east = Data.roadList.Length, west = east + 1;
        Vector2[] Arm(int dx) => Enumerable.Range(0, 29).Select(i => new Vector2(dx * (10 + 80 * i), 11300)).ToArray();
        Data.roadList = Data.roadList.Concat(new[] { new Harita.road(5, 0, Arm(1)), new Harita.road(5, 0, Arm(-1)) }).ToArray();
        Data.nodeList[5].connections = new[,] { { 4, 18 }, { 6, 5 }, { 0, east }, { 0, west } };
        var chosen = new System.Collections.Generic.List<int>();
        for (int i = 0; i < 30; i++)
        {
            car.initCarPos(18, 27, 1, 20f, lane);   // on the last piece before node 5, heading north
            Call(car, "updateCurrentPoints");
            typeof(carIntelligence).GetField("hedefHiz", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(car, 20f);
            for (int k = 0; k < 25 && car.currentRoadID == 18; k++) car.getNextPoint();
            chosen.Add(car.currentRoadID);
            Assert.Equal(0, car.currentRoadSegment);   // each road is entered at its node-5 end
            Assert.Equal(car.currentRoadID == 5 ? 20f : 0f, Field<float>(car, "hedefHiz"));   // a turn stops the car first
        }
        int turn = lane == 1 ? west : east, straight = chosen.Count(r => r == 5), turned = chosen.Count(r => r == turn);
        Assert.Equal(30, straight + turned);
        Assert.True(lane == 1 ? turned > 0 && turned < straight : straight > 0 && turned > straight, turned + " turned");
    }

    [Theory]
    [InlineData(91, "S.is.lixC.ankayaxU.sku.dar", "SolYon=Şişli", "DuzYon=Çankaya", "SagYon=Üsküdar")]
    [InlineData(91, "Merkez,O.demis.", "DuzYon=Merkez\nÖdemiş", "SolYon=", "SagYon=")]   // one group: straight only
    [InlineData(91, "S.is.lixxU.sku.dar", "SolYon=Şişli", "DuzYon=", "SagYon=Üsküdar")]      // straight left empty
    [InlineData(92, "Ig.di.rxGo.ksun", "SolYon=Iğdır", "SagYon=Göksun")]
    [InlineData(93, "I.zmirxDOG.U", "DuzYon=İzmir", "SagYon=DOĞU")]
    [InlineData(94, "Akc.akalexKu.c.u.k", "SolYon=Akçakale", "DuzYon=Küçük")]
    [InlineData(95, "Ki.rs.ehir,Nig.dex120,245", "Sehir=Kırşehir\nNiğde", "Mesafe=120\n245")]
    [InlineData(96, "C.orumxNu.fus,530.000", "Sehir=ÇORUM", "Nufus=Nüfus\n530.000")]
    public void SignTextsSplitAndDecodeLetterCodes(int id, string extra, params string[] texts)
    {
        Game();
        var piece = new GameObject("Yol").transform;
        Find("YonetimMerkezi").GetComponent<RoadGenerator>().objeEkle(piece, id, 0f, Vector2.zero, extra);
        foreach (var kv in texts.Select(t => t.Split('=')))
            Assert.Equal(kv[1], piece.GetChild(0).Find(kv[0]).GetComponent<TextMesh>().text ?? "");
    }

    // A piece whose control polygon is under 8 long still gets one step, and no vertex is NaN.
    [Fact]
    public void ShortRoadPieceHasFiniteVertices()
    {
        Game();
        var roads = Find("YonetimMerkezi").GetComponent<RoadGenerator>();
        var piece = roads.yolParcasiIlklendir(9999);
        roads.yolParcasiOlustur(9999, 0, 0, new Vector2(0f, 0f), new Vector2(0f, 3f), new Vector2(0f, 6f));
        var vertices = Enumerable.Range(0, piece.childCount).Select(i => piece.GetChild(i).GetComponent<MeshFilter>())
            .Where(m => m != null).SelectMany(m => m.mesh.vertices).ToList();
        Assert.NotEmpty(vertices);
        Assert.All(vertices, v => Assert.False(float.IsNaN(v.x + v.y + v.z)));
    }

    [Fact]
    public void StationNamesFromTheMapFileDecodeLetterCodes()
    {
        Game("Kyt54", 33, "Kyt55", 62);   // a saved load from İstanbul to Şanlıurfa: the load panel names both
        Drive();
        string shown = Show();
        Assert.Contains("İstanbul", shown);
        Assert.Contains("Şanlıurfa", shown);
        var names = Find("AracOrganize").GetComponent<MenuYonet>().stationList.Select(s => s.name).ToArray();
        Assert.Equal(new[] { "Adıyaman", "Ağrı", "Çanakkale", "Gümüşhane", "Iğdır", "Kahramanmaraş" }, new[] { 1, 3, 16, 28, 75, 45 }.Select(i => names[i]));
    }

    [Fact]
    public void PositionRestoredSavedAndPiecesKeptWithin240()
    {
        Game("Pos1", 18, "Pos2", 10, "Pos3", 180);   // saved: road 18, point 10 (map 9850), heading south
        Drive();
        var truck = MapPos(Find("Cekici0").transform);
        Assert.True(Math.Abs(truck.x + 2f) < 0.1f && Math.Abs(truck.z - 9850f) < 1f, truck.ToString());   // 2 right of the centre line
        Assert.True(Find("car").transform.forward.z < -0.99f);
        Assert.Equal(Window(18, TruckMap), Roots("Yol"));
        Assert.Empty(Roots("Kavsak"));
        // Re-centred once to a multiple of 16 near the truck, and not again while it stays within 700.
        Assert.Equal(new Vector3(0f, 0f, -9856f), Map.getOffset());
        Assert.Equal(Map.getOffset() + new Vector3(0f, 0f, 0f), Find("Yol18010").transform.position);
        Do("hold 1", "frames 900");
        Assert.Equal(new Vector3(0f, 0f, -9856f), Map.getOffset());
        Assert.Equal(Window(18, TruckMap), Roots("Yol"));
        Assert.Contains("Yol18005", Roots("Yol"));
        Assert.DoesNotContain("Yol18013", Roots("Yol"));
        Assert.Equal(new[] { 18, 8 }, new[] { Pref("Pos1"), Pref("Pos2") });
        Assert.InRange(Pref("Pos3"), 179, 180);
    }
}
