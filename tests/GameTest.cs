// Shared by the tests: a fresh engine, prefs prepared as a saved game, the scenes as the start builds them, a player's commands.
using System;
using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Reset();
        RewardBasedVideoAd.Instance.Reset();
        InterstitialAd.ShowCount = 0;
        FirebaseAnalytics.Reset();
        RenderSettings.skybox = new Material("Skybox");
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    // Every test fails when a script logged an exception.
    public void Dispose() => Assert.Empty(Engine.Exceptions.Select(e => e.ToString()));

    // Prefs as a saved game: "Kyt61", 5000, ...
    protected static void Saved(params object[] keyValues)
    {
        for (int i = 0; i < keyValues.Length; i += 2)
            if (keyValues[i + 1] is string s) PlayerPrefs.SetString((string)keyValues[i], s);
            else PlayerPrefs.SetInt((string)keyValues[i], (int)keyValues[i + 1]);
    }

    // Runs the player's commands as the start does and returns what the last command printed; a missing button fails the test.
    protected static string Do(params string[] commands)
    {
        string output = "";
        foreach (var c in commands)
        {
            output = Player.Do(c);
            Assert.False(output.StartsWith("no active") || output.StartsWith("bad command") || output.StartsWith("unknown"), c + ": " + output);
        }
        return output;
    }

    protected static string Show() => Player.Do("show");

    // The menu scene as the start shows it.
    protected static void Menu()
    {
        Engine.LoadSceneNow(0);
        Engine.Frames(2);
    }

    // A saved game (at least one visit before) started from the menu: tap 10 loads the game scene.
    protected static void Game(params object[] keyValues)
    {
        Saved("Kyt10", 1);
        Saved(keyValues);
        Menu();
        Do("tap 10", "frames 30");
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    // From the map: play, engine on.
    protected static void Drive() => Do("tap 29", "frames 30", "tap 20", "frames 80");

    protected static qq Q => Find("AracOrganize").GetComponent<qq>();
    protected static MenuYonet My => Find("AracOrganize").GetComponent<MenuYonet>();
    protected static Transform Truck => Find("Cekici" + Q.arac).transform;

    // A script's own field, read for a check only.
    protected static T Field<T>(object o, string field) =>
        (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static GameObject Find(string name) => GameObject.Find(name);
}
