/*
 * Runs an in-game clock that counts minutes since midnight, from 0 to 1439, and drives the sun
 * light and the skybox from it. Start sets the keyframe values. Depending on a stored flag, it
 * then either starts a repeating tick or pins the clock at 14:00. Each tick advances one minute
 * and periodically saves the clock to PlayerPrefs. Unless the sun is being held, each tick also
 * recomputes rotation, light colour and skybox values through updateSunPos and passes on the time
 * text. modDegis and disableDayNightCycle reuse updateSunPos with a fixed 14:00 to show a daytime
 * look.
 */
using UnityEngine;

public class GameTimeController : MonoBehaviour {

    /// <summary>
    /// Minutes since midnight; tictoc keeps it within 0..1439, and readHour and readMinute split it
    /// into hours and minutes.
    /// </summary>
    private int gameTime;
    public Transform sun;
    
    public Color dayColor;
    public Color sunsetColor;
    public Color nightColor;

    /// <summary>
    /// Euler-angle keyframes that updateSunPos interpolates between. nightEndRotatedPos starts the
    /// 04:30–05:30 segment, and nightStartRotatedPos ends the 19:30–20:30 segment.
    /// </summary>
    Vector3 midnightPos;
    Vector3 nightEndPos;
    Vector3 nightEndRotatedPos;
    Vector3 nightStartRotatedPos;
    Vector3 sunrisePos;
    Vector3 middayPos;
    Vector3 sunsetPos;
    Vector3 nightStartPos;

    /// <summary>
    /// Skybox shader values for night, day and sunset, which updateSunPos blends in pairs.
    /// </summary>
    float sunSizeNight;
    float sunSizeDay;
    float sunSizeSunset;

    float sunSizeConvergenceNight;
    float sunSizeConvergenceDay;
    float sunSizeConvergenceSunset;

    float atmThicknessNight;
    float atmThicknessDay;
    float atmThicknessSunset;

    float expoNight;
    float expoDay;
    float expoSunset;

    Vector3 targetRotation;

    /// <summary>
    /// When true, tictoc still advances gameTime but skips the lighting and clock-text updates, so
    /// the scene keeps the look that modDegis set.
    /// </summary>
    bool gunesTepede;

    private MenuYonet my;

    private void Start() {

        // Requires a scene object with this name that carries MenuYonet; tictoc and modDegis call
        // into it without a null check.
        my = GameObject.Find("AracOrganize").GetComponent<MenuYonet>();

        midnightPos = new Vector3(150f, 180f, 0f);
        nightEndPos = new Vector3(200f, 270f, 0f);
        nightEndRotatedPos = new Vector3(-20f, -90f, 0f);
        sunrisePos = new Vector3(0f, -90f, 0f);
        middayPos = new Vector3(90f, -90f, 0f);
        sunsetPos = new Vector3(180f, -90f, 0f);
        nightStartPos = new Vector3(200f, 90f, 0f);
        nightStartRotatedPos = new Vector3(200f, -90f, 0f);

        sunSizeNight = 0.025f;
        sunSizeDay = 0.04f;
        sunSizeSunset = 0.04f;

        sunSizeConvergenceNight = 10;
        sunSizeConvergenceDay = 5;
        sunSizeConvergenceSunset = 1.75f;

        atmThicknessNight = 0.15f;
        atmThicknessDay = 1;
        atmThicknessSunset = 1.4f;

        expoNight = 1;
        expoDay = 1.3f;
        expoSunset = 1;

        // A missing key reads as 0, so the cycle is on unless a nonzero value was stored.
        int dns = PlayerPrefs.GetInt("Kyt77");
        if (dns == 0) {
            enableDayNightCycle();
        } else {
            disableDayNightCycle();
        }    
    }

    private void Update() {
    }

    public int readGameTime() {
        return gameTime;
    }

    /// <summary>
    /// Picks one of six time segments and computes a progress fraction prog from 0 to 1 inside it.
    /// It then lerps rotation, skybox floats and light colour between that segment's keyframes.
    /// Example: gameTime 300 (05:00) lies in 270..330, so prog = 30/60 = 0.5 and _SunSize = 0.025 +
    /// 0.5 * 0.015 = 0.0325. A value outside 0..1439 matches no branch and re-applies the previous
    /// targetRotation.
    /// </summary>
    private void updateSunPos() {

        int[] time = new int[6];

        // Segment borders in minutes are 0, 270, 330, 720, 1170 and 1230, and the last segment
        // runs to 1439.
        time[0] = convertToGameTime(0, 0);
        time[1] = convertToGameTime(4, 30);
        time[2] = convertToGameTime(5, 30);
        time[3] = convertToGameTime(12, 0);
        time[4] = convertToGameTime(19, 30);
        time[5] = convertToGameTime(20, 30);

        // Requires the sun Transform to carry a Light component.
        Light light = sun.GetComponent<Light>();

        if (gameTime >= time[0] && gameTime < time[1]) {
            
            targetRotation = Vector3.Lerp(midnightPos, nightEndPos, (float)(gameTime - time[0]) / (float)(time[1] - time[0]));
            RenderSettings.skybox.SetFloat("_SunSize", sunSizeNight);
            RenderSettings.skybox.SetFloat("_SunSizeConvergence", sunSizeConvergenceNight);
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", atmThicknessNight);
            RenderSettings.skybox.SetFloat("_Exposure", expoNight);
            light.color = nightColor;

        } else if (gameTime >= time[1] && gameTime < time[2]) {

            float prog = (float) (gameTime - time[1]) / (float) (time[2] - time[1]);
            targetRotation = Vector3.Lerp(nightEndRotatedPos, sunrisePos, prog);
            RenderSettings.skybox.SetFloat("_SunSize", Mathf.Lerp(sunSizeNight, sunSizeSunset, prog));
            RenderSettings.skybox.SetFloat("_SunSizeConvergence", Mathf.Lerp(sunSizeConvergenceNight, sunSizeConvergenceSunset, prog));
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", Mathf.Lerp(atmThicknessNight, atmThicknessSunset, prog));
            RenderSettings.skybox.SetFloat("_Exposure", Mathf.Lerp(expoNight, expoSunset, prog));
            light.color = Color.Lerp(nightColor, sunsetColor, prog);

        } else if (gameTime >= time[2] && gameTime < time[3]) {
            float prog = (float) (gameTime - time[2]) / (float) (time[3] - time[2]);
            targetRotation = Vector3.Lerp(sunrisePos, middayPos, prog);
            RenderSettings.skybox.SetFloat("_SunSize", Mathf.Lerp(sunSizeSunset, sunSizeDay, prog));
            RenderSettings.skybox.SetFloat("_SunSizeConvergence", Mathf.Lerp(sunSizeConvergenceSunset, sunSizeConvergenceDay, prog));
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", Mathf.Lerp(atmThicknessSunset, atmThicknessDay, prog));
            RenderSettings.skybox.SetFloat("_Exposure", Mathf.Lerp(expoSunset, expoDay, prog));
            light.color = Color.Lerp(sunsetColor, dayColor, prog);

        } else if (gameTime >= time[3] && gameTime < time[4]) {

            float prog = (float) (gameTime - time[3]) / (float) (time[4] - time[3]);
            targetRotation = Vector3.Lerp(middayPos, sunsetPos, prog);
            // Reuses the morning blend with 1 - prog, so the afternoon runs back from day values
            // to sunset values.
            RenderSettings.skybox.SetFloat("_SunSize", Mathf.Lerp(sunSizeSunset, sunSizeDay, 1f - prog));
            RenderSettings.skybox.SetFloat("_SunSizeConvergence", Mathf.Lerp(sunSizeConvergenceSunset, sunSizeConvergenceDay, 1f - prog));
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", Mathf.Lerp(atmThicknessSunset, atmThicknessDay, 1f - prog));
            RenderSettings.skybox.SetFloat("_Exposure", Mathf.Lerp(expoSunset, expoDay, 1f - prog));
            light.color = Color.Lerp(sunsetColor, dayColor, 1f - prog);

        } else if (gameTime >= time[4] && gameTime < time[5]) {

            float prog = (float) (gameTime - time[4]) / (float) (time[5] - time[4]);
            targetRotation = Vector3.Lerp(sunsetPos, nightStartRotatedPos, prog);
            RenderSettings.skybox.SetFloat("_SunSize", Mathf.Lerp(sunSizeNight, sunSizeSunset, 1f - prog));
            RenderSettings.skybox.SetFloat("_SunSizeConvergence", Mathf.Lerp(sunSizeConvergenceNight, sunSizeConvergenceSunset, 1f - prog));
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", Mathf.Lerp(atmThicknessNight, atmThicknessSunset, 1f - prog));
            RenderSettings.skybox.SetFloat("_Exposure", Mathf.Lerp(expoNight, expoSunset, 1f - prog));
            light.color = Color.Lerp(nightColor, sunsetColor, 1f - prog);
            // Only the two evening segments write intensity, so the value reached at 23:59 carries
            // through the morning and day segments.
            light.intensity = Mathf.Lerp(1.0f, 0.1f, prog);

        } else if (gameTime >= time[5] && gameTime <= convertToGameTime(23, 59)) {

            float prog = (float) (gameTime - time[5]) / (float) (convertToGameTime(23, 59) - time[5]);
            targetRotation = Vector3.Lerp(nightStartPos, midnightPos, prog);
            RenderSettings.skybox.SetFloat("_SunSize", sunSizeNight);
            RenderSettings.skybox.SetFloat("_SunSizeConvergence", sunSizeConvergenceNight);
            RenderSettings.skybox.SetFloat("_AtmosphereThickness", atmThicknessNight);
            RenderSettings.skybox.SetFloat("_Exposure", expoNight);
            light.color = nightColor;
            light.intensity = Mathf.Lerp(0.1f, 1.0f, prog);

        }

        sun.eulerAngles = targetRotation;

    }

    /// <summary>
    /// InvokeRepeating calls this every 6 real seconds, and each call is one game minute. A full
    /// 1440-minute day therefore takes 8640 seconds, or 2.4 hours.
    /// </summary>
    private void tictoc() {
        gameTime++;
        // After 1439 (23:59), the next tick wraps the clock to 0.
        if (gameTime > convertToGameTime(23, 59)) {
            gameTime = 0;
        }

        // Saves at minutes 1, 16, 31, 46 and so on, which is every 15 game minutes or 90 real
        // seconds.
        if (gameTime % 15 == 1) {
            saatKaydet();
        }

        if (!gunesTepede) {
            updateSunPos();
            // The clock text is zero-padded hours and minutes; for example, gameTime 845 gives
            // "14:05".
            my.saatGuncelle(""+readHour().ToString("00")+":"+readMinute().ToString("00"));
        }
    }

    private int readHour() {
        return (gameTime / 60);
    }
    private int readMinute() {
        return (gameTime % 60);
    }

    private int convertToGameTime(int h, int m) {
        return (h * 60) + m;
    }

    private void saatKaydet() {
        // Stored offset by one so that saatOku can tell a missing key, which reads as 0, apart
        // from a saved midnight. A saved 0 is stored as 1 and read back as 0, while a missing key
        // reads back as -1.
        PlayerPrefs.SetInt("GameTime", gameTime + 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// With oyunda false, the lighting is drawn as at 14:00 and then gameTime is restored. The
    /// clock keeps running underneath and shows its real value again when oyunda is true.
    /// </summary>
    public void modDegis(bool oyunda) {
        if (oyunda) {
            gunesTepede = false;
            updateSunPos();
            my.saatGuncelle(""+readHour().ToString("00")+":"+readMinute().ToString("00"));
        } else {
            gunesTepede = true;
            int ger = gameTime;
            gameTime = convertToGameTime(14, 00);
            updateSunPos();
            gameTime = ger;
        }
    }

    private int saatOku() {
        return (PlayerPrefs.GetInt("GameTime")-1);
    }

    /// <summary>
    /// Stops ticking and fixes the clock at 840 (14:00) without saving, so the stored time is still
    /// there for a later enable.
    /// </summary>
    public void disableDayNightCycle() {
        CancelInvoke("tictoc");
        gameTime = convertToGameTime(14, 0);
        updateSunPos();
    }

    public void enableDayNightCycle() {
        // A value of -1 means no time was saved yet; the clock then starts at 14:00 and is saved
        // at once.
        gameTime = saatOku();
        if (gameTime == -1) {
            gameTime = convertToGameTime(14, 0);
            saatKaydet();
        }
        // The first tick comes with no delay, then one every 6 seconds.
        InvokeRepeating("tictoc", 0, 6.0f);
    }

}
