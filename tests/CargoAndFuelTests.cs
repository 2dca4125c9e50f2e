// Jobs 13-16 (cargo pickup, delivery, cancelling a load, fuel) and the money rules they rest on, played from saved games.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class CargoAndFuelTests : GameTest
{
    // A saved load: trailer type 1 with its first cargo (Elektronik, 10 t) from Ankara (5) to Antalya (6): 27 km, freight 1555.
    static readonly object[] LoadTo6 = { "Kyt51", 1, "Kyt52", 0, "Kyt54", 5, "Kyt55", 6, "Kyt61", 5000, "Kyt62", 300, "IlkReklam", 1 };
    // The same load saved on road 5 at point 23, 80 before city 6's station (as the default start is before city 5's).
    static readonly object[] NearCity6 = { "Pos1", 5, "Pos2", 23 };
    // Saved on road 18 at point 24 (station 5), 80 before the fuel station, whose trigger then spans z 64-84.
    static readonly object[] NearFuel = { "Pos1", 18, "Pos2", 24 };


    static object[] Join(params object[][] parts) => parts.SelectMany(p => p).ToArray();

    // Drives north and stops with z() at `at` (within about 0.05): gas, then idle at walking pace, then the brake held.
    static void StopAt(Func<float> z, float at)
    {
        Do("hold 1");
        for (int i = 0; i < 3000 && z() < at - 12f; i++) Do("frames 1");
        Do("release 1");
        bool braking = false;
        for (int i = 0; i < 3000 && z() < at - 0.4f; i++)
        {
            if (braking != Q.hiz > 7.5f) Do((braking = !braking) ? "hold 2" : "release 2");
            Do("frames 1");
        }
        Assert.True(z() >= at - 0.4f, "did not reach " + at);
        if (!braking) Do("hold 2");
        Do("frames 25");
    }

    // Holds the gas until the show output contains `text` (at most `frames` frames).
    static string DriveUntil(string text, int frames)
    {
        Do("hold 1");
        string s = "";
        for (int i = 0; i < frames && !(s = Show()).Contains(text); i += 10) Do("frames 10");
        Assert.Contains(text, s);
        return s;
    }

    // The diesel price on the pump panel ("0\n0\n6": cost, litres, price).
    static float DieselPrice(string s) => float.Parse(Regex.Match(s, @"^0\\n0\\n(\d+(\.\d+)?)$", RegexOptions.Multiline).Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);

    [Fact]
    public void Job13_PickUpALoadAtStation5AndHitchIt()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 300);
        Drive();
        StopAt(() => Truck.position.z, 32f);   // before station 5's slots (Slots at 74)
        Do("frames 220");                       // the load area is checked every 4 s
        int offered = 0;
        while (Find("Dorse" + offered) != null) offered++;
        Assert.InRange(offered, 4, 9);

        var offer = new Regex(@"Ankara</color>-<color=#ffff00>(.+?)</color> Arası <color=#ffff00>(.+?)</color> Nakli\\nAğırlık <color=#ffff00>(\d+)</color> Ton\. Mesafe <color=#ffff00>(\d+)</color> Km\\nBu işin getirisi:<color=#ffff00> ?([\d ]+) Tl");
        var first = offer.Match(Do("tap 111", "frames 10", "show"));
        Assert.True(first.Success);
        var next = offer.Match(Do("tap 47", "frames 10", "show"));
        Assert.True(next.Success);
        Assert.NotEqual(first.Value, next.Value);
        Assert.Equal(first.Value, offer.Match(Do("tap 45", "frames 10", "show")).Value);
        Do("tap 47", "frames 10", "tap 46", "frames 10");

        // Driving on puts the hitch point onto the chosen trailer's kingpin.
        string to = next.Groups[1].Value, cargo = next.Groups[2].Value, tons = next.Groups[3].Value, pay = next.Groups[5].Value;
        var s = DriveUntil("Yeni Bir Yük Aldınız", 1500);
        Assert.Contains($"Ankara\\n{to}\\n{cargo}\\n{tons}\\n {pay} Tl\\n", s);
        foreach (var line in new[] { "Ankara", to, tons + " Ton", cargo, " " + pay + " Tl" }) Assert.Contains("\n" + line + "\n", "\n" + s + "\n");
        Assert.True(Pref("Kyt52") >= 0);
        Assert.Equal(5, Pref("Kyt54"));

        // The trailer now follows the truck.
        var trailer = Find("DorseYuk").transform;
        float gap = Truck.position.z - trailer.position.z, z = trailer.position.z;
        Do("frames 100");
        Assert.True(trailer.position.z > z + 1f);
        Assert.Equal(gap, Truck.position.z - trailer.position.z, 1);
    }

    // With every load at the station taken (taken and cancelled, one after another), the load choice has none to show
    // and closes at once.
    [Fact]
    public void AllLoadsTakenClosesTheChoice()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 300);
        Drive();
        StopAt(() => Truck.position.z, 32f);
        Do("frames 220");
        Array.Fill(Field<int[]>(My, "dorseler"), -1);
        Do("tap 111", "frames 10");
        Assert.Equal(12, Q.ekrNo);
        Assert.StartsWith("no active", Player.Do("tap 46"));   // no "take this" with nothing chosen
    }

    [Fact]
    public void Job14_ParkingInTheDeliverySlotAtCity6PaysFreightAndBonus()
    {
        Game(Join(LoadTo6, NearCity6));
        Drive();
        var slot = Find("TeslimSlotu").transform;
        var trailer = Find("DorseYuk").transform;
        int ads = InterstitialAd.ShowCount;
        StopAt(() => trailer.position.z, slot.position.z);
        var s = Do("frames 40", "show");   // parking is checked every 30 fixed steps
        Assert.Contains("<color=#ff0000>Yük Teslimi Yaptınız</color>", s);
        Assert.Contains("Burası:\\nPark bonusu:\\nYük Hasar Kesintisi:\\nKazandığınız para:", s);
        Assert.Contains("Antalya\\n 3 000 Tl\\nYok\\n 1 555 Tl", s);
        Assert.Equal(5000 + 1555 + 3000, Pref("Kyt61"));
        Assert.Equal(-1, Pref("Kyt52"));
        Assert.Null(Find("DorseYuk"));
        Do("frames 150");
        Assert.Equal(ads + 1, InterstitialAd.ShowCount);
    }

    [Fact]
    public void Job15_CancellingTheLoadOnTheMapCharges20PercentAndDropsTheTrailer()
    {
        Game(Join(LoadTo6, new object[] { "Kyt67", 200 }));
        Assert.NotNull(Find("DorseYuk"));
        Assert.Contains("\\n<color=#ff0000> 311</color> Tl ceza ödersiniz.", Do("tap 28", "frames 10", "show"));
        Assert.Contains("<color=#ff0000>Yükünüz Lavedildi</color>", Do("tap 109", "frames 20", "show"));
        Assert.Equal(5000 - 311, Pref("Kyt61"));   // 20% of 1555; the saved damage is dropped, not charged
        Assert.Equal(-1, Pref("Kyt52"));
        Assert.Equal(0, Pref("Kyt67"));
        Assert.Null(Find("DorseYuk"));
    }

    [Fact]
    public void Job16_RefuellingAtTheFuelStationPaysWhenLeaving()
    {
        Game(Join(NearFuel, new object[] { "Kyt52", -1, "Kyt61", 5000, "Kyt62", 100, "IlkReklam", 1 }));
        Drive();
        StopAt(() => Truck.position.z, 70f);
        var s = Show();
        Assert.Matches(@"\n\d\.\d\d\n\d\.\d\d\n\d\.\d\d\n\d\.\d\d\n\d\.\d\d\n\d\.\d\d\n3\.\d\d\n3\.\d\d", s);   // diesel, euro diesel, petrol, LPG
        Assert.Matches(@"\n0\\n0\\n\d", s);
        float price = DieselPrice(s);
        Assert.InRange(price, 5.9f, 6.04f);
        float before = Q.yakit;

        s = Do("hold 6", "frames 40", "release 6", "frames 1", "show");   // 40 fixed steps of 0.07 L
        int cost = (int)Math.Floor(2.8m * (decimal)price);
        Assert.Contains($"\n{Math.Round(2.8 * price, 2)}\\n2.8\\n{price}", s);
        Assert.Equal(before + 2.8f, Q.yakit, 1);

        Assert.Contains("<color=#ff0000>ÖDEME YAPILDI</color>", DriveUntil("ÖDEME", 500));
        Assert.Equal(5000 - cost, Pref("Kyt61"));
        Assert.Equal((int)Q.yakit, Pref("Kyt62"));
        int ads = InterstitialAd.ShowCount;
        Do("release 1", "frames 110");
        Assert.Equal(ads + 1, InterstitialAd.ShowCount);
    }

    // Freight = tons x km x price x 0.1 + km x price x 8 (price 6.4 until a fuel station is seen), km = 0.0122 per map unit.
    [Theory]
    [InlineData(1, 0, 6, "10 Ton", "Elektronik", " 1 555 Tl")]     // 27 km: 172.8 + 1382.4
    [InlineData(2, 1, 10, "26 Ton", "Çakıl", " 9 294 Tl")]         // 137 km: 2279.68 + 7014.4
    [InlineData(6, 0, 0, "25 Ton", "Tomruk", " 8 668 Tl")]         // southward, 129 km: 2064 + 6604.8
    [InlineData(4, 1, 80, "9 Ton", "Traktör", " 117 736 Tl")]      // 2067 km: 11905.92 + 105830.4
    public void Rule_FreightFromTonsKmAndPrice(int type, int cargo, int to, string tons, string name, string freight)
    {
        Game("Kyt51", type, "Kyt52", cargo, "Kyt54", 5, "Kyt55", to, "Kyt62", 300);
        Drive();
        var s = "\n" + Show() + "\n";
        foreach (var line in new[] { tons, name, freight }) Assert.Contains("\n" + line + "\n", s);
    }

    // Quick delivery (111, confirm) pays the freight less the damage, at most half the freight off, and 3000 more
    // only with the trailer within 1.2 of the delivery slot.
    [Theory]
    [InlineData(1.5f, 5000, 1555 - 777)]            // damage capped at (int)(1555 / 2); no bonus at 1.5
    [InlineData(1.08f, 100, 1555 - 100 + 3000)]     // small damage taken whole; bonus inside 1.2 (parking itself needs 1)
    public void Rule_DeliveryPayDamageCapAndParkingBonus(float shortOfSlot, int damage, int pay)
    {
        Game(Join(LoadTo6, NearCity6, new object[] { "Kyt67", damage }));
        Drive();
        var slot = Find("TeslimSlotu").transform;
        var trailer = Find("DorseYuk").transform;
        StopAt(() => trailer.position.z, slot.position.z - shortOfSlot);
        float d = Vector3.Distance(trailer.position, slot.position);
        Assert.True(shortOfSlot > 1.2f ? d > 1.2f : d > 1f && d < 1.2f, "trailer " + d + " from the slot");
        Assert.Contains("Kolay Teslim", Do("tap 111", "frames 10", "show"));
        Do("tap 109", "frames 10");
        Assert.Equal(5000 + pay, Pref("Kyt61"));
        Assert.Equal(0, Pref("Kyt67"));
    }

    // Under 0.2 L taken and confirmed, nothing is charged, but the litres are in the tank.
    [Fact]
    public void Rule_FuelUnderPoint2LitresIsNotCharged()
    {
        Game(Join(NearFuel, new object[] { "Kyt52", -1, "Kyt61", 5000, "Kyt62", 100 }));
        Drive();
        StopAt(() => Truck.position.z, 70f);
        float before = Q.yakit;
        Do("hold 6", "frames 2", "release 6", "frames 1", "tap 109", "frames 10");   // 0.14 L, confirmed
        Assert.Equal(5000, Pref("Kyt61"));
        Assert.Equal(before + 0.14f, Q.yakit, 2);
    }

    // The warning shows once the fuel drops just under 40 L, and just under 20 L, while driving.
    [Theory]
    [InlineData(40)]
    [InlineData(20)]
    public void Rule_FuelWarningsNear40And20Litres(int litres)
    {
        Game("Kyt52", -1, "Kyt62", litres, "Pos1", 5, "Pos2", 6);
        Drive();
        Assert.DoesNotContain("KALAN YAKITINIZ", Show());
        DriveUntil($"<color=#ff0000>KALAN YAKITINIZ  </color>{litres - 1} LT", 800);
    }

    // An empty tank: once the truck stands, a quarter tank (75 L) is put in and charged twice (fuel + the same service fee).
    [Fact]
    public void Rule_EmptyTankForcesARefuelAtDoublePrice()
    {
        Game("Kyt52", -1, "Kyt61", 5000, "Kyt62", 1);
        Drive();
        var s = Do("hold 1", "frames 60", "show");
        Assert.Contains("<color=#ff0000>ZORUNLU YAKIT ALIMI</color>", s);
        Assert.Contains("Alınan yakıt:\\nYakıt bedeli:\\nHizmet bedeli", s);
        Assert.Contains("75 Lt\\n480 TL\\n480 TL", s);   // 75 L x 6.4
        Assert.Equal(5000 - 960, Pref("Kyt61"));
        Assert.Equal(75, Pref("Kyt62"));
    }
}
