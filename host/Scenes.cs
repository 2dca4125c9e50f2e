// The two scenes (0 menu, 1 game) built in code as blank placeholders: the objects, prefabs, components,
// inspector values and tags the scripts look up (../shared/SCENE.md), in the order that starts qq,
// MenuYonet, Harita and RoadGenerator before mapManager.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, Menu);
        Engine.RegisterScene(1, Game);
    }

    static void Menu()
    {
        Organizer(false);
        Ui("Canvas", null);
        Obj("AdmobObject", null, typeof(AdmobController));
        Obj("AnalyticsObject", null, typeof(AnalyticsController));
    }

    static void Game()
    {
        // Kept from the menu by DontDestroyOnLoad; made here only when the game scene is loaded directly.
        if (!GameObject.Find("AdmobObject")) Obj("AdmobObject", null, typeof(AdmobController));
        if (!GameObject.Find("AnalyticsObject")) Obj("AnalyticsObject", null, typeof(AnalyticsController));

        var sun = Obj("Gunes", null, typeof(Light)).transform;
        var cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<KameraKontrol>();   // its Awake makes KTObjesi
        Obj("car", null);
        Ui("Canvas", null);
        Obj("Klavuz", null, typeof(KlvAnim));
        Obj("Ok", Obj("JointOku", null, typeof(KamerayaBak)).transform);
        Obj("TestAraci", null, typeof(objectController));   // the developer's test controller: W, A, D

        var my = Organizer(true);
        var ay = my.gameObject.AddComponent<AraclariYap>();
        ay.Araclar = Enumerable.Range(0, 4).Select(Truck).ToArray();
        ay.Tekerler = new[] { Done(Wheel("TekerOn")), Done(Wheel("TekerArka")) };
        ay.Dorseler = Enumerable.Range(0, 7).Select(Trailer).ToArray();

        var ym = Obj("YonetimMerkezi", null, typeof(Harita));
        var rg = ym.AddComponent<RoadGenerator>();
        var road = Done(P("YolKaplama", typeof(Renderer)));   // no MeshFilter: the code adds it
        rg.yRenderi = new[] { null, road, road, road, null, road };
        rg.TrafficLights = new[] { TrafficLights(0, 90, 180, 270), TrafficLights(90, 180, 270) };
        rg.SideObjects = SideObjects();
        var gt = ym.AddComponent<GameTimeController>();
        gt.sun = sun;
        gt.dayColor = Color.white;
        gt.sunsetColor = new Color(1f, 0.6f, 0.3f);
        gt.nightColor = new Color(0.2f, 0.2f, 0.4f);
        var mm = ym.AddComponent<mapManager>();
        mm.carPrefabs = new[] { TrafficCar() };
        mm.arabaUret = true;

        foreach (int d in new[] { 1, -1 })
        {
            var egzoz = Obj("Egzoz", null, typeof(ParticleSystem), typeof(EgzDumani));
            egzoz.GetComponent<EgzDumani>().dNo = d;
            var emisyon = egzoz.GetComponent<ParticleSystem>().emission;
            emisyon.enabled = false;   // off until an emitter sits on a truck
        }

        // The ground under the whole world, on layer 9 as the terrain would be; top at y = 0.
        var zemin = Obj("Zemin", null, typeof(BoxCollider));
        zemin.layer = 9;
        zemin.transform.position = new Vector3(0f, -0.5f, 0f);
        zemin.GetComponent<BoxCollider>().size = new Vector3(1e6f, 1f, 1e6f);
    }

    // AracOrganize with qq and MenuYonet and their inspector values.
    static MenuYonet Organizer(bool game)
    {
        var ao = Obj("AracOrganize", null);
        var q = ao.AddComponent<qq>();
        q.secBut2 = q.otoMsj = "";   // serialized strings are "" in the engine, not null
        var my = ao.AddComponent<MenuYonet>();
        my.ressim = Done(PUi("Resim", typeof(RawImage)));
        my.textt = Done(PUi("Yazi", typeof(Text)));
        my.ico = Textures("ico", 71);
        my.res = Textures("res", 14);
        if (!game) return my;
        my.spr = new[] { Blank("spr0"), Blank("spr1") };
        my.immage = Done(PUi("Imaj", typeof(Image)));
        my.pannel = Done(PUi("Panel", typeof(Image)));
        my.inputFi = Done(PUi("Giris", typeof(InputField)));
        my.slider = Done(PUi("Kaydirici", typeof(Slider)));
        var bc = PUi("ButClc", typeof(RawImage), typeof(Button), typeof(ButClick));
        Ui("Yazi", bc.transform, typeof(Text));
        my.butClc = Done(bc);
        var ayna = P("Ayna", typeof(Renderer));
        Obj("AynaKamerasi", ayna.transform, typeof(Camera));
        my.mirror = Done(ayna);
        my.golge = Done(P("Golge"));
        return my;
    }

    // Truck i: KamyonNitelikleri (truck 0 with its defaults, the others with placeholder makes, powers and
    // prices; the speed needle turned by the speed in km/h), body collider, the children the scripts find by name.
    static readonly int[] TruckPowers = { 600, 480, 540, 750 }, TruckPrices = { 100000, 85000, 120000, 150000 };

    static Transform Truck(int i)
    {
        var g = P("Kamyon" + i, typeof(KamyonNitelikleri), typeof(BoxCollider));
        var t = g.transform;
        var box = g.GetComponent<BoxCollider>();
        box.center = new Vector3(0f, 1.2f, 0f);   // from 0.4 to 3.6 above the road: seen by traffic rays
        box.size = new Vector3(2.5f, 3.6f, 6.5f);
        var kn = g.GetComponent<KamyonNitelikleri>();
        if (i > 0) { kn.marka = "Kamyon" + i; kn.model = "Y" + TruckPowers[i]; }
        kn.aracGucu = TruckPowers[i];
        kn.aracFiyati = TruckPrices[i];
        kn.GostergeHizYuz = 100f;
        kn.colorChangingParts = new[] { Obj("Kabin", t, typeof(Renderer)) };
        kn.colorArray = new[] { Color.white, Color.red, Color.blue, Color.yellow };
        Obj("Direksiyon", t);
        foreach (var m in new[] { "HizMerkez", "DevirMerkez", "YakitMerkez" }) Obj("Ibre", Obj(m, t).transform);
        var hiz = t.Find("HizMerkez");
        hiz.GetChild(0).gameObject.AddComponent<HizAnalogToDigital>().digitalGosterge = Obj("HizEkrani", hiz, typeof(TextMesh));
        Obj("LightStop", t);
        Spots(Obj("LightFar", t).transform);
        foreach (var m in new[] { "LightGeriVites", "LightSinyalSag", "LightSinyalSol" }) Obj(m, t);
        for (int a = 1; a <= 3; a++)
        {
            var ay = Obj("Ayna" + a, t).transform;
            ay.localPosition = new Vector3(a == 1 ? -1.3f : 1.3f, a == 3 ? 2.5f : 2.2f, 2.8f);
            Obj("Kamera", ay).transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        }
        // Accessory groups, each with children "0".."n-1" (CustomPartsController.getObjList).
        var acc = Obj("Aksesuarlar", t, typeof(CustomPartsController));
        string[] groups = { "Ruzgarliklar", "Korumaliklar", "YaziCamUstu", "YaziCamAlti", "AydinlatmaTavan", "AydinlatmaTampon", "AynaKrom", "Farlar", "IcAksesuarCam1", "IcAksesuarCam2", "IcAksesuarPerde" };
        int[] counts = { 3, 3, 3, 1, 1, 1, 1, 6, 1, 1, 1 };
        for (int k = 0; k < groups.Length; k++)
        {
            var gr = Obj(groups[k], acc.transform).transform;
            for (int c = 0; c < counts[k]; c++)
            {
                var ch = Obj(c.ToString(), gr);
                if (groups[k].StartsWith("YaziCam")) ch.AddComponent<TextMesh>();
                if (groups[k].StartsWith("IcAksesuarCam")) ch.AddComponent<Renderer>();
                if (groups[k] == "Farlar") Spots(ch.transform);
                if (groups[k] == "AydinlatmaTavan") Obj("LightTavanFar", ch.transform);
                if (groups[k] == "AydinlatmaTampon") Obj("LightFarTampon", ch.transform);
            }
        }
        var cp = acc.GetComponent<CustomPartsController>();
        cp.icAksesuarTextureleri = Textures("icAksesuar", 3);
        cp.paraRuzgarlik = cp.paraKorumalik = cp.paraYaziCamUstu = Prices(4);
        cp.paraYaziCamAlti = cp.paraAydinlatmaTavan = cp.paraAydinlatmaTampon = cp.paraAynaKrom = cp.paraIcAksesuarPerde = Prices(2);
        cp.paraFar = Prices(7);
        cp.paraIcAksesuar1 = cp.paraIcAksesuar2 = Prices(4);
        cp.paraKorna = Prices(3);
        cp.paraSuspansiyon = Prices(4);
        return Done(g);
    }

    static void Spots(Transform parent)
    {
        Obj("Spot Light", parent, typeof(Light));
        Obj("Spot Light (1)", parent, typeof(Light));
    }

    static GameObject Wheel(string name)
    {
        var g = P(name);
        Obj("Jant", g.transform);
        return g;
    }

    // Trailer type i: DorseNitelikleri (own defaults) with its lights, the leg Ayak, a board with ReklamSecici.
    static readonly string[][] Loads =
    {
        new[] { "Gıda", "Food", "12", "Tekstil", "Textile", "8" },
        new[] { "Elektronik", "Electronics", "10", "Mobilya", "Furniture", "14" },
        new[] { "Kum", "Sand", "24", "Çakıl", "Gravel", "26" },
        new[] { "Yakıt", "Fuel", "22", "Süt", "Milk", "20" },
        new[] { "İş makinesi", "Excavator", "30", "Traktör", "Tractor", "9" },
        new[] { "Dondurma", "Ice cream", "15", "Et", "Meat", "18" },
        new[] { "Tomruk", "Logs", "25", "Kereste", "Lumber", "21" },
    };

    static Transform Trailer(int i)
    {
        var g = P("Romork" + i, typeof(DorseNitelikleri));
        var t = g.transform;
        var ayak = Obj("Ayak", t, typeof(BoxCollider));
        ayak.transform.localPosition = new Vector3(0f, 0.6f, 2f);
        ayak.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
        ayak.GetComponent<BoxCollider>().size = new Vector3(0.3f, 1.2f, 2.4f);
        var dn = g.GetComponent<DorseNitelikleri>();
        dn.lightStop = Obj("LightStop", t);
        dn.lightReverse = Obj("LightGeriVites", t);
        dn.lightSinyalSag = Obj("LightSinyalSag", t);
        dn.lightSinyalSol = Obj("LightSinyalSol", t);
        dn.lightFar = Obj("LightFar", t);
        var pano = Obj("Pano", t, typeof(Renderer), typeof(ReklamSecici));
        var rk = pano.GetComponent<ReklamSecici>();
        rk.reklamPanosu = pano;
        var l = Loads[i];
        rk.reklamResimleri = Textures("reklam" + i + "_", 2);
        rk.yukIsimleri = new[] { l[0], l[3] };
        rk.yukIsimleriIng = new[] { l[1], l[4] };
        rk.yukTonaji = new[] { int.Parse(l[2]), int.Parse(l[5]) };
        return Done(g);
    }

    // Junction lights: a switcher with one pole per approach; each pole's Collider (a trigger, layer 0)
    // stands on the stop line of the lanes that come towards it, so traffic rays see red.
    static Transform TrafficLights(params int[] yaws)
    {
        var g = P("TrafikIsiklari", typeof(TrafficLightSwitcher));
        foreach (int y in yaws)
        {
            var d = Obj("Direk" + y, g.transform, typeof(TrafficLightController)).transform;
            d.localEulerAngles = new Vector3(0f, y, 0f);
            foreach (var m in new[] { "Kirmizi", "Sari", "Yesil" }) Obj(m, d);
            var c = Obj("Collider", d, typeof(BoxCollider));
            c.transform.localPosition = new Vector3(3.7f, 1.25f, -11f);
            var box = c.GetComponent<BoxCollider>();
            box.size = new Vector3(7.4f, 2.5f, 1f);
            box.isTrigger = true;
        }
        return Done(g);
    }

    // A traffic car: carIntelligence and BoxCollider on the root (no Rigidbody: the code adds it), wheels, body, lights.
    static Transform TrafficCar()
    {
        var g = P("TrafikAraci", typeof(BoxCollider), typeof(carIntelligence));
        var t = g.transform;
        var box = g.GetComponent<BoxCollider>();
        box.center = new Vector3(0f, 0.75f, 0f);
        box.size = new Vector3(1.8f, 1.5f, 4.2f);
        foreach (var w in new[] { "WFL", "WFR", "WRL", "WRR" })
            Obj(w, t).transform.localPosition = new Vector3(w[2] == 'L' ? -0.8f : 0.8f, 0.35f, w[1] == 'F' ? 1.3f : -1.3f);
        var ci = g.GetComponent<carIntelligence>();
        ci.colorChangingParts = new[] { Obj("Body", t, typeof(Renderer)) };
        ci.colorArray = new[] { Color.white, Color.red, Color.gray };
        ci.stopLight = Obj("Stop", t);
        ci.farHalo = Obj("FarHalo", t);
        ci.farYuzey = Obj("FarYuzey", t);
        return Done(g);
    }

    // SideObjects: 71-90 the cargo station, 91-96 the signs, FuelId the fuel station, ShowroomId the showroom,
    // every other id one blank placeholder.
    const int FuelId = 21, ShowroomId = 22;

    static Transform[] SideObjects()
    {
        var s = new Transform[97];
        var blank = Done(P("Obje"));
        for (int i = 0; i < s.Length; i++) s[i] = blank;
        var station = Station();
        for (int i = 71; i <= 90; i++) s[i] = station;
        s[FuelId] = FuelStation();
        s[ShowroomId] = Showroom();
        string[][] signs = { new[] { "SolYon", "DuzYon", "SagYon" }, new[] { "SolYon", "SagYon" }, new[] { "DuzYon", "SagYon" },
                             new[] { "SolYon", "DuzYon" }, new[] { "Sehir", "Mesafe" }, new[] { "Sehir", "Nufus" } };
        for (int i = 0; i < 6; i++)
        {
            var g = P("Tabela" + (91 + i));
            foreach (var n in signs[i]) Obj(n, g.transform, typeof(TextMesh));
            s[91 + i] = Done(g);
        }
        return s;
    }

    // Placement (MAPDATA.md §3): stations, the fuel station and the showroom stand 15 right of the road
    // facing north (angle 0); Lane is the truck's lane (2 right of the centreline) in their local x.
    const float Lane = -13f;

    // Cargo station: Slots (a direct child) in the lane, turned so that the first-load arrow point
    // (Slots + 25 right - 15 forward, MenuYonet.istasyonuGoster) lies in the lane 29 south of it, just before
    // the ten slots, which stand in the lane facing north, 9 apart and within 55 of Slots (loading area 50/60),
    // 0.7 high: a trailer (slot + 0.1) then has its kingpin level with the truck's hitch point, the truck's
    // root being 0.8 above the road (AraclariYap) and held at that height by the physics stand-in.
    static Transform Station()
    {
        var g = P("Istasyon");
        var slots = Obj("Slots", g.transform).transform;
        slots.localPosition = new Vector3(Lane, 0f, 0f);
        slots.localEulerAngles = new Vector3(0f, Mathf.Atan2(25f, 15f) * Mathf.Rad2Deg, 0f);
        for (int i = 0; i < 10; i++)
        {
            var slot = Obj("Slot" + i, slots).transform;
            slot.position = new Vector3(Lane, 0.7f, 9f * i - 26f);
            slot.rotation = Quaternion.identity;
        }
        return Done(g);
    }

    // Fuel station: the pump trigger reaches into the lane above the height of traffic cars, so that only the
    // truck's body enters it; the eight price boards.
    static Transform FuelStation()
    {
        var g = P("Benzinlik");
        var pompa = Obj("Pompa", g.transform, typeof(BoxCollider), typeof(PompaSensorScript));
        pompa.transform.localPosition = new Vector3(Lane / 2f, 3f, 0f);
        var box = pompa.GetComponent<BoxCollider>();
        box.size = new Vector3(-Lane + 4f, 2f, 20f);
        box.isTrigger = true;
        var ps = pompa.GetComponent<PompaSensorScript>();
        GameObject B(string n) => Obj(n, g.transform, typeof(TextMesh));
        ps.dizel = B("Dizel"); ps.dizel2 = B("Dizel2"); ps.euroDizel = B("EuroDizel"); ps.euroDizel2 = B("EuroDizel2");
        ps.benzin = B("Benzin"); ps.benzin2 = B("Benzin2"); ps.lpg = B("Lpg"); ps.lpg2 = B("Lpg2");
        return Done(g);
    }

    // Showroom: "Showroom" turned -74 degrees, so that a bought truck (+74) faces north, 0.2 low, so that it
    // stands as high as the start truck (+0.2 MenuYonet.alimiGerceklestir, +0.8 AraclariYap), and placed so that
    // the sixth of the ten spots a bought truck is put on (33.5 right, -6 + 5 * 3.58 forward of it,
    // MenuYonet.alimiGerceklestir) lies in the lane; its three platforms east of the road. A sensor trigger
    // reaching into the lane above the height of traffic cars, with ShowroomSensor and the doors.
    static Transform Showroom()
    {
        var g = P("Galeri");
        var sh = Obj("Showroom", g.transform).transform;
        sh.localEulerAngles = new Vector3(0f, -74f, 0f);
        sh.localPosition = new Vector3(Lane, -0.2f, 0f) - sh.localRotation * new Vector3(33.5f, 0f, 11.9f);
        for (int i = 0; i < 3; i++)
        {
            var p = Obj("Platform" + i, sh).transform;
            p.position = new Vector3(10f, 0f, 10f * i - 10f);
            p.rotation = Quaternion.identity;
        }
        var sensor = Obj("Sensor", g.transform, typeof(BoxCollider), typeof(ShowroomSensor), typeof(KapiKontrol));
        sensor.transform.localPosition = new Vector3(Lane / 2f, 3f, 0f);
        var box = sensor.GetComponent<BoxCollider>();
        box.size = new Vector3(-Lane + 4f, 2f, 20f);
        box.isTrigger = true;
        var kk = sensor.GetComponent<KapiKontrol>();
        kk.kapi1 = Obj("Kapi1", sensor.transform).transform;
        kk.kapi2 = Obj("Kapi2", sensor.transform).transform;
        return Done(g);
    }

    // Helpers: an object in the scene; a UI object (RectTransform); a prefab root (inactive while built, so
    // no Awake runs) and Done to make it a prefab; blank textures and sprites; plain prices 0, 1000, 2000...
    static GameObject Obj(string name, Transform parent, params Type[] comps)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (var c in comps) g.AddComponent(c);
        return g;
    }

    static GameObject Ui(string name, Transform parent, params Type[] comps)
    {
        var g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (var c in comps) g.AddComponent(c);
        return g;
    }

    static GameObject P(string name, params Type[] comps) => Inactive(new GameObject(name), comps);
    static GameObject PUi(string name, params Type[] comps) => Inactive(new GameObject(name, typeof(RectTransform)), comps);

    static GameObject Inactive(GameObject g, Type[] comps)
    {
        g.SetActive(false);
        foreach (var c in comps) g.AddComponent(c);
        return g;
    }

    static Transform Done(GameObject root)
    {
        Engine.MakePrefab(root);
        return root.transform;
    }

    static Texture2D[] Textures(string name, int n) =>
        Enumerable.Range(0, n).Select(i => new Texture2D(1, 1) { name = name + i }).ToArray();

    static Sprite Blank(string name)
    {
        var s = Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
        s.name = name;
        return s;
    }

    static int[] Prices(int n) => Enumerable.Range(0, n).Select(i => i * 1000).ToArray();
}
