/*
 * Keeps a persistent random user ID and sends custom Firebase Analytics events. Start reads or
 * creates the ID first, then waits for the Firebase dependency check. Collection is enabled and
 * the ID attached to the user only when that check reports Available.
 */
using UnityEngine;

using Firebase;
using Firebase.Analytics;

public class AnalyticsController : MonoBehaviour
{
    private int kullaniciID;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        kullaniciIDOku();
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            Firebase.DependencyStatus dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                InitializeFirebase();
            }
            else
            {
                Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });
    }

    // Update is called once per frame
    void Update()
    {
    }
    void InitializeFirebase()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        FirebaseAnalytics.SetUserId(kullaniciID.ToString());
    }

    public void AnalyticsGonder(string msj, int deger)
    {
        // Every event shares the name "SMCustom"; msj becomes the parameter name and deger its
        // value.
        FirebaseAnalytics.LogEvent("SMCustom", msj, deger);
    }

    private void kaydet(int z)
    {
        PlayerPrefs.SetInt("KullaniciID", z);
        PlayerPrefs.Save();
    }

    private int oku(int n)
    {
        return PlayerPrefs.GetInt("KullaniciID");
    }
    private void kullaniciIDOku()
    {
        kullaniciID = PlayerPrefs.GetInt("KullaniciID");
        // GetInt yields 0 for a missing key, so 0 means no stored ID. The new ID is drawn from 1
        // to 99,999,999, since the integer maximum is exclusive, so it can never read as missing.
        if (kullaniciID == 0)
        {
            kullaniciID = Random.Range(1, 100000000);
            PlayerPrefs.SetInt("KullaniciID", kullaniciID);
            PlayerPrefs.Save();
        }
    }
} // SON
