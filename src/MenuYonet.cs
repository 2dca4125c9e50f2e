/*
 * Builds and runs the whole on-screen interface of both game scenes. Start reads the scene build
 * index. In scene 0 it creates the entry screen and the message panel; in scene 1 it loads the
 * station table and saved values, then instantiates every menu from prefab templates and places
 * each one through the shared obj field. Buttons put a numeric code into qq.gorNo, and FixedUpdate
 * routes that code to level0Gorevler or gorevler, which act on it and usually reset it to 0. Saved
 * state lives in PlayerPrefs under keys "Kyt" plus a number, read by oku and written by kayitA or
 * kaydet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuYonet : MonoBehaviour
{

    #region Degisken Tanimlari
    [Header("Menu")]
    public Transform pannel;
    /// <summary>
    /// Prefab templates. ressim is cloned by resimEkle, buttonEkle and butPrsEkle; immage by
    /// spriteEkle; pannel by panelEkle; textt by textEkle and for button labels; slider by
    /// sliderEkle; butClc by butClcEkle; inputFi for the garage text field; and mirror once per
    /// side mirror. golge is cloned under each showroom truck, but in scene 0 it is overwritten
    /// with the created message-series button so that level0Gorevler can pulse it.
    /// </summary>
    public Transform immage, ressim, textt, butClc, inputFi, slider, mirror, golge;
    /// <summary>
    /// objeGorseli takes ico[r] for r below 100 and res[r - 100] otherwise, so the single int
    /// argument of every builder selects from both arrays. spr feeds spriteEkle and panelEkle.
    /// </summary>
    public Texture2D[] res, ico;
    public Sprite[] spr;
    /// <summary>
    /// obj is the working transform. Every builder (resimEkle, buttonEkle, textEkle and the rest)
    /// leaves its new object here, and the objPos and objTextSet calls that follow act on it.
    /// Positioning must therefore happen before the next builder call. Cekici is the driven truck,
    /// and kto is the object the view is placed with: it sits at KamyonNitelikleri.camPos while
    /// following the truck.
    /// </summary>
    Transform Cekici, cusCekici, cusPref, obj, canvas, kto, klavuz, jointOku, tesSlotu, slots, ayna1, ayna2, ayna3;
    Transform mnHarita, mnMesaj, mnOyun, mnGaleri, mnYukYol, mnCustom, mnAyarlar, cusUst, yukSecBut, vitesBut, haritaMnBut, cekiciYonu;
    Transform cusKapaBut, customAlBut, msjKapaBut, onayBut, yukKonBut, calistirBut, elFreniBut, yakitAlBut, gazBut, frenBut;
    Transform yukMenuBut, gidilenYol, yakitDurumu, hasarDurumu;
    Text metinA, metinB, metinC, cusText, saat, yukTx1, yukTx2, yukTx3, yukTx4, yukTx5, yukTx6, yukTx7, hizTx;
    Transform farBut, dortluBut, sagSinBut, solSinBut, farCekici, anaryaCekici, sagSinCekici, solSinCekici, farDorse, anaryaDorse, sagSinDorse, solSinDorse;
    /// <summary>
    /// Vertical layout factor set by ekranKatsayisi and applied by dikeyiBul to every y. A 1280 ×
    /// 800 screen gives 1, and 1920 × 1080 gives 0.9.
    /// </summary>
    float ekrKatSay;
    Vector3 v3, isPos;
    /// <summary>
    /// visit is the launch count (key 10, raised by one in scene 1). kazanc is the cash kept in key
    /// 61. yukNo is the carried load id (key 52), -1 with no load. istNo and ytsNo are the loading
    /// and delivery station indexes (keys 54 and 55).
    /// </summary>
    int visit, kazanc, yukNo, istNo, ytsNo, renkNo, isYolNo, isYolLen, isYolNok;
    string yukAdi, yuklemeYeri, teslimYerim;
    /// <summary>
    /// yukMesKm is the trip length in whole km, fixed when a load is shown, and navlun is the fee
    /// from navlunHesapla. alternatif is the index currently shown in the load list or showroom,
    /// and dorSys the number of loads offered at this station. cusNo is the garage part (1 to 13),
    /// and cusFiyati the price the garage controller returned, where -1 marks a removal.
    /// </summary>
    int yukMesKm, yukTon, arFiyati, yakDeposu, navlun, alternatif, dorSys, drsTipId, slotNo, slotSys, cusNo, cusFiyati;
    /// <summary>
    /// dorseler holds the trailer type of each offered load and is set to -1 once that load is
    /// taken; tesYeri holds each load's destination station. yukSlotlari marks each parking slot:
    /// 20 for the delivery slot, 1 for a slot with an offered trailer, -1 for empty. galCekNo maps
    /// each showroom stand to the vehicle index built there.
    /// </summary>
    int[] dorseler, yukSlotlari, tesYeri, galCekNo;
    Vector2 yerPos, tesPos;
    /// <summary>
    /// alinanLt counts litres pumped in the current refuelling and is zeroed on payment. brFiyat is
    /// the price per litre, 6.4 until a pump supplies its own. teslimAcisi is the yaw the trailer
    /// must match at the delivery slot, within 5 degrees.
    /// </summary>
    float alinanLt, brFiyat, teslimAcisi;
    /// <summary>
    /// dusukHiz is true while the slow-speed buttons (gear, handbrake, engine) are shown; in scene
    /// 0 it instead enables the pulse of golge. yukSahasi is true near a station's slots, with
    /// hysteresis between 50 and 60 units. ikazYapildi latches a low-fuel warning so it fires once
    /// per threshold.
    /// </summary>
    bool dusukHiz, yukSahasi, ikazYapildi;
    /// <summary>
    /// msjNo is the open message id (0 when none) and sycMs its tick counter. sinyal is 0 off, 1
    /// left, 2 hazard, 3 right; left is the side whose auto-cancel follows negative qq.cr2. dirTipi
    /// is 0 for the on-screen wheel, 1 for arrow buttons, 2 for tilt. yukMnKon is the trip panel's
    /// target height, 0 when still. tnt is the page of the scene-0 message series. ilkYuk is the
    /// first-load guidance stage: 1 on first launch, 2 once driving starts, 0 once the truck nears
    /// the slots.
    /// </summary>
    int level, sycMs, msjNo, sinyal, aynMod, dirTipi, yukMnKon, tnt, mevArcDegeri, memoriYerNo, trafikYog, geceGunduz, ilkYuk, aynaModu, farModu;
    /// <summary>
    /// Scale of the message panel, grown and shrunk by bSet; it starts each message at 0.1.
    /// </summary>
    float bb;
    /// <summary>
    /// Horizontal offset of the side button columns.
    /// </summary>
    int yan;
    /// <summary>
    /// Scratch value reused by a large number of methods. Callers must not expect it to survive a
    /// call into another method.
    /// </summary>
    float ff;
    int nn;
    /// <summary>
    /// pompa flips on every yakitButTexturu call and is true while the pump button shows its
    /// pressed texture. mnButFlas makes the trip-panel button blink. sinStop arms the automatic
    /// cancel of a turn signal once the wheel has turned far enough.
    /// </summary>
    bool pompa, mnButFlas, sinStop;
    InputField inputField;
    /// <summary>
    /// msf is the remaining distance in km to the delivery station; peryodikYap refreshes it and it
    /// is reset to 10 with no load. aHizi is the absolute value of qq.hiz. topMt grows by aHizi /
    /// 0.36 once a second in frameSay and is saved to key 65, with older totals moved into key 66.
    /// </summary>
    float msf, aHizi, topMt;
    bool manuel;
    /// <summary>
    /// t1 adds up seconds and t2 counts frames; t3 takes the frame count of the last full second.
    /// </summary>
    float t1;
    int t2, t3;
    public station[] stationList;
    string str;
    Transform cekiciYeriBut, hedefiGosterBut, koseNavigas, koseNaviBut, haritaOku, kavNaviOku, videoBut, sesKont, dirKont;
    /// <summary>
    /// nvZoomA is the minimap zoom being animated toward (0 when idle), and nvZoomB the current
    /// zoom. nvAci is the view yaw the minimap arrow follows. mapH and whOrani size the big map
    /// image. olcek, mapH × 0.00001172 or about 0.0075, converts map coordinates to its pixels.
    /// </summary>
    float nvZoomA, nvZoomB, nvAci, mapH, whOrani, olcek;
    /// <summary>
    /// Added after scaling in posConvert and removed again in ekrandanDataya.
    /// </summary>
    Vector2 revize;
    /// <summary>
    /// Route-search buffers. rotaUcuNo and rotaUcuMs hold each branch's end junction and walked
    /// length. rotaKavsaklari holds the junctions already on the branch being walked, with 1000
    /// marking an empty entry. rotaKav is its depth and rotaKavMax the depth limit. gelKavNo is the
    /// junction last handled, set to -10 to force the next one to count as new.
    /// </summary>
    int[] rotaUcuNo;
    float[] rotaUcuMs;
    int[] rotaKavsaklari;
    int rotaKavMax, rotaKav, rtSec, gelKavNo;
    /// <summary>
    /// istasyonaDondur makes konumlaYonlendir snap the arrow to the junction's axes. donNokta is
    /// the map point the arrow faces. tcA and tcB are the ends of the dividing line tested by
    /// karsiTaraf.
    /// </summary>
    bool istasyonaDondur;
    Vector2 donNokta, tcA, tcB;
    /// <summary>
    /// A ring of the three most recently spawned junction ids, -1 for empty. mki is the next slot
    /// to write, and dill selects the text language (0 or 1).
    /// </summary>
    int[] mevcutKav;
    int mki, dill;
    string col1;
    qq qq;
    Harita map;
    mapManager mapMan;
    AraclariYap AracYap;
    GameTimeController timeMan;
    AdmobController admobObj;
    CustomPartsController cusCont;
    AnalyticsController analyticsObj;
    Vector2 tp;
    /// <summary>
    /// Wheel rectangle in screen pixels with a top-left origin, matching tcPos and OnGUI.
    /// </summary>
    Rect dirAlan;
    bool dirBegin;
    int dirTcId;
    /// <summary>
    /// dirAci is the wheel angle in degrees, kept within ±maxAci. dirTmpDeg is the finger angle at
    /// the previous sample. dirHas is the steering sensitivity applied above speed 20.
    /// </summary>
    float dirAci, dirTmpDeg, dirHas;
    /// <summary>
    /// Suspension preview state: 0 idle, 1 rising, 2 oscillating. posY and hizY are the bounce
    /// offset and velocity, damp the per-tick velocity factor and yayBoyu the rise height.
    /// </summary>
    int yaylan;
    float posY, hizY, damp, yayBoyu;
    Vector3 prfPos;
    int ilceN;
    float[] ilceX, ilceZ;
    string[] ilceler;
    #endregion
    /// <summary>
    /// The wheel turns at most 500 degrees either way. qq.cr2 = dirAci / maxAci maps that range to
    /// -1..1, so 250 degrees gives 0.5.
    /// </summary>
    private float maxAci = 500f;
    private string yayAciklama = string.Empty;

    /// <summary>
    /// Builds the menus for the active scene. In scene 1 the order of the setup calls matters,
    /// because later steps read values the earlier ones set.
    /// </summary>
    void Start()
    {
        // qq must sit on the same GameObject, since almost every method below reads or writes it.
        qq = GetComponent<qq>();

        canvas = GameObject.Find("Canvas").transform;
        // Only build indexes 0 and 1 get menus; level also gates Update, FixedUpdate and OnGUI.
        level = SceneManager.GetActiveScene().buildIndex;
        // Opens the yellow rich-text colour that mesajMetni puts in front of titles.
        col1 = "<color=#cccc00>";
        yan = 540;
        // Must run before any builder, since objPos and buttonY scale every y by ekrKatSay.
        ekranKatsayisi();

        // The language is read before any menu is built, so button labels come out in the saved
        // language.
        dill = oku(9);

        if (level == 0)
        {
            GirisMenusuOlustur();
            MesajMenuOlustur();
        }

        if (level == 1)
        {
            // These scene objects are looked up by name, so the scene must contain KTObjesi,
            // AdmobObject and AnalyticsObject.
            kto = GameObject.Find("KTObjesi").transform;
            AracYap = GetComponent<AraclariYap>();

            admobObj = GameObject.Find("AdmobObject").GetComponent<AdmobController>();
            analyticsObj = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();

            // msf starts at 10 so the 2 km delivery checks stay off until a real distance is
            // computed.
            msf = 10f;
            qq.camTac = false;
            dusukHiz = true;

            aynaModu = 1;
            farModu = 0;
            nvZoomB = .6f;
            mapH = 640f;
            whOrani = 2.22f;
            // 640 × 0.00001172 = 0.0075008 big-map pixels per map unit.
            olcek = mapH * .00001172f;
            revize = new Vector2(0f, -31f);
            // -1 ensures the first istasyonOlusturuldu call treats its station as new and
            // generates loads.
            memoriYerNo = -1;
            brFiyat = 6.4f;
            // 10 is below 12, so FixedUpdate treats the session as being on the map menu until
            // oyunaGec sets 12.
            qq.ekrNo = 10;

            // -1 equals SleepTimeout.NeverSleep, which keeps the device screen on while this scene
            // runs.
            Screen.sleepTimeout = -1;
            loadStations();
            // kayitlariOku must come before kavNaviIlklendir, which reads the ilkYuk stage it
            // sets. It must also come before the menu builders, which read yukNo and the saved
            // settings.
            kayitlariOku();
            kavNaviIlklendir();
            kavNavigasyonOkuYap();
            tcAlanlariSet();

            BuyukHaritaMenusuOlustur();
            OyunMenusuOlustur();
            GaleriMenusuOlustur();
            ayarlarMenusuOlustur();
            CustomMenusuOlustur();
            // Built last, so the message panel is the final canvas child and draws over every
            // other menu.
            MesajMenuOlustur();
        }

    }

    /// <summary>
    /// Per-frame input and the per-second counter, scene 1 only.
    /// </summary>
    void Update()
    {
        if (level == 1)
        {
            // qq.telefon, set when key 0 is unset, selects touch steering; otherwise keyboard and
            // mouse development input runs.
            if (qq.telefon) dirTouchileKontrol();
            else gelistirici();

            frameSay();

            // ilkYuk stays positive only until the truck reaches the first-load target.
            if (ilkYuk > 0) istasyonuGoster();
        }
    }

    /// <summary>
    /// Fixed-step dispatcher. Scene 1 runs button codes, message animation and either the driving
    /// work or the menu work; any other scene runs level0Gorevler.
    /// </summary>
    void FixedUpdate()
    {
        if (level == 1)
        {
            // gorevler runs before the message animation, so a code that opens a message is
            // animated in the same tick.
            if (qq.gorNo > 0) gorevler();
            if (msjNo > 0) msjAnimasyonu();
            // ekrNo 12 is driving; every other value is a menu or a special view.
            if (qq.ekrNo == 12)
            {
                oyunSahnesinde();
            }
            else
            {
                // While a menu is shown, the brake press flag read by gazFrenAnimasyonu is held
                // on; oyunaGec and oyuSahnesiSet clear it again.
                qq.prsGor[2] = true;
                // Only the big map (ekrNo below 12) animates its markers; loads (13), showroom
                // (18) and garage (19) skip it.
                if (qq.ekrNo < 12) haritaMenude();
                // The suspension preview keeps bouncing in any menu until customMerkeziKapat
                // clears yaylan.
                if (yaylan > 0) customPrefYaylan();
            }
        }
        else level0Gorevler();
    }

    #region Start & Level 0 Metodlari
    /// <summary>
    /// Entry screen: a background and four buttons whose codes level0Gorevler answers to (13
    /// replays the intro, 9 toggles the language, 16 opens the second message series, 10 starts).
    /// </summary>
    void GirisMenusuOlustur()
    {
        visit = oku(10);
        // The background rotates with the launch count: visit 0 shows res[8], 1 shows res[9], 2
        // shows res[10], and 3 goes back to res[8].
        resimEkle(canvas, 1280, 800, visit % 3 + 108);
        objPos(0, 0);
        Transform tr = obj;

        buttonEkle(tr, 80, 80, 37, 13, string.Empty);
        objPos(500, -100);
        // Hidden on the very first launch, when the intro plays from the start button anyway.
        if (visit < 1) obj.gameObject.SetActive(false);

        str = "Dil :";
        if (dill > 0) str = "Language :";
        // Texture index dill makes the flag icon follow the language, ico[0] or ico[1].
        buttonEkle(tr, 80, 80, dill, 9, str);
        objPos(500, -210);
        // level0Gorevler finds this button by name to update its flag and label.
        obj.name = "DilSecButonu";
        objTextSet(-160, 0, Color.white, 34, string.Empty);
        obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(200, 40);
        obj.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleRight;

        // Shown from the second launch onward until key 1 is set, which happens once the whole
        // series has been read.
        if (visit > 0 && oku(1) < 1)
        {
            buttonEkle(tr, 400, 100, 113, 16, string.Empty);
            objPos(-360, -290);
            obj.name = "lanroFenBut";
            // golge now holds this button, and dusukHiz enables its pulse in level0Gorevler.
            // Without this button dusukHiz stays false and golge is never scaled.
            golge = obj;
            dusukHiz = true;
        }
        buttonEkle(tr, 120, 120, 12, 10, "  ");
        objPos(0, -310);
        // oyunSahnesineGecLoading finds it by this name to show the loading text.
        obj.name = "BaslaButonu"; // bu isim karismamali
        objTextSet(430, 0, Color.white, 48, string.Empty);
        obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(600, 70);
    }

    /// <summary>
    /// Big map screen: background, map image with truck and target markers, side buttons and a
    /// bottom bar. The markers are children of the map image, so posConvert coordinates are
    /// relative to its centre.
    /// </summary>
    void BuyukHaritaMenusuOlustur()
    {
        resimEkle(canvas, 1800, 1200, 107);
        objPos(0, 80);
        mnHarita = obj;
        mnHarita.name = "ArkaFon";

        // 1420.8 × 640 map image; together with olcek this fixes where map coordinates land.
        resimEkle(mnHarita, mapH * whOrani, mapH, 100);
        objPos(0, 0);

        Transform tr = obj;

        // Tapping the truck marker sends code 29, which starts driving just as the start button
        // does.
        buttonEkle(tr, 80, 80, 2, 29, string.Empty);
        cekiciYeriBut = obj;
        renkDegis(obj, Color.white);
        resimEkle(cekiciYeriBut, 30, 30, 26);
        cekiciYonu = obj;
        // The target marker starts off-screen at y 1500; aracYeriTeslimYeriGoster moves it in when
        // a load is carried.
        resimEkle(tr, 26, 26, 2);
        objPos(0, 1500);
        renkDegis(obj, Color.red);
        hedefiGosterBut = obj;


        buttonEkle(mnHarita, 50, 50, 34, 12, string.Empty);
        objPos(yan, 250);

        // Code 14 asks to watch a reward video. The button stays hidden until videoReklamiKontrol
        // finds a video ready.
        buttonEkle(mnHarita, 100, 80, 38, 14, string.Empty);
        objPos(yan, -250);
        videoBut = obj;
        videoBut.gameObject.SetActive(false);

        //Bottom
        resimEkle(mnHarita, 1280, 180, 102);
        objPos(0, -385);
        tr = obj;

        buttonEkle(tr, 150, 50, 35, 11, string.Empty);
        objPos(-yan, 0);

        // Code 28 offers to cancel the load. It is parked 1500 below when no load is carried, as
        // yukcayButonuSet does later.
        buttonEkle(tr, 100, 80, 7, 28, string.Empty);
        obj.name = "yukCayButonu";
        int y = 0;
        if (yukNo < 0) y = -1500;
        objPos((int)(-yan * .5f), y);

        // aracYeriTeslimYeriGoster replaces this label with the spaced odometer digits, finding
        // the button by the name StartButonu.
        buttonEkle(tr, 160, 160, 13, 29, "0 0 0 0 0 0");
        objPos(0, 0);
        obj.name = "StartButonu";
        objTextSet(0, -56, Color.white, 28, string.Empty);

        // Code 15 proposes the tuning garage, and code 23 opens settings.
        buttonEkle(tr, 100, 80, 39, 15, string.Empty);
        objPos((int)(yan * .5f), 0);

        buttonEkle(tr, 100, 80, 53, 23, string.Empty);
        objPos(yan, 0);
    }

    void OyunMenusuOlustur()
    {

        // A zero-size image that only parents the driving controls, so menuleriSet can show or
        // hide them all at once.
        resimEkle(canvas, 0, 0, 0);
        objPos(0, 0);
        mnOyun = obj;
        mnOyun.name = "PanelButonlar";

        yukYolMenu();
        OyunMenusu(350);

        koseNavigasMenu();
        lightMenu();
        // Hidden until oyunaGec.
        mnOyun.gameObject.SetActive(false);
    }

    /// <summary>
    /// Driving controls laid out downward from yy in 100-unit rows. Click codes go to gorevler;
    /// butPrsEkle buttons report held presses through their PressEkle ids.
    /// </summary>
    void OyunMenusu(int yy)
    {
        buttonEkle(mnOyun, 130, 130, 61, 26, string.Empty);
        objPos(0, yy - 20);
        yukMenuBut = obj;

        // Code 111 picks up or delivers a load. The button stays hidden until peryodikYap detects
        // the loading area.
        buttonEkle(mnOyun, 100, 80, 6, 111, string.Empty);
        yukSecBut = obj;
        objPos(yan, yy);
        buttonEkle(mnOyun, 100, 80, 14, 104, string.Empty);
        objPos(-yan, yy);

        yy -= 100;
        buttonEkle(mnOyun, 100, 80, 17, 21, string.Empty);
        haritaMnBut = obj;
        objPos(-yan, yy);

        // The mirror toggle starts at y 1500 and aynaSetAktif brings it to 250, only while
        // driving.
        buttonEkle(mnOyun, 100, 80, 62, 24, string.Empty);
        objPos(-yan + 110, 1500);
        obj.name = "AynalariKapatBut";

        yy -= 100;
        buttonEkle(mnOyun, 80, 80, 68, 20, string.Empty);
        objPos(-yan, yy);
        calistirBut = obj;


        yy -= 100;
        buttonEkle(mnOyun, 80, 80, 70, 19, string.Empty);
        objPos(-yan, yy);
        elFreniBut = obj;

        // Code 22 switches between forward and reverse; vitesIleri and vitesGeri swap its texture.
        buttonEkle(mnOyun, 80, 140, 8, 22, string.Empty);
        objPos(yan, -20);
        vitesBut = obj;

        butPrsEkle(mnOyun, 200, 266, 10, 1);
        objPos(yan, -280);
        gazBut = obj;
        butPrsEkle(mnOyun, 180, 180, 11, 2);
        objPos(yan - 190, -300);
        frenBut = obj;
        butPrsEkle(mnOyun, 100, 100, 60, 3);
        objPos(-yan + 10, 0);
        // Named so dirOklariDikeySet can bring the arrow pair on-screen for arrow steering only;
        // the left arrow is the same texture turned 180 degrees.
        obj.name = "dirSola";
        obj.localEulerAngles = Vector3.forward * 180;
        butPrsEkle(mnOyun, 100, 100, 60, 4);
        objPos(-380, 0);
        obj.name = "dirSaga";
        yukSecBut.gameObject.SetActive(false);

    }

    /// <summary>
    /// Trip panel along the top. It starts at height 600 and yukMenuAnimas slides it between 550
    /// and 360. It holds fuel and damage gauges, a progress bar and seven texts that yukBilgisiSet
    /// fills: 1 loading place, 2 destination, 3 tonnage, 4 km left, 5 cargo name, 6 fee, 7 cash.
    /// </summary>
    void yukYolMenu()
    {
        resimEkle(mnOyun, 1300, 120, 102);
        objPos(0, 600);
        mnYukYol = obj;
        int p;
        p = -430;

        resimEkle(mnYukYol, 78, 78, 112);
        objPos(p, 0);
        renkDegis(obj, Color.white);

        spriteEkle(mnYukYol, 78, 60, 0);
        objPos(p, 0);
        obj.GetComponent<Image>().color = new Color32(159, 76, 76, 255);
        yakitDurumu = obj;
        yakitDurumu.GetComponent<Image>().type = Image.Type.Filled;
        yakitDurumu.GetComponent<Image>().fillMethod = Image.FillMethod.Vertical;
        // Vertical fill from the top. fillAmount is set to 1 minus the tank fraction, so this red
        // overlay covers the emptied share: a tank 75% full shows 0.25 of it.
        yakitDurumu.GetComponent<Image>().fillOrigin = 1;

        resimEkle(mnYukYol, 80, 80, 19);
        objPos(p, 0);

        p = -150;
        resimEkle(mnYukYol, 156, 50, 112);
        objPos(p, 8);
        renkDegis(obj, new Color32(128, 128, 128, 255));
        Transform tr = obj;

        spriteEkle(tr, 156, 46, 0);
        objPos(0, 0);
        obj.GetComponent<Image>().color = new Color32(159, 76, 76, 255);
        // fillAmount is damage over half the fee, so the bar is full when damage reaches the most
        // that delivery can deduct.
        hasarDurumu = obj;
        hasarDurumu.GetComponent<Image>().type = Image.Type.Filled;
        hasarDurumu.GetComponent<Image>().fillMethod = Image.FillMethod.Vertical;

        resimEkle(tr, 160, 60, 20);
        objPos(0, 0);

        textEkle(tr, -200, 9, 220, 30);
        yukTx1 = obj.GetComponent<Text>();
        yukTx1.alignment = TextAnchor.MiddleRight;
        yukTx1.fontSize = 24;

        textEkle(tr, 200, 9, 220, 30);
        yukTx2 = obj.GetComponent<Text>();
        yukTx2.alignment = TextAnchor.MiddleLeft;
        yukTx2.fontSize = 24;

        textEkle(tr, 0, 9, 100, 30);
        yukTx3 = obj.GetComponent<Text>();
        yukTx3.alignment = TextAnchor.MiddleCenter;
        yukTx3.fontSize = 20;
        yukTx3.color = Color.yellow;

        resimEkle(tr, 402, 12, 112);
        objPos(0, -40);
        renkDegis(obj, new Color32(30, 30, 30, 255));

        spriteEkle(obj, 400, 10, 0);
        objPos(0, 0);
        obj.GetComponent<Image>().color = Color.white;
        // Horizontal fill showing the share of the trip already driven.
        gidilenYol = obj;
        gidilenYol.GetComponent<Image>().type = Image.Type.Filled;
        gidilenYol.GetComponent<Image>().fillMethod = Image.FillMethod.Horizontal;

        textEkle(obj, 310, 0, 200, 30);
        yukTx4 = obj.GetComponent<Text>();
        yukTx4.alignment = TextAnchor.MiddleLeft;
        yukTx4.fontSize = 20;

        p = 200;
        textEkle(mnYukYol, p + 125, 24, 300, 30);
        yukTx5 = obj.GetComponent<Text>();
        yukTx5.alignment = TextAnchor.MiddleLeft;
        yukTx5.fontSize = 20;

        resimEkle(mnYukYol, 50, 24, 27);
        objPos(p, -2);

        textEkle(obj, 140, 0, 200, 30);
        yukTx6 = obj.GetComponent<Text>();
        yukTx6.alignment = TextAnchor.MiddleLeft;
        yukTx6.fontSize = 20;



        resimEkle(mnYukYol, 50, 24, 28);
        objPos(p, -30);

        textEkle(obj, 140, 0, 200, 30);
        yukTx7 = obj.GetComponent<Text>();
        yukTx7.alignment = TextAnchor.MiddleLeft;
        yukTx7.fontSize = 20;
    }

    /// <summary>
    /// Corner minimap. Its button's RawImage shows a moving uvRect window of the map (naviZoomYap),
    /// code 51 toggles zoom, haritaOku is the heading arrow, and saat is the clock text set through
    /// saatGuncelle.
    /// </summary>
    void koseNavigasMenu()
    {
        panelEkle(mnOyun, 200, 200, 1);
        objPos(yan - 6, 640 - 346);
        koseNavigas = obj;
        buttonEkle(obj, 200, 200, 101, 51, string.Empty);
        objPos(0, 0);
        koseNaviBut = obj;

        resimEkle(koseNavigas, 32, 32, 26);
        objPos(0, 0);
        renkDegis(obj, Color.red);
        haritaOku = obj;

        textEkle(koseNavigas, 59, -82, 140, 50);
        saat = obj.GetComponent<Text>();
        saat.fontStyle = FontStyle.Bold;
        saat.fontSize = 26;
        saat.text = "12 : 12";
    }

    /// <summary>
    /// Light bar: headlights (40), a press button with id 5, left signal (41), hazard (42), right
    /// signal (43), speed readout and cruise control (25). The three signal codes reach sinyalYak
    /// as 1, 2 and 3.
    /// </summary>
    void lightMenu()
    {
        resimEkle(mnOyun, 569, 80, 103);
        objPos(0, -360);
        Transform tr = obj;

        buttonEkle(tr, 60, 60, 24, 40, string.Empty);
        farBut = obj;
        objPos(-217, 0);

        butPrsEkle(tr, 90, 90, 36, 5);
        objPos(-134, 0);

        buttonEkle(tr, 50, 50, 21, 41, string.Empty);
        solSinBut = obj;
        objPos(-65, 0);

        buttonEkle(tr, 60, 60, 23, 42, string.Empty);
        dortluBut = obj;
        objPos(0, 0);

        buttonEkle(tr, 50, 50, 21, 43, string.Empty);
        sagSinBut = obj;
        objPos(65, 0);
        sagSinBut.localEulerAngles = Vector3.forward * 180;

        // The text only seeds the label; navigasyonGuncelle overwrites it with the speed every 12
        // ticks.
        buttonEkle(tr, 60, 60, 64, 0, "hız");
        objPos(133, 0);
        objTextSet(-6, 11, Color.white, 27, string.Empty);
        hizTx = obj.GetComponentInChildren<Text>();
        hizTx.alignment = TextAnchor.MiddleRight;
        hizTx.color = new Color32(200, 200, 200, 255);

        buttonEkle(tr, 55, 55, 65, 25, string.Empty);
        obj.name = "HizSabitleBut";
        objPos(215, 5);

    }

    /// <summary>
    /// Bottom bar shared by the load list and the showroom. 45 and 47 step back and forward, 46
    /// takes the shown item, and 110 returns to driving. alternatifDegis and bunuAlacagim pick the
    /// list by qq.ekrNo.
    /// </summary>
    void GaleriMenusuOlustur()
    {
        int q1 = 70;
        resimEkle(canvas, 1400, 80, 102);
        objPos(0, -360);
        mnGaleri = obj;

        buttonEkle(mnGaleri, q1 - 10, q1 - 10, 18, 45, string.Empty);
        objPos(-530, 0);

        buttonEkle(mnGaleri, q1, q1, 29, 110, string.Empty);
        objPos(-160, 0);

        buttonEkle(mnGaleri, q1, q1, 15, 46, string.Empty);
        objPos(160, 0);

        buttonEkle(mnGaleri, q1 - 10, q1 - 10, 18, 47, string.Empty);
        objPos(530, 0);
        obj.localEulerAngles = Vector3.forward * 180;

        mnGaleri.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tuning garage: a close button (90), a top bar with previous and next (86, 87), reset (88),
    /// buy (89), price text and a text field, and a bottom row of 13 part buttons.
    /// </summary>
    void CustomMenusuOlustur()
    {
        resimEkle(canvas, 0, 0, 0);
        objPos(0, 0);
        obj.name = "CustomMenu";
        mnCustom = obj;
        int q1 = 60, q2 = 360;

        buttonEkle(mnCustom, q1, q1, 29, 90, string.Empty);
        objPos(yan, q2);
        cusKapaBut = obj;

        resimEkle(mnCustom, 1400, 80, 102);
        objPos(0, q2);
        cusUst = obj;

        buttonEkle(cusUst, q1, q1, 18, 86, string.Empty);
        objPos(-yan, -q2);
        buttonEkle(cusUst, q1, q1, 18, 87, string.Empty);
        objPos(yan, -q2);
        obj.localEulerAngles = Vector3.forward * 180;
        buttonEkle(cusUst, q1, q1, 29, 88, string.Empty);
        objPos(yan, 0);
        buttonEkle(cusUst, q1, q1, 15, 89, string.Empty);
        objPos(yan - 100, 0);
        customAlBut = obj;

        textEkle(cusUst, 0, 0, 500, 80);
        cusText = obj.GetComponent<Text>();
        cusText.alignment = TextAnchor.MiddleCenter;
        cusText.fontSize = 32;
        cusText.text = string.Empty;

        obj = Instantiate(inputFi, Vector3.zero, Quaternion.identity, cusUst);
        objPos(-yan + 120, 0);
        inputField = obj.GetComponent<InputField>();
        // Every edit goes straight to the garage controller through DegerDegisti, which acts only
        // for parts 3 and 4.
        inputField.onValueChanged.AddListener(delegate { DegerDegisti(); });
        inputField.gameObject.SetActive(false);

        resimEkle(mnCustom, 1400, 120, 102);
        objPos(0, -q2 + 20);
        Transform tr = obj;
        q1 = 64;
        // Buttons 0..12 send codes 71..83, which customSegment turns into cusNo 1..13.
        for (int i = 0; i < 13; i++)
        {
            buttonEkle(tr, (int)(q1 * 1.27f), q1, 40 + i, 71 + i, string.Empty);
            objPos(-530 + i * 90, 0);
            obj.gameObject.GetComponent<ClickEkle>().tip = 1;
        }

        cusUst.gameObject.SetActive(false);
        mnCustom.gameObject.SetActive(false);
    }

    /// <summary>
    /// Settings: a close button (69), four option rows with codes 60..63 and their texts, and two
    /// sliders whose saved values are applied immediately.
    /// </summary>
    void ayarlarMenusuOlustur()
    {
        resimEkle(canvas, 1800, 1200, 112);
        objPos(0, 0);
        renkDegis(obj, Color.gray);
        obj.name = "AyarlarMenu";
        mnAyarlar = obj;
        int q1 = 60, q2 = 340;

        // sozcukler leaves its result in str, which the next call uses as the close button's
        // label.
        sozcukler(20);
        buttonEkle(mnAyarlar, q1, q1, 29, 69, str);
        objPos(yan, q2);
        objTextSet(-yan, 0, Color.white, 50, string.Empty);
        obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(250, 70);
        obj.name = "AyarlarKapatBut";

        resimEkle(mnAyarlar, 200, 1000, 107);


        objPos(-500, 0);
        Transform tr = obj;

        q1 = 110;
        // Rows sit at y 240, 80, -80 and -240. After the loop q2 holds -240, which places the
        // volume slider beside row 3.
        for (int i = 0; i < 4; i++)
        {
            buttonEkle(tr, q1, q1, 66, 60 + i, string.Empty);
            q2 = 240 - i * 160;
            objPos(0, q2);
            obj.name = "AyarSegmeBut" + i;
            textEkle(tr, 330, q2, 450, 50);
            obj.name = "SecenekText" + i;
            // Placeholder text; secenegiGor rewrites rows 0 to 2 each time the menu opens.
            obj.GetComponent<Text>().text = str + " yöntemi";
            obj.GetComponent<Text>().fontSize = 32;
            obj.GetComponent<Text>().color = new Color(.9f, .9f, .9f);
            obj.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
            if (i == 3) obj.GetComponent<Text>().text = "Çekici sesi:";
        }
        sliderEkle(tr, 820, q2, 480, 20);
        sesKont = obj;
        sesKont.GetComponent<Slider>().onValueChanged.AddListener(sesAyari);

        // Key 78 stores the slider as a percent from 1 to 100. A stored 0 means never saved and
        // becomes 50, so the default slider value is 0.5.
        ff = oku(78);
        if (ff < 1f) ff = 50f;
        ff /= 100;
        sesKont.GetComponent<Slider>().value = ff;
        // The handler is also called directly, so the saved level applies at start whether or not
        // setting the value raised the change event.
        sesAyari(ff);

        sliderEkle(tr, 820, 240, 480, 20);
        dirKont = obj;
        dirKont.GetComponent<Slider>().onValueChanged.AddListener(dirHassasiyeti);

        ff = oku(79);
        if (ff < 1f) ff = 50f;
        ff /= 100;
        dirKont.GetComponent<Slider>().value = ff;
        dirHassasiyeti(ff);

        mnAyarlar.gameObject.SetActive(false);
    }

    /// <summary>
    /// Single shared pop-up. metinA is the title, metinB a right-aligned label column and metinC a
    /// value column beside it. It also holds the close (30), pump (press id 6) and confirm (109)
    /// buttons, and it parks at y 1500 until mesajPenSet moves it.
    /// </summary>
    void MesajMenuOlustur()
    {
        resimEkle(canvas, 0, 0, 103);
        objPos(0, 1500);
        mnMesaj = obj;
        mnMesaj.name = "Mesajlar";

        textEkle(mnMesaj, 0, 80, 700, 400);
        metinA = obj.GetComponent<Text>();
        metinA.alignment = TextAnchor.MiddleCenter;
        metinA.fontSize = 32;
        metinA.text = "BAŞLIK";

        textEkle(mnMesaj, -156, -30, 300, 180);
        metinB = obj.GetComponent<Text>();
        metinB.alignment = TextAnchor.UpperRight;
        metinB.fontSize = 24;
        metinB.text = "Sol Metin";

        textEkle(mnMesaj, 156, -30, 300, 180);
        metinC = obj.GetComponent<Text>();
        metinC.alignment = TextAnchor.UpperLeft;
        metinC.fontSize = 24;
        metinC.text = "Sag Metin";

        ff = 60f;
        float q1 = ff * 1.27f;
        // The close button is 1.27 times wider than tall, 76.2 × 60.
        buttonEkle(mnMesaj, q1, ff, 30, 30, string.Empty);
        objPos(300, 0);
        msjKapaBut = obj;

        butPrsEkle(mnMesaj, 180, 180, 32, 6);
        objPos(300, -100);
        yakitAlBut = obj;
        yakitAlBut.gameObject.SetActive(false);

        // Confirm starts hidden; mesajButonlariSet shows it only for questions.
        buttonEkle(mnMesaj, q1, ff, 31, 109, string.Empty);
        objPos(200, -170);
        onayBut = obj;
        onayBut.gameObject.SetActive(false);
    }

    /// <summary>
    /// Scene-0 dispatcher, run each fixed tick. Unlike gorevler, it always clears qq.gorNo at the
    /// end.
    /// </summary>
    void level0Gorevler()
    {
        if (qq.gorNo == 13)
        {
            tanitimMesajSerisi();
        }
        else if (qq.gorNo == 16)
        {
            lanroFenMesajSerisi();
        }
        // Start button. With a message series open (tnt above 0) the press is dropped. On the very
        // first launch the intro plays first, and sonrakiMesaj loads scene 1 after its last page.
        if (qq.gorNo == 10)
        {
            if (tnt > 0) qq.gorNo = 0;
            else if (visit < 1) tanitimMesajSerisi();
            else oyunSahnesineGecLoading();
        }
        if (qq.gorNo == 109)
        {
            sonrakiMesaj();
        }
        if (qq.gorNo == 108)
        {
            sonrakiLanrofenMesajlari();
        }
        // Language toggle: 0 and 1 swap and are saved to key 9 at once, then the flag texture and
        // label follow.
        if (qq.gorNo == 9)
        {
            if (dill > 0) dill = 0;
            else dill = 1;

            kayitA(9, dill);
            obj = GameObject.Find("DilSecButonu").transform;
            obj.GetComponent<RawImage>().texture = ico[dill];
            obj.GetComponentInChildren<Text>().text = sozcukler(6);
            if (tnt > 0) tanitimMesajSerisi();
        }

        // Pulses between 0.88 and 1.0 scale, and only when the message-series button was created.
        if (dusukHiz) golge.localScale = Vector3.one * (0.94f + 0.06f * Mathf.Sin(Time.time * 6f));

        qq.gorNo = 0;
    }

    /// <summary>
    /// Opens the intro series. ekrNo above 0 means a series is already on screen, so a second start
    /// is ignored. tnt is reset so sonrakiMesaj shows page 1, and confirm is repointed to code 109,
    /// which advances pages.
    /// </summary>
    void tanitimMesajSerisi()
    {
        if (qq.ekrNo > 0) return;
        tnt = 0;
        sonrakiMesaj();
        msjKapaBut.gameObject.SetActive(false);
        onayBut.gameObject.SetActive(true);
        onayBut.localPosition = new Vector3(0f, -120f, 0f);
        metinKonumu(40, -50, 156, 1);
        onayBut.GetComponent<ClickEkle>().gNo = 109;
        onayBut.GetComponent<RawImage>().texture = ico[16];
        mnMesaj.localScale = Vector3.one;
        mnMesaj.localPosition = Vector3.zero;
        mnMesaj.GetComponent<RawImage>().texture = res[4];
        mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(670, 350);
    }

    /// <summary>
    /// Same setup for the second message series, whose confirm sends code 108 and whose panel is
    /// larger.
    /// </summary>
    void lanroFenMesajSerisi()
    {
        if (qq.ekrNo > 0) return;
        tnt = 0;
        sonrakiLanrofenMesajlari();
        msjKapaBut.gameObject.SetActive(false);
        onayBut.gameObject.SetActive(true);
        onayBut.localPosition = new Vector3(0f, -150f, 0f);
        metinKonumu(40, -50, 156, 1);
        onayBut.GetComponent<ClickEkle>().gNo = 108;
        onayBut.GetComponent<RawImage>().texture = ico[16];
        mnMesaj.localScale = Vector3.one;
        mnMesaj.localPosition = Vector3.zero;
        mnMesaj.GetComponent<RawImage>().texture = res[4];
        mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(720, 420);
    }

    /// <summary>
    /// Advances the intro. Pages 1..7 come from tanitimMetni; on the eighth press tnt returns to 0
    /// and the panel closes, and on a first launch the game scene loads.
    /// </summary>
    void sonrakiMesaj()
    {
        tnt += 1;
        qq.gorNo = 0;
        qq.ekrNo = 1;
        if (tnt > 7)
        {
            tnt = 0;

            msjKapat();
            qq.ekrNo = 0;
            if (visit < 1) oyunSahnesineGecLoading();
        }
        else tanitimMetni();
    }

    /// <summary>
    /// Advances the second series through six pages. After the last one it saves key 1 = 1, so the
    /// entry button is not created again.
    /// </summary>
    void sonrakiLanrofenMesajlari()
    {
        tnt++;
        qq.gorNo = 0;
        qq.ekrNo = 2;
        if (tnt > 6)
        {
            tnt = 0;
            qq.ekrNo = 0;
            kaydet(1, 1);
            msjKapat();
        }
        else lanroFenMetinler();
    }
    #endregion

    /// <summary>
    /// Reads all saved values for scene 1 and increments the launch count. Missing keys read as 0,
    /// so a fresh install gets touch steering, vehicle 0 and the other zero defaults.
    /// </summary>
    void kayitlariOku()
    {
        // Key 0 unset means touch steering; any positive value leaves keyboard and mouse control.
        if (oku(0) < 1) qq.telefon = true;

        visit = oku(10) + 1;
        kaydet(10, visit);

        qq.arac = oku(50);
        yukNo = oku(52);
        kazanc = oku(61);

        // First launch: no load, 10 000 starting cash and the first-load guidance.
        if (visit == 1)
        {
            ilkYuk = 1;
            yukNo = -1;
            kayitA(52, -1);

            kazanc = 10000;
            kayitA(61, kazanc);
        }

        if (yukNo > -1)
        {
            drsTipId = oku(51);
            istNo = oku(54);
            ytsNo = oku(55);

            // The destination must differ from the loading station; if they match, the destination
            // moves to the next index.
            if (istNo == ytsNo) ytsNo += 1;
        }

        topMt = oku(65);
        qq.hasar = oku(67);
        renkNo = oku(70);
        dirTipi = oku(71);
        qq.gazTipi = oku(72);
        qq.vitesTipi = oku(73);
        trafikYog = oku(76);
        geceGunduz = oku(77);
    }

    /// <summary>
    /// Reads the station table, one line per station holding a name, x and y separated by tabs.
    /// Line order gives the station index used throughout (istNo, ytsNo, tesYeri).
    /// </summary>
    void loadStations()
    {
        TextAsset tx = Resources.Load("MapData/StationList") as TextAsset;
        string[] stations = tx.text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

        int length = stations.Length;
        stationList = new station[length];

        for (int i = 0; i < length; i++)
        {
            string[] tks = stations[i].Split(new char[] { '\t' });
            stationList[i] = new station(turkceKaraktereCevir(tks[0]), new Vector2(float.Parse(tks[1]), float.Parse(tks[2])));
        }
    }

    /// <summary>
    /// Turns a letter followed by a dot into its Turkish form: "C.orum" becomes "Çorum" and
    /// "I.zmir" becomes "İzmir". No replacement adds a dot, so one replacement cannot create a
    /// match for a later one.
    /// </summary>
    string turkceKaraktereCevir(string s)
    {
        s = s.Replace("s.", "ş"); s = s.Replace("S.", "Ş"); s = s.Replace("c.", "ç"); s = s.Replace("C.", "Ç");
        s = s.Replace("o.", "ö"); s = s.Replace("O.", "Ö"); s = s.Replace("u.", "ü"); s = s.Replace("U.", "Ü");
        s = s.Replace("i.", "ı"); s = s.Replace("I.", "İ"); s = s.Replace("g.", "ğ"); s = s.Replace("G.", "Ğ");
        return s;
    }

    /// <summary>
    /// Builds the driven truck and everything tied to it: lights, saved parts, mirrors and the
    /// dividing line. alimiGerceklestir also invokes it after a purchase. A carried load's trailer
    /// is attached 0.1 s later through dorseEkle.
    /// </summary>
    public void KapanisGibiAc()
    {
        araciOlustur();
        // obj must point at the truck's first child before trans runs, because trans searches obj.
        // Each light found is switched off.
        obj = Cekici.GetChild(0);

        farCekici = trans("LightFar");
        anaryaCekici = trans("LightGeriVites");
        sagSinCekici = trans("LightSinyalSag");
        solSinCekici = trans("LightSinyalSol");
        CustomPartsController cont = obj.GetComponentInChildren<CustomPartsController>();
        cont.kayitlilariCagirGereksizleriSil();
        aynalariOlustur();
        trakyaCizgisi();

        // The trailer waits 0.1 s so the truck already exists to be placed behind.
        if (yukNo > -1) Invoke("dorseEkle", .1f);
        else yukBilgisiSet();

        if (qq.ekrNo < 12) aracYeriTeslimYeriGoster();
    }

    /// <summary>
    /// Builds the truck for qq.arac in colour renkNo and finds it by its generated name, "Cekici"
    /// plus the index.
    /// </summary>
    void araciOlustur()
    {
        AracYap.CekiciYapimiBaslat(qq.arac, renkNo);
        Cekici = GameObject.Find("Cekici" + qq.arac).transform;

        yakDeposu = Cekici.GetComponentInChildren<KamyonNitelikleri>().yakitDepo;
        qq.yakit = oku(62);
        // On first launch an empty tank is filled to a quarter and saved.
        if (visit == 1 && qq.yakit < 1f)
        {
            qq.yakit = yakDeposu * 0.25f;
            kaydet(62, (int)qq.yakit);
        }

        int deger = Cekici.GetComponentInChildren<KamyonNitelikleri>().aracFiyati;
        // Trade-in value drops by half the price per 100 000 000 of topMt, clamped between 30% and
        // 95% of the price. Price 100 000 with topMt 20 000 000 gives 100 000 − 50 000 × 0.2 = 90
        // 000; topMt 0 gives 100 000, clamped to 95 000.
        mevArcDegeri = (int)Mathf.Clamp(deger - (deger * 0.5f) * (topMt / 100000000), deger * 0.3f, deger * 0.95f);
    }

    /// <summary>
    /// Clones the mirror prefab three times at the Ayna1..Ayna3 marker transforms of the truck
    /// model. Each clone gets its own render texture, fed by its child camera. Texture height is
    /// 256 and width is ccRatio × 256 × |scale x / scale y| of ayna1, so equal scales at ratio 1.5
    /// give 384 × 256. All three start hidden; aynaSetAktif decides which ones show.
    /// </summary>
    void aynalariOlustur()
    {
        Transform trns = Cekici.GetChild(0).Find("Ayna1").transform;
        ayna1 = Instantiate(mirror, Cekici);
        ayna1.localScale = trns.localScale;
        ayna1.localPosition = trns.localPosition;
        ayna1.localEulerAngles = trns.localEulerAngles;

        int ccBoyu = 256;
        float ccRatio = 1.5f;
        Camera cc;
        cc = ayna1.GetChild(0).GetComponent<Camera>();
        RenderTexture rt;
        rt = new RenderTexture((int)Mathf.Abs(ccRatio * ccBoyu * ayna1.localScale.x / ayna1.localScale.y), ccBoyu, 8);
        cc.targetTexture = rt;
        ayna1.GetComponent<Renderer>().material.mainTexture = rt;
        cc.transform.localEulerAngles = trns.GetChild(0).transform.localEulerAngles;
        cc.transform.localPosition = trns.GetChild(0).transform.localPosition;

        trns = Cekici.GetChild(0).Find("Ayna2").transform;
        ayna2 = Instantiate(mirror, Cekici);
        ayna2.localScale = trns.localScale;
        ayna2.localPosition = trns.localPosition;
        ayna2.localEulerAngles = trns.localEulerAngles;

        ccRatio = 3f;
        cc = ayna2.GetChild(0).GetComponent<Camera>();
        rt = new RenderTexture((int)Mathf.Abs(ccRatio * ccBoyu * ayna1.localScale.x / ayna1.localScale.y), ccBoyu, 8);
        cc.targetTexture = rt;
        ayna2.GetComponent<Renderer>().material.mainTexture = rt;
        cc.transform.localEulerAngles = trns.GetChild(0).transform.localEulerAngles;
        cc.transform.localPosition = trns.GetChild(0).transform.localPosition;

        trns = Cekici.GetChild(0).Find("Ayna3").transform;
        ayna3 = Instantiate(mirror, Cekici);
        ayna3.localScale = trns.localScale;
        ayna3.localPosition = trns.localPosition;
        ayna3.localEulerAngles = trns.localEulerAngles;

        ccRatio = 1.5f;
        cc = ayna3.GetChild(0).GetComponent<Camera>();
        rt = new RenderTexture((int)Mathf.Abs(ccRatio * ccBoyu * ayna1.localScale.x / ayna1.localScale.y), ccBoyu, 8);
        cc.targetTexture = rt;
        ayna3.GetComponent<Renderer>().material.mainTexture = rt;
        cc.transform.localEulerAngles = trns.GetChild(0).transform.localEulerAngles;
        cc.transform.localPosition = trns.GetChild(0).transform.localPosition;

        ayna1.gameObject.SetActive(false);
        ayna2.gameObject.SetActive(false);
        ayna3.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the mirrors for driving (true) or hides them all (false). aynaModu 0 shows none, 1
    /// shows mirrors 1 and 2, and 2 shows mirrors 1 and 3. It clears qq.gorNo itself because
    /// gorevler returns early for codes above 100.
    /// </summary>
    void aynaSetAktif(bool a)
    {
        qq.gorNo = 0;

        if (a)
        {
            if (aynaModu == 0)
            {
                ayna1.gameObject.SetActive(false);
                ayna2.gameObject.SetActive(false);
                ayna3.gameObject.SetActive(false);
            }
            else if (aynaModu == 1)
            {
                ayna1.gameObject.SetActive(true);
                ayna2.gameObject.SetActive(true);
                ayna3.gameObject.SetActive(false);
            }
            else
            {
                ayna1.gameObject.SetActive(true);
                ayna2.gameObject.SetActive(false);
                ayna3.gameObject.SetActive(true);
            }
        }
        else
        {
            ayna1.gameObject.SetActive(false);
            ayna2.gameObject.SetActive(false);
            ayna3.gameObject.SetActive(false);
        }

        // The mirror button comes to 250 with mirrors on and goes to 1500 otherwise. This happens
        // only while driving, because buttonY finds the button by name.
        int y = 1500;
        if (a) y = 250;

        if (qq.ekrNo == 12)
        {
            buttonY("AynalariKapatBut", y);
        }
    }

    /// <summary>
    /// Rebuilds the carried trailer. The fixed id 110 names it "Dorse110", and dorseLightSet leaves
    /// obj on it. It is placed behind the truck by 0.48 of its length, lifted 5 cm and hitched, and
    /// its cargo data is recomputed with ytsNo as the destination.
    /// </summary>
    void dorseEkle()
    {
        qq.drsId = 110;
        AracYap.DorseYapimiBaslat(qq.drsId, drsTipId);
        dorseLightSet("Dorse" + qq.drsId);

        ff = obj.GetComponentInChildren<DorseNitelikleri>().dorseBoyu;
        obj.localPosition = Cekici.localPosition - Cekici.forward * .48f * ff + Vector3.up * 0.05f;
        obj.localEulerAngles = Cekici.localEulerAngles;

        ReklamSecici rk = obj.GetComponentInChildren<ReklamSecici>();
        if (rk != null)
        {
            rk.yukCesidiSec(yukNo);
        }
        yukDatasi(obj, ytsNo);
        yukBilgisiSet();
        DorseTutBirak(1);
    }

    /// <summary>
    /// Finds the trailer by name and caches its four light transforms, leaving obj on the trailer
    /// for the caller.
    /// </summary>
    void dorseLightSet(string dor)
    {
        obj = GameObject.Find(dor).transform;
        DorseNitelikleri dorNit = obj.GetChild(0).GetComponent<DorseNitelikleri>();
        farDorse = dorNit.lightFar.transform;
        anaryaDorse = dorNit.lightReverse.transform;
        sagSinDorse = dorNit.lightSinyalSag.transform;
        solSinDorse = dorNit.lightSinyalSol.transform;
    }

    void dorseLightSondur()
    {
        farDorse.gameObject.SetActive(false);
        anaryaDorse.gameObject.SetActive(false);
        sagSinDorse.gameObject.SetActive(false);
        solSinDorse.gameObject.SetActive(false);
    }

    /// <summary>
    /// Finds a named child of obj and switches it off, so every truck light starts dark.
    /// </summary>
    Transform trans(string nm)
    {
        Transform t = obj.Find(nm);
        t.gameObject.SetActive(false);
        return t;
    }

    /// <summary>
    /// Scene-1 dispatcher for click codes. Codes 54..69 go on to secenekGorevler and 70..90 to
    /// customGorevler after the else-if chain.
    /// </summary>
    void gorevler()
    {
        if (qq.gorNo == 105) aynaSetAktif(true);
        if (qq.gorNo == 106) aynaSetAktif(false);

        if (qq.gorNo == 108) yuklemeYap();
        if (qq.gorNo == 109) oneriOnaylandi();
        if (qq.gorNo == 110) oyunSahnesineDon();
        if (qq.gorNo == 111) yukButGorevleri();

        // Codes above 100 end here without the reset at the bottom, so most of their handlers set
        // qq.gorNo themselves, to 0, 104 or 107.
        if (qq.gorNo > 100) return;

        if (qq.gorNo == 11) mesajPuanVerOnerisi();
        else if (qq.gorNo == 12) mesajGizlilikPolitikasi();
        else if (qq.gorNo == 14) videoReklamIzle();
        else if (qq.gorNo == 15) customMenuyeGecOnerisi();

        else if (qq.gorNo == 19) elfreniCek();
        else if (qq.gorNo == 20) motorCalistir();
        else if (qq.gorNo == 21) haritaMenuyeGec();
        else if (qq.gorNo == 22) vitesYonuDegis();

        else if (qq.gorNo == 23) secenekMnusuAc();
        else if (qq.gorNo == 24) aynaModuDegistir();
        else if (qq.gorNo == 25) hizSabitle();
        else if (qq.gorNo == 26) yukYolMenusuGoster();

        else if (qq.gorNo == 28) mesajYuktenCay();
        else if (qq.gorNo == 29) oyunaGec();
        else if (qq.gorNo == 30) msjSonlandir();

        else if (qq.gorNo == 38) uyariMesajlari(basliklar(1), 340, 0);

        else if (qq.gorNo == 39) mesajZorunluYakit();
        else if (qq.gorNo == 40) farModuDegistir();
        else if (qq.gorNo == 41) sinyalYak(1);
        else if (qq.gorNo == 42) sinyalYak(2);
        else if (qq.gorNo == 43) sinyalYak(3);

        else if (qq.gorNo == 45) alternatifDegis(-1);
        else if (qq.gorNo == 46) bunuAlacagim();
        else if (qq.gorNo == 47) alternatifDegis(1);

        else if (qq.gorNo == 51) naviZoomSet();

        // 54–69 go to the settings menu, 70–90 go to the tuning garage. These codes are
        // handled only by the range checks.
        if (qq.gorNo > 53 && qq.gorNo < 70) secenekGorevler();
        if (qq.gorNo > 69 && qq.gorNo < 91) customGorevler();

        qq.gorNo = 0;
    }

    /// <summary>
    /// Shows the loading text and loads scene 1 after 0.3 s, which gives the new label time on
    /// screen before the scene is replaced.
    /// </summary>
    void oyunSahnesineGecLoading()
    {
        obj = GameObject.Find("BaslaButonu").transform;
        obj.GetComponentInChildren<Text>().text = sozcukler(7);
        Invoke("loadSahne1", .3f);
    }
    void loadSahne1()
    {
        SceneManager.LoadScene(1);
    }

    void analitikMesajGonder(string str)
    {
        analitikIntegerGonder(str, 0);
    }

    /// <summary>
    /// All analytics go through the analytics object found in Start, which only happens in scene 1.
    /// </summary>
    void analitikIntegerGonder(string str, int val)
    {
        analyticsObj.AnalyticsGonder(str, val);
    }

    void analitikKazancGonder()
    {
        analitikIntegerGonder("Kazanc", kazanc);
    }

    void analitikAracNoGonder()
    {
        analitikIntegerGonder("Arac", qq.arac);
    }

    void analitikVisitNoGonder()
    {
        analitikIntegerGonder("Visit", visit);
    }

    void analitikKmGonder()
    {
        // Odometer km is (topMt + key 66) / 1000, the same total the start button shows.
        analitikIntegerGonder("Km", (int)((topMt + oku(66)) / 1000));
    }
    /// <summary>
    /// Asks whether to watch a reward video (message 23) and is ignored while another message is
    /// open; oneriOnaylandi handles the confirm.
    /// </summary>
    void videoReklamIzle()
    {
        if (msjNo > 0) return;
        mesajMetni(4);
        mesajButonlariSet(160, -100, true);
        metinKonumu(40, -20, -20, 2);
        mesajPenSet(23, 0, 0, 580, 340, 4);
    }

    /// <summary>
    /// Toggles the handbrake. Releasing it turns the button white again; while it is applied,
    /// elfreniCekikFlas makes it blink.
    /// </summary>
    void elfreniCek()
    {
        qq.elFreni = !qq.elFreni;
        if (!qq.elFreni) renkDegis(elFreniBut, Color.white);
    }

    /// <summary>
    /// qq.start 0 becomes 1 (starting) and 3 becomes 4 (stopping). The button icon changes 1.2 s
    /// after a start or 0.6 s after a stop, and each press cancels the opposite pending change.
    /// </summary>
    void motorCalistir()
    {
        if (qq.start == 0) qq.start = 1;
        if (qq.start == 3) qq.start = 4;

        if (qq.start == 1)
        {
            Invoke("motorCalisti", 1.2f);
            CancelInvoke("motorDurdu");
        }
        if (qq.start == 4)
        {
            Invoke("motorDurdu", .6f);
            CancelInvoke("motorCalisti");
        }
    }
    void motorCalisti()
    {
        calistirBut.GetComponent<RawImage>().texture = ico[69];
        // Resets the scale that oyunSahnesinde pulses on early launches.
        calistirBut.localScale = Vector3.one;
    }

    void motorDurdu()
    {
        calistirBut.GetComponent<RawImage>().texture = ico[68];
    }

    void renkDegis(Transform tr, Color cl)
    {
        tr.GetComponent<RawImage>().color = cl;
    }

    /// <summary>
    /// Enters driving: ekrNo 12 and camera tracking on, driving controls shown and the map hidden,
    /// an immediate periodic check, the steering layout applied, and traffic and truck physics
    /// resumed.
    /// </summary>
    void oyunaGec()
    {
        // On the first drive the station hint appears once, 1 s later.
        if (ilkYuk == 1)
        {
            ilkYuk = 2;
            Invoke("mesajIstasyonYeri", 1f);
        }
        qq.camTac = true;
        qq.ekrNo = 12;
        System.GC.Collect();
        // Releases the brake flag that FixedUpdate holds on while a menu is shown.
        qq.prsGor[2] = false;
        menuleriSet(true);
        // syc restarts from 0, so the next periodic check falls at tick 199.
        qq.syc = 0;
        if (msjNo > 0) msjKapat();
        // Runs at once so yukSahasi and the load button are right before 200 ticks pass.
        peryodikYap();
        dirOklariDikeySet();
        analitikKazancGonder();
        araciDurdur(false);

        // For camera modes above 1 the mirror button is parked off-screen.
        if (qq.camModu > 1) buttonY("AynalariKapatBut", 1500);
    }

    /// <summary>
    /// Applies the steering and clock settings when driving starts. The arrow buttons sit at -300
    /// only for dirTipi 1, tilt input is on only for 2, and the clock is hidden when the day/night
    /// cycle is off (-1).
    /// </summary>
    void dirOklariDikeySet()
    {
        int ks = -1500;
        if (dirTipi == 1) ks = -300;

        buttonY("dirSola", ks);
        buttonY("dirSaga", ks);

        if (dirTipi == 2) Input.gyro.enabled = true;
        else Input.gyro.enabled = false;

        if (geceGunduz < 0) saat.gameObject.SetActive(false);
        else saat.gameObject.SetActive(true);
    }

    /// <summary>
    /// Leaves driving for the big map, but not while the pump is open (qq.petrol above 0). It
    /// freezes truck and traffic, saves topMt to key 65, refreshes markers and odometer, and may
    /// show an interstitial ad.
    /// </summary>
    void haritaMenuyeGec()
    {
        if (qq.petrol > 0) return;
        qq.camTac = false;
        qq.ekrNo = 11;
        yukSahasi = false;
        menuleriSet(false);
        yukcayButonuSet();

        araciDurdur(true);

        if (msjNo > 0) msjKapat();
        yakitAlBut.gameObject.SetActive(false);

        kaydet(65, (int)topMt);
        aracYeriTeslimYeriGoster();
        videoReklamiKontrol();
        interstitialGoster();
    }

    /// <summary>
    /// Shows the video button only when a video is ready; otherwise it requests one so a later
    /// visit can offer it.
    /// </summary>
    void videoReklamiKontrol()
    {

        if (admobObj.videoHazir) videoBut.gameObject.SetActive(true);
        else
        {
            videoBut.gameObject.SetActive(false);
            admobObj.RequestRewardBasedVideo();
        }
    }

    void interstitialGoster()
    {
        admobObj.admobInterstitial();
    }

    void yukcayButonuSet()
    {
        int y = 0;
        if (yukNo < 0) y = -1500;
        buttonY("yukCayButonu", y);
    }

    /// <summary>
    /// Reward callback: adds 2000 to cash, saves cash and fuel, and shows a short confirmation
    /// strip.
    /// </summary>
    public void odulKazandinizMesaji()
    {
        kazanc += 2000;
        kazancYakitKaydet();
        uyariMesajlari(string.Empty, 240, 50);
        mesajMetni(5);
        analitikMesajGonder("VideoReklamIzledi");
    }

    /// <summary>
    /// Clears the gas press flag at the request of another component.
    /// </summary>
    public void aracGaziKes()
    {
        qq.prsGor[1] = false;
    }

    /// <summary>
    /// true makes the truck kinematic and deactivates every object tagged Cars that has
    /// carIntelligence; false reverses both. In menus the view object is also tagged Cars, but it
    /// has no carIntelligence, so the null check skips it.
    /// </summary>
    void araciDurdur(bool dy)
    {
        Cekici.GetComponent<AraciYapilandirIslet>().kinematikSet(dy);

        foreach (GameObject arb in GameObject.FindGameObjectsWithTag("Cars"))
        {
            carIntelligence carIntel = arb.GetComponent<carIntelligence>();
            if (carIntel != null)
            {
                if (dy == true)
                {
                    carIntel.deactivateCar();
                }
                else
                {
                    carIntel.activateCar();

                }
            }
        }
    }

    /// <summary>
    /// Cycles the mirror mode 0 → 1 → 2 → 0 and shows the matching set at once. The button shows
    /// ico[62] with mirrors on and ico[63] with none.
    /// </summary>
    void aynaModuDegistir()
    {
        aynaModu++;
        aynaModu = aynaModu % 3;
        if (aynaModu == 0)
        {
            ayna1.gameObject.SetActive(false);
            ayna2.gameObject.SetActive(false);
            ayna3.gameObject.SetActive(false);
        }
        else if (aynaModu == 1)
        {
            ayna1.gameObject.SetActive(true);
            ayna2.gameObject.SetActive(true);
            ayna3.gameObject.SetActive(false);
        }
        else
        {
            ayna1.gameObject.SetActive(true);
            ayna2.gameObject.SetActive(false);
            ayna3.gameObject.SetActive(true);
        }

        if (aynaModu > 0) buttonR("AynalariKapatBut", 62);
        else buttonR("AynalariKapatBut", 63);
    }

    /// <summary>
    /// Cruise control engages only above speed 32 and turns its button green; hizReset turns it
    /// white again.
    /// </summary>
    void hizSabitle()
    {
        if (qq.hiz > 32f)
        {
            Cekici.GetComponent<AraciYapilandirIslet>().sabitHizSet();
            obj = GameObject.Find("HizSabitleBut").transform;
            renkDegis(obj, Color.green);
        }
    }

    public void hizReset()
    {
        hizTx.color = Color.white;
        obj = GameObject.Find("HizSabitleBut").transform;
        renkDegis(obj, Color.white);
    }

    public void saatGuncelle(string tim)
    {
        saat.text = tim;
    }


    void menuleriSet(bool sg)
    {
        yukSahasi = false;

        mnOyun.gameObject.SetActive(sg);
        mnHarita.gameObject.SetActive(!sg);
    }

    /// <summary>
    /// ff swings between -0.2 and 0.2. The truck arrow scales between 0.6 and 1.0 while the target
    /// marker moves the opposite way, and the video button stays between 0.86 and 0.94.
    /// </summary>
    void haritaMenude()
    {
        ff = 0.2f * Mathf.Sin(12f * Time.time);
        cekiciYonu.localScale = Vector3.one * (0.8f + ff);
        hedefiGosterBut.localScale = Vector3.one * (0.8f - ff);
        videoBut.localScale = Vector3.one * (0.9f - ff * 0.2f);
    }

    /// <summary>
    /// Per-tick driving work. aHizi is refreshed first because the steering and control-visibility
    /// steps read it.
    /// </summary>
    void oyunSahnesinde()
    {
        aHizi = Mathf.Abs(qq.hiz);
        pressGorevler();

        if (yukMnKon > 0) yukMenuAnimas();
        if (nvZoomA > 0f) naviAnimasyonu();

        if (yukSahasi) aracYukSahasinda();

        if (sinyal > 0) sinyallerYaniyor();

        // The periodic checks run every 200 ticks (at 199, 399, ...); the speed text and minimap
        // update every 12 ticks.
        if (qq.syc % 200 == 199) peryodikYap();
        if (qq.syc % 12 == 1) navigasyonGuncelle();

        naviOkuYonlendir();

        if (mnButFlas) butonFlasYap();
        if (qq.elFreni) elfreniCekikFlas();

        // On the first two launches the start button pulses until the engine state leaves 0.
        if (visit < 2 && qq.start == 0)
        {
            calistirBut.localScale = Vector3.one * (0.9f + .1f * Mathf.Sin(Time.time * 5f));
        }


        // Hysteresis: the slow controls hide above 12 and return below 8, so speeds in between do
        // not make them flicker.
        if (dusukHiz)
        {
            if (aHizi > 12) VitesMarsElfreniGorunsun(false);
        }
        else
        {
            if (aHizi < 8) VitesMarsElfreniGorunsun(true);
        }
    }

    /// <summary>
    /// 40-tick cycle: yellow at tick 1, but only while gas is pressed and the engine state is above
    /// 0; red at tick 20.
    /// </summary>
    void elfreniCekikFlas()
    {
        if (qq.syc % 40 == 1 && qq.prsGor[1] && qq.start > 0) renkDegis(elFreniBut, Color.yellow);
        if (qq.syc % 40 == 20) renkDegis(elFreniBut, Color.red);
    }

    /// <summary>
    /// 50-tick blink between green and white.
    /// </summary>
    void butonFlasYap()
    {
        if (qq.syc % 50 == 1) renkDegis(yukMenuBut, Color.green);
        if (qq.syc % 50 == 25) renkDegis(yukMenuBut, Color.white);
    }

    /// <summary>
    /// First-load guidance at station 5. The joint arrow is kept 14 ahead of the truck at height
    /// 0.6 and aimed at a point 25 to the right of the slots and 15 behind them. Within 25 of that
    /// point the guidance ends for good (ilkYuk 0).
    /// </summary>
    void istasyonuGoster()
    {
        if (istNo == 5 && yukNo < 0)
        {
            v3 = Cekici.position + Cekici.forward * 14f;
            v3.y = 0.6f;
            jointOku.position = v3;
            v3 = slots.position + slots.right * 25f + slots.forward * -15f;
            ff = Vector3.Distance(Cekici.position, v3);
            if (ff < 25) { ilkYuk = 0; jointOku.gameObject.SetActive(false); }
            jointOku.LookAt(v3);
            v3 = jointOku.eulerAngles;
            v3.x -= 90f;
            jointOku.eulerAngles = v3;
        }
    }


    /// <summary>
    /// Held-button work: gas and brake animation, arrow or tilt steering by dirTipi, and the pump
    /// while its button (prsGor[6]) is held.
    /// </summary>
    void pressGorevler()
    {
        gazFrenAnimasyonu();

        if (dirTipi == 1) dirOklarlaKontrol();
        else if (dirTipi == 2) dirGyroileKontrol();

        // On release pompa is still true, so yakitButTexturu flips it back and restores ico[32].
        if (qq.prsGor[6]) yakitAl();
        else if (pompa) yakitButTexturu(32);

        // While the pump menu is open and not pumping, the pump button pulses.
        if (qq.petrol == 2 && !pompa)
        {
            yakitAlBut.localScale = Vector3.one * (0.94f + 0.06f * Mathf.Sin(Time.time * 10f));
        }
    }

    /// <summary>
    /// Periodic checks: saving, loading-area detection, junction arrows, distance left and the load
    /// button, followed by the low-fuel warnings.
    /// </summary>
    void peryodikYap()
    {
        peryodikKaydet();
        if (slots)
        {
            // Hysteresis: within 50 the truck counts as in the loading area and beyond 60 as out;
            // between the two it keeps the last state.
            ff = Vector3.Distance(slots.position, qq.dorsePos);
            if (ff < 50) yukSahasi = true;
            if (ff > 60) yukSahasi = false;
        }
        else yukSahasi = false;

        // Junction arrows are only worked out outside the loading area.
        if (!yukSahasi) kavsakKontroluYap();

        if (yukNo > -1)
        {
            v3 = qq.dorsePos - mapMan.getOffset();
            msf = mesafeKmHesapla(new Vector2(v3.x, v3.z));
            // Within 2 km the delivery guide is moved onto the delivery slot.
            if (msf < 2f && tesSlotu) klavuzuYerineAl();
        }

        if (yukSahasi)
        {
            if (yukNo > -1)
            {
                // With a load and within 2 km the button offers delivery (ico[59]); with no load
                // it offers pickup (ico[6]).
                if (msf < 2f) yukSecButonuGoster(true, 59);
            }
            else yukSecButonuGoster(true, 6);
        }
        else yukSecButonuGoster(false, 59);

        yukBilgisiSet();

        // Fuel warnings fire only while moving fast enough to hide the slow controls, at 40 litres
        // or less, and not at a pump.
        if (dusukHiz) return;
        if (qq.yakit > 40) return;
        if (qq.petrol > 0) return;

        // Each warning fires once inside a 0.2-litre window below its threshold. Crossing
        // 20.0–20.1 re-arms the latch for the 20-litre warning.
        if (!ikazYapildi && qq.yakit > 39.8f && qq.yakit < 40)
        {
            ikazYapildi = true;
            uyariMesajlari(basliklar(2) + (int)qq.yakit + " LT", 320, 100);
        }
        if (ikazYapildi && qq.yakit > 20 && qq.yakit < 20.1f) ikazYapildi = false;

        if (!ikazYapildi && qq.yakit > 19.8f && qq.yakit < 20)
        {
            ikazYapildi = true;
            uyariMesajlari(basliklar(2) + (int)qq.yakit + " LT", 320, 100);
        }
    }

    /// <summary>
    /// Called only on ticks where syc % 200 == 199, and 999 is one of them. Every 1000 ticks it
    /// saves fuel, topMt and damage and restarts the counter.
    /// </summary>
    void peryodikKaydet()
    {
        if (qq.syc % 1000 == 999)
        {
            qq.syc = 0;
            kayitA(62, (int)qq.yakit);
            kayitA(65, (int)topMt);
            kaydet(67, qq.hasar);
        }
    }

    /// <summary>
    /// In the loading area without a load, the trailer hitches once it is within 0.5 of the hitch
    /// point. With a load and within 2 km, the guide bobs and delivery is checked every 30 ticks.
    /// </summary>
    void aracYukSahasinda()
    {
        yukSecBut.localScale = Vector3.one * (0.9f + .1f * Mathf.Sin(Time.time * 5f));

        if (yukNo < 0)
        {
            ff = Vector3.Distance(qq.dorsePos, qq.dorBagPos);

            if (qq.ekrNo == 12 && ff < .5f) DorseTutBirak(1);
        }
        else
        {
            if (msf > 2f) return;
            klavuz.localPosition = qq.dorBagPos + Vector3.up * .05f * Mathf.Sin(Time.time * 12f);

            if (qq.syc % 30 == 1)
            {
                if (tesSlotu) ff = Vector3.Distance(qq.dorsePos, tesSlotu.position);
                else ff = 100f;

                float acTs = Mathf.DeltaAngle(teslimAcisi, qq.yukAcisi);
                acTs = Mathf.Abs(acTs);
                // Delivery needs the trailer within 1 of the slot, its yaw within 5 degrees of the
                // slot's, and speed below 1. DeltaAngle handles the wrap, so yaw 358 against a
                // slot at 2 is 4 degrees and passes.
                if (ff < 1f && acTs < 5 && aHizi < 1f) yukTeslimiYap();
            }
        }
    }

    /// <summary>
    /// Moves the hitch point and guide box 0.5 below the delivery slot, sized 3 wide and one
    /// trailer long. It is skipped when already within 1, so repeated checks do not reset it.
    /// </summary>
    void klavuzuYerineAl()
    {
        ff = Vector3.Distance(qq.dorBagPos, tesSlotu.position - Vector3.up * .5f);

        if (ff > 1f)
        {
            qq.dorBagPos = tesSlotu.position - Vector3.up * .5f;
            klavuz.localPosition = qq.dorBagPos;
            klavuz.localScale = new Vector3(3f, .2f, qq.dorBoyu);
        }
    }

    /// <summary>
    /// 0 releases the trailer, 1 hitches it, 2 destroys it.
    /// </summary>
    void DorseTutBirak(int gr)
    {
        if (gr == 0) Cekici.GetComponent<AraciYapilandirIslet>().DorseBirak();
        if (gr == 1) Cekici.GetComponent<AraciYapilandirIslet>().DorseTut();
        if (gr == 2) Cekici.GetComponent<AraciYapilandirIslet>().DorseDestroy();
    }

    /// <summary>
    /// Completes a delivery. yukNo becomes -1 first so the panel shows dashes, and the destination
    /// becomes the new loading station. The payment message reads the trailer and slot positions
    /// before the trailer is released. The arrows and guide are parked 1000 below, and an
    /// interstitial follows 2 s later.
    /// </summary>
    void yukTeslimiYap()
    {
        yukKaydet(-1);
        yuklemeYeriSet(ytsNo);
        vitesIleri();
        yukBilgisiSet();
        dorseLightSondur();
        yukSecButonuGoster(true, 6);
        mesajYukTeslimiYapildi();
        DorseTutBirak(0);

        msf = 10f;
        kavNaviOku.position = -Vector3.up * 1000f;
        klavuz.localPosition = -Vector3.up * 1000f;

        Invoke("interstitialGoster", 2f);
    }

    void yuklemeYeriSet(int ist)
    {
        istNo = ist;
        kaydet(54, ist);
        yuklemeYeriPos();
    }

    void yukKaydet(int yn)
    {
        yukNo = yn;
        kaydet(52, yn);
    }

    /// <summary>
    /// Toggle: with the panel above 450 it heads to 360, otherwise back up to 550. Opening it also
    /// stops the blinking.
    /// </summary>
    void yukYolMenusuGoster()
    {
        ff = mnYukYol.localPosition.y;

        if (ff > 450f) yukMnKon = 360;
        else yukMnKon = 550;

        if (mnButFlas) butonFlasKapa();
    }

    void butonFlasKapa()
    {
        mnButFlas = false;
        renkDegis(yukMenuBut, Color.white);
    }

    /// <summary>
    /// Eases the panel 10% of the remaining distance per tick toward its target and moves the
    /// toggle button to 330 or 370 to match. It stops once less than 0.2 remains. On a 1280 × 800
    /// screen, going from 600 to 360 lands at 576 on the first tick.
    /// </summary>
    void yukMenuAnimas()
    {
        float yas = mnYukYol.localPosition.y;

        ff = dikeyiBul(yukMnKon);
        mnYukYol.localPosition = Vector3.up * Mathf.Lerp(yas, ff, .1f);

        ff = ff - yas;

        yas = yukMnKon - yas + Mathf.Sign(ff) * 90f;
        if (yukMnKon > 450) yas = 330f;
        else yas = 370f;
        yukMenuBut.localPosition = Vector3.up * Mathf.Lerp(yukMenuBut.localPosition.y, dikeyiBul(yas), 0.1f);

        if (Mathf.Abs(ff) < .2f) yukMnKon = 0;
    }

    /// <summary>
    /// The load button and the corner minimap share one spot, so showing one hides the other.
    /// </summary>
    void yukSecButonuGoster(bool a, int r)
    {
        yukSecBut.gameObject.SetActive(a);
        if (a) yukSecBut.GetComponent<RawImage>().texture = ico[r];
        koseNavigas.gameObject.SetActive(!a);
    }

    /// <summary>
    /// Both values are written, and kaydet's Save flushes the cash write as well.
    /// </summary>
    void kazancYakitKaydet()
    {
        kayitA(61, kazanc);
        kaydet(62, (int)qq.yakit);
    }


    void vitesYonuDegis()
    {
        if (qq.vitesYonu < 0) vitesIleri();
        else vitesGeri();
    }

    void vitesIleri()
    {
        qq.vitesYonu = 1;
        anaryaCekici.gameObject.SetActive(false);
        vitesBut.GetComponent<RawImage>().texture = ico[8];
        if (yukNo > -1 && anaryaDorse) anaryaDorse.gameObject.SetActive(false);
    }

    void vitesGeri()
    {
        qq.vitesYonu = -1;
        anaryaCekici.gameObject.SetActive(true);
        if (yukNo > -1) anaryaDorse.gameObject.SetActive(true);
        vitesBut.GetComponent<RawImage>().texture = ico[9];
    }

    /// <summary>
    /// Shows or hides the gear, handbrake and engine buttons together and records the state in
    /// dusukHiz.
    /// </summary>
    void VitesMarsElfreniGorunsun(bool g)
    {
        dusukHiz = g;
        vitesBut.gameObject.SetActive(g);
        elFreniBut.gameObject.SetActive(g);
        calistirBut.gameObject.SetActive(g);
    }


    /// <summary>
    /// Takes the load shown in the list. It saves the trailer type (key 51) and reads the cargo id
    /// from the hitched trailer's ReklamSecici, or 0 without one. It marks the load -1 so the list
    /// skips it and saves its destination (key 55). It then refreshes the panel, the exit arrow and
    /// the light references for DorseYuk.
    /// </summary>
    void yuklemeYap()
    {
        qq.gorNo = 0;
        drsTipId = dorseler[alternatif];
        kayitA(51, drsTipId);

        obj = GameObject.Find("DorseYuk").transform;
        ReklamSecici rsic = obj.GetComponentInChildren<ReklamSecici>();
        if (rsic != null)
        {
            yukKaydet(rsic.yukCesidiOku());
        }
        else yukKaydet(0);

        dorseler[alternatif] = -1;

        ytsNo = tesYeri[alternatif];
        kaydet(55, ytsNo);

        sycMs = 800;

        v3 = Vector3.zero;
        vitesIleri();
        yukBilgisiSet();
        istasyonCikisiOkYonu();
        dorseLightSet("DorseYuk");
        yukSecButonuGoster(false, 1);

        // Below 15 000 cash the trip-panel button blinks until the panel is opened.
        if (kazanc < 15000) mnButFlas = true;

        jointOku.gameObject.SetActive(false);

        mesajYeniBirYukAldiniz();
    }

    /// <summary>
    /// Order matters: yukler sets cargo name and tons, yuklemeYeriPos the start point from istNo,
    /// and yukTeslimYeriPos the target b; distance and fee are then derived from those.
    /// </summary>
    void yukDatasi(Transform dorseObj, int b)
    {
        yukler(dorseObj);
        yuklemeYeriPos();
        yukTeslimYeriPos(b);
        yukMesKm = (int)mesafeKmHesapla(yerPos);
        navlunHesapla();
    }

    /// <summary>
    /// Km from v2 to the delivery point tesPos. When the two lie on opposite sides of the tcA–tcB
    /// line, the distance is measured through station 40. Map units are scaled by 0.0122, so 1000
    /// units read as 12.2 km.
    /// </summary>
    float mesafeKmHesapla(Vector2 v2)
    {
        bool kt = karsiTaraf(v2, tesPos);
        if (kt)
        {
            ff = Vector2.Distance(v2, stationList[40].pos);
            ff += Vector2.Distance(stationList[40].pos, tesPos);
        }
        else
        {
            ff = Vector2.Distance(v2, tesPos);
        }
        return .0122f * ff;
    }

    void yuklemeYeriPos()
    {
        yerPos = stationList[istNo].pos;
        yuklemeYeri = stationList[istNo].name;
    }

    void yukTeslimYeriPos(int n)
    {
        tesPos = stationList[n].pos;
        teslimYerim = stationList[n].name;
    }

    void yukBilgisiSet()
    {
        // Zero needs its own case because sf's format "### ### ###" prints nothing for 0.
        if (kazanc == 0) yukTx7.text = string.Empty + 0;
        else yukTx7.text = string.Empty + sf(kazanc);
        ff = qq.yakit / yakDeposu;
        yakitDurumu.GetComponent<Image>().fillAmount = 1f - ff;

        if (yukNo < 0)
        {
            yukTx1.text = "---";
            yukTx2.text = "---";
            yukTx3.text = string.Empty;
            yukTx4.text = "---";
            yukTx5.text = "---";
            yukTx6.text = "---";
            hasarDurumu.GetComponent<Image>().fillAmount = 0f;
        }
        else
        {
            yukTx1.text = string.Empty + yuklemeYeri;
            yukTx2.text = string.Empty + teslimYerim;
            yukTx3.text = string.Empty + yukTon + " Ton";
            yukTx4.text = string.Empty + (int)msf + " Km";
            yukTx5.text = string.Empty + yukAdi;
            yukTx6.text = string.Empty + sf(navlun);
            ff = qq.hasar / (navlun * .5f);
            hasarDurumu.GetComponent<Image>().fillAmount = ff;

            // Trips under 1 km skip the progress bar, which avoids dividing by zero.
            if (yukMesKm < 1) return;
            // Share driven: a 100 km trip with 25 left gives 0.75.
            ff = (yukMesKm - msf) / yukMesKm;
            gidilenYol.GetComponent<Image>().fillAmount = ff;
        }
    }

    /// <summary>
    /// Places the truck marker and its heading (the minus matches UI z rotation to the world yaw),
    /// places the target marker, and writes the odometer into the start button label.
    /// </summary>
    void aracYeriTeslimYeriGoster()
    {
        v3 = Cekici.position - mapMan.getOffset();
        cekiciYeriBut.localPosition = posConvert(new Vector2(v3.x, v3.z));
        cekiciYonu.localEulerAngles = Vector3.forward * -Cekici.eulerAngles.y;

        if (yukNo > -1) v3 = posConvert(kvPos(ytsNo));
        else v3 = Vector3.up * 1500;

        hedefiGosterBut.localPosition = v3;

        ff = (topMt + oku(66)) / 1000f;

        // The digits are spaced and padded with leading 0s to six, so 1234 km gives "0 0 1 2 3 4".
        string t1 = string.Empty + (int)ff;
        int l1 = t1.Length;
        string t2 = "0";
        for (int i = 1; i < 6 - l1; i++) t2 += " 0";
        for (int i = 0; i < l1; i++) t2 = t2 + " " + t1.Substring(i, 1);

        obj = GameObject.Find("StartButonu").transform;
        obj.GetComponentInChildren<Text>().text = t2;
    }

    /// <summary>
    /// Opens settings in place of the map unless a message is open, then refreshes each row's icon
    /// and text.
    /// </summary>
    void secenekMnusuAc()
    {
        if (msjNo > 0)
        {
            qq.gorNo = 0;
            return;
        }

        mnAyarlar.gameObject.SetActive(true);
        mnHarita.gameObject.SetActive(false);
        geceGunduzGoster();
        direksiyonTipiGoster();
        trafikYogunluguGoster();
    }

    /// <summary>
    /// Sliders are saved as percents with a floor of 1, because a stored 0 reads back as the
    /// default of 50. A slider at 0 saves 1 and reloads as 0.01.
    /// </summary>
    void secenekMnKapat()
    {
        ff = sesKont.GetComponent<Slider>().value * 100;
        if (ff < 1) ff = 1;
        kayitA(78, (int)ff);
        ff = dirKont.GetComponent<Slider>().value * 100;
        if (ff < 1) ff = 1;
        kayitA(79, (int)ff);

        mnAyarlar.gameObject.SetActive(false);
        mnHarita.gameObject.SetActive(true);
    }

    /// <summary>
    /// Settings codes: 60 steering type, 61 traffic, 62 day/night, 69 close.
    /// </summary>
    void secenekGorevler()
    {
        if (qq.gorNo == 60) direksiyonTipiSet();
        if (qq.gorNo == 61) trafikYogunluguSet();
        if (qq.gorNo == 62) geceGunduzSet();

        else if (qq.gorNo == 69) secenekMnKapat();
    }

    /// <summary>
    /// Cycles 0 → 1 → 2 → 0 and saves to key 71; dirOklariDikeySet applies the new type when
    /// driving resumes.
    /// </summary>
    void direksiyonTipiSet()
    {
        dirTipi++;
        if (dirTipi > 2) dirTipi = 0;
        kayitA(71, dirTipi);
        direksiyonTipiGoster();
    }

    /// <summary>
    /// Cycles 1 → 2 → 3 → 1, saves to key 76 and passes the value to the map manager.
    /// </summary>
    void trafikYogunluguSet()
    {
        trafikYog++;
        if (trafikYog > 3) trafikYog = 1;
        kayitA(76, trafikYog);
        trafikYogunluguGoster();
        mapMan.trafikYogunluguAyarla(trafikYog);
    }

    void geceGunduzSet()
    {
        // -1 - g swaps the two states: 0 becomes -1 and -1 becomes 0.
        geceGunduz = -1 - geceGunduz;

        kayitA(77, geceGunduz);
        geceGunduzGoster();

        if (geceGunduz == 0) timeMan.enableDayNightCycle();
        if (geceGunduz == -1) timeMan.disableDayNightCycle();
    }

    /// <summary>
    /// sozcukler leaves the row text in str for secenegiGor; the icon is ico[dirTipi + 3].
    /// </summary>
    void direksiyonTipiGoster()
    {
        if (dirTipi == 0) sozcukler(12);
        if (dirTipi == 1) sozcukler(13);
        if (dirTipi == 2) sozcukler(14);
        secenegiGor(0, dirTipi + 3);
    }

    void trafikYogunluguGoster()
    {
        // An unset 0 is shown and kept as 2; the icons run from ico[54] to ico[56].
        if (trafikYog == 0) trafikYog = 2;
        if (trafikYog == 1) sozcukler(15);
        if (trafikYog == 2) sozcukler(16);
        if (trafikYog == 3) sozcukler(17);
        secenegiGor(1, 53 + trafikYog);
    }

    void geceGunduzGoster()
    {
        if (geceGunduz == 0) sozcukler(18);
        if (geceGunduz == -1) sozcukler(19);
        // Icon 57 when the cycle is on (0), 58 when off (-1).
        secenegiGor(2, 57 - geceGunduz);
    }

    /// <summary>
    /// Cycles qq.gazTipi between 0 and 1 and saves it to key 72.
    /// </summary>
    void gazTipiSet()
    {
        qq.gazTipi++;
        if (qq.gazTipi > 1) qq.gazTipi = 0;
        kayitA(72, qq.gazTipi);
        gazTipiGoster();
    }

    /// <summary>
    /// Cycles qq.vitesTipi between 0 and 1 and saves it to key 73.
    /// </summary>
    void vitesTipiSet()
    {
        qq.vitesTipi++;
        if (qq.vitesTipi > 1) qq.vitesTipi = 0;
        kayitA(73, qq.vitesTipi);
        vitesTipiGoster();
    }

    void gazTipiGoster()
    {
        if (qq.gazTipi == 0) str = "Maximum gaz";
        if (qq.gazTipi == 1) str = "Kontrollü gaz";
        secenegiGor(2, 10);
    }

    void vitesTipiGoster()
    {
        if (qq.vitesTipi == 0) str = "Otomatik vites";
        if (qq.vitesTipi == 1) str = "Manuel vites";
        secenegiGor(3, 8);
    }

    /// <summary>
    /// Sets row n: icon ico[r] on AyarSegmeBut n and the text held in str on SecenekText n. Both
    /// are found by name, so the settings menu must be active.
    /// </summary>
    void secenegiGor(int n, int r)
    {
        buttonR("AyarSegmeBut" + n, r);
        buttonTx("SecenekText" + n, str);
    }

    /// <summary>
    /// Maps the slider's 0..1 to 0.2..1.0, so the sound never goes fully silent; 0.5 gives 0.6.
    /// </summary>
    void sesAyari(float value)
    {
        qq.sesSev = .2f + .8f * value;
    }

    /// <summary>
    /// Maps 0..1 to 0.1..1.0; 0.5 gives 0.55.
    /// </summary>
    void dirHassasiyeti(float value)
    {
        dirHas = .1f + .9f * value;
    }

    void customGorevler()
    {
        if (qq.gorNo > 69 && qq.gorNo < 84) customSegment();
        else if (qq.gorNo == 86) customPrevious();
        else if (qq.gorNo == 87) customNext();
        else if (qq.gorNo == 88) customReset();
        else if (qq.gorNo == 89) customSatinal();
        else if (qq.gorNo == 90) customMerkeziKapat();
    }

    /// <summary>
    /// Drops previewed parts back to the saved set and returns to the overview camera.
    /// </summary>
    void customReset()
    {
        anaBakis();
        cusCont.kaydaDon();
        customSec(false);
    }

    /// <summary>
    /// Button codes 71..83 give parts 1..13. Previews are reverted first, so switching parts never
    /// keeps an unbought change. Parts 12 and 13 use fixed views from yaw 150 and 100.
    /// </summary>
    void customSegment()
    {
        cusNo = qq.gorNo - 70;
        cusFiyati = 0;
        cusCont.kaydaDon();
        customSec(true);
        if (cusNo < 12) camPozisyonlar();
        if (cusNo == 12) camPos2(150, 2);
        if (cusNo == 13) camPos2(100, 2);

        cusText.text = string.Empty;
    }

    /// <summary>
    /// Buying commits the controller's selection; mesajCusParcaAlindi then does the charging.
    /// </summary>
    void customSatinal()
    {
        customSec(false);
        cusCont.buySelected();
        anaBakis();

        mesajCusParcaAlindi();
    }

    void mesajCusParcaAlindi()
    {
        // Only positive prices are charged; 0 (the item already fitted) and -1 cost nothing.
        if (cusFiyati > 0)
        {
            kazanc = kazanc - cusFiyati;
            kaydet(61, kazanc);
        }

        // A price of −1 means removal.
        if (cusFiyati == -1) mesajMetni(10);
        else if (cusNo > 2 && cusNo < 5) mesajMetni(11);
        else mesajMetni(6);

        mesajButonlariSet(0, -60, false);
        metinKonumu(40, -40, 156, 1);
        mesajPenSet(7, 0, 300, 500, 220, 4);
    }

    /// <summary>
    /// true shows the top bar and hides the close button; the buy button is always hidden here
    /// until a price is shown.
    /// </summary>
    void customSec(bool sc)
    {
        cusUst.gameObject.SetActive(sc);
        cusKapaBut.gameObject.SetActive(!sc);
        customAlBut.gameObject.SetActive(false);
    }

    /// <summary>
    /// Places the view 10 behind and h above the garage truck, facing yaw a.
    /// </summary>
    void camPos2(int a, int h)
    {
        qq.camModu = 5;
        qq.camTac = false;
        kto.eulerAngles = Vector3.up * a;
        kto.position = cusCekici.position + kto.forward * -10 + Vector3.up * h;
    }

    /// <summary>
    /// Moves the view to the controller's transform for the chosen part; a cusNo outside 1..11
    /// keeps kto's own transform. Parts 3 and 4 are text plates: the buy button shows, and the text
    /// field appears only when a plate is selected (index above 0).
    /// </summary>
    void camPozisyonlar()
    {

        Transform tr = kto;
        if (cusNo == 1) tr = cusCont.ruzgarlikTransform();
        else if (cusNo == 2) tr = cusCont.korumalikTransform();
        else if (cusNo == 3) tr = cusCont.yaziCamUstuTransform();
        else if (cusNo == 4) tr = cusCont.yaziCamAltiTransform();
        else if (cusNo == 5) tr = cusCont.aydinlatmaTavanTransform();
        else if (cusNo == 6) tr = cusCont.aydinlatmaTamponTransform();
        else if (cusNo == 7) tr = cusCont.aynaKromTransform();
        else if (cusNo == 8) tr = cusCont.farTransform();
        else if (cusNo == 9) tr = cusCont.icAksesuarCam1Transform();
        else if (cusNo == 10) tr = cusCont.icAksesuarCam2Transform();
        else if (cusNo == 11) tr = cusCont.icAksesuarCamPerdeTransform();

        qq.camModu = 5;
        qq.camTac = false;
        kto.position = tr.position;
        kto.eulerAngles = tr.eulerAngles;

        if (cusNo == 3)
        {
            customAlBut.gameObject.SetActive(true);
            if (cusCont.getCurrentYaziCamUstu() > 0)
            {
                inputField.text = cusCont.getCurrentYaziCam1();
                inputField.gameObject.SetActive(true);
            }
            else inputField.gameObject.SetActive(false);
        }
        else if (cusNo == 4)
        {
            customAlBut.gameObject.SetActive(true);
            if (cusCont.getCurrentYaziCamAlti() > 0)
            {
                inputField.text = cusCont.getCurrentYaziCam2();
                inputField.gameObject.SetActive(true);
            }
            else inputField.gameObject.SetActive(false);
        }
        else
        {
            inputField.gameObject.SetActive(false);
        }

    }

    void DegerDegisti()
    {
        if (cusNo == 3) cusCont.setCurrentYaziCam1(inputField.text);
        else if (cusNo == 4) cusCont.setCurrentYaziCam2(inputField.text);
    }

    /// <summary>
    /// Each step returns the new option's price, which fiyatiGoster formats. cusNo 0 leaves
    /// cusFiyati unchanged.
    /// </summary>
    void customNext()
    {
        if (cusNo == 1) cusFiyati = cusCont.nextRuzgarlik();
        else if (cusNo == 2) cusFiyati = cusCont.nextKorumalik();
        else if (cusNo == 3) cusFiyati = cusCont.nextYaziCamUstu();
        else if (cusNo == 4) cusFiyati = cusCont.nextYaziCamAlti();
        else if (cusNo == 5) cusFiyati = cusCont.nextAydinlatmaTavan();
        else if (cusNo == 6) cusFiyati = cusCont.nextAydinlatmaTampon();
        else if (cusNo == 7) cusFiyati = cusCont.nextAynaKrom();
        else if (cusNo == 8) cusFiyati = cusCont.nextFar();
        else if (cusNo == 9) cusFiyati = cusCont.nextIcAksesuar1();
        else if (cusNo == 10) cusFiyati = cusCont.nextIcAksesuar2();
        else if (cusNo == 11) cusFiyati = cusCont.nextIcAksesuarPerde();
        else if (cusNo == 12) cusFiyati = cusCont.nextKorna();
        else if (cusNo == 13) cusFiyati = cusCont.nextSuspansiyon();

        fiyatiGoster();
    }

    void customPrevious()
    {
        if (cusNo == 1) cusFiyati = cusCont.previousRuzgarlik();
        else if (cusNo == 2) cusFiyati = cusCont.previousKorumalik();
        else if (cusNo == 3) cusFiyati = cusCont.previousYaziCamUstu();
        else if (cusNo == 4) cusFiyati = cusCont.previousYaziCamAlti();
        else if (cusNo == 5) cusFiyati = cusCont.previousAydinlatmaTavan();
        else if (cusNo == 6) cusFiyati = cusCont.previousAydinlatmaTampon();
        else if (cusNo == 7) cusFiyati = cusCont.previousAynaKrom();
        else if (cusNo == 8) cusFiyati = cusCont.previousFar();
        else if (cusNo == 9) cusFiyati = cusCont.previousIcAksesuar1();
        else if (cusNo == 10) cusFiyati = cusCont.previousIcAksesuar2();
        else if (cusNo == 11) cusFiyati = cusCont.previousIcAksesuarPerde();
        else if (cusNo == 12) cusFiyati = cusCont.previousKorna();
        else if (cusNo == 13) cusFiyati = cusCont.previousSuspansiyon();

        fiyatiGoster();
    }

    /// <summary>
    /// Price text. Above 0 it shows the price, with a warning when the price exceeds cash; 0 shows
    /// the fitted-item text and -1 the removal text. Part 13 also shows the suspension description
    /// when it is affordable.
    /// </summary>
    void fiyatiGoster()
    {
        string t = string.Empty;
        if (cusFiyati > 0) t = sozcukler(8);
        if (cusFiyati > 0 && cusFiyati > kazanc) t = t + sf(cusFiyati) + sozcukler(9);
        else if (cusFiyati > 0) t += sf(cusFiyati);
        else if (cusFiyati == 0) t = sozcukler(10);
        else if (cusFiyati == -1) t = sozcukler(11);

        if (cusNo == 13 && cusFiyati < kazanc) t = t + "\n<color=#ffff00>" + yayAciklama + "</color>";

        cusText.text = t;
        // Text parts (3, 4) keep the buy button so the text can be edited even when the item is
        // not bought, but no part keeps it for a price above the player's cash.
        if (cusFiyati > kazanc || cusFiyati == 0 || cusFiyati == -2)
        {
            if ((cusNo != 3 && cusNo != 4) || cusFiyati > kazanc) customAlBut.gameObject.SetActive(false);
            else customAlBut.gameObject.SetActive(true);
        }
        else customAlBut.gameObject.SetActive(true);


        if (cusNo == 3)
        {
            if (cusCont.getCurrentYaziCamUstu() > 0)
            {
                inputField.text = cusCont.getCurrentYaziCam1();
                inputField.gameObject.SetActive(true);
            }
            else inputField.gameObject.SetActive(false);
        }
        else if (cusNo == 4)
        {
            if (cusCont.getCurrentYaziCamAlti() > 0)
            {
                inputField.text = cusCont.getCurrentYaziCam2();
                inputField.gameObject.SetActive(true);
            }
            else inputField.gameObject.SetActive(false);
        }
        else
        {
            inputField.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts a preview bounce: the model rises toward 1.5 × yayBoyuVal, then oscillates with its
    /// velocity multiplied by 0.97 × dampVal each tick.
    /// </summary>
    public void suspansiyonAyariDegistir(float dampVal, float yayBoyuVal, string yayAciklamaVal)
    {
        yaylan = 1;
        damp = dampVal * .97f;
        yayAciklama = yayAciklamaVal;
        yayBoyu = yayBoyuVal;
    }

    void customMenuyeGecOnerisi()
    {
        if (msjNo > 0) return;

        mesajMetni(3);
        mesajButonlariSet(180, -64, true);
        metinKonumu(10, -20, -20, 2);

        mesajPenSet(24, yan * .5f, -300, 580, 240, 4);
    }

    /// <summary>
    /// Confirmed garage entry: ekrNo 19 and gorNo 107, time mode switched off, the message closed,
    /// the garage menu shown and the platform truck built.
    /// </summary>
    void customModuSet()
    {
        qq.ekrNo = 19;
        qq.gorNo = 107;
        timeMan.modDegis(false);

        msjKapat();

        customMenuyeGec(true);
        platformYap();
    }

    /// <summary>
    /// Builds a showroom copy of the current truck in its colour and puts it 100 below the origin,
    /// shifted back by its prefab z. It takes that copy's parts controller as cusCont, detaches the
    /// view, and moves the object named car under the driven truck.
    /// </summary>
    void platformYap()
    {
        AracYap.GaleriCekicisiYap(qq.arac, renkNo);
        cusCekici = GameObject.Find("GalCekici" + qq.arac).transform;
        cusCekici.localEulerAngles = Vector3.zero;

        prfPos = cusCekici.GetComponentInChildren<KamyonNitelikleri>().prefabKonumu;

        cusCekici.localPosition = new Vector3(0, -100, -prfPos.z);
        cusCont = cusCekici.GetComponentInChildren<CustomPartsController>();
        cusCont.kaydaDon();
        kto.SetParent(null);
        kto.tag = "Cars";

        cusPref = cusCekici.GetComponentInChildren<KamyonNitelikleri>().transform;

        carSetParent(Cekici);
        anaBakis();
    }

    /// <summary>
    /// Phase 1 moves posY 10% toward 1.5 × yayBoyu each tick and switches once it passes yayBoyu;
    /// phase 2 is a damped spring. With yayBoyu 0.2, starting from 0, posY goes 0.03, 0.057, 0.081
    /// and switches after 11 ticks. The model lifts by half of posY and pitches by −7 × posY
    /// degrees.
    /// </summary>
    void customPrefYaylan()
    {
        if (yaylan == 1)
        {
            hizY = 0;
            posY = Mathf.LerpUnclamped(posY, yayBoyu * 1.5f, 0.1f);
            if (posY > yayBoyu) yaylan = 2;
        }
        else
        {
            hizY -= 0.02f * posY;
            hizY *= damp;
            posY = posY + hizY;
        }
        cusPref.localPosition = prfPos + Vector3.up * posY * 0.5f;
        cusPref.localEulerAngles = Vector3.right * (-posY * 7);
    }

    /// <summary>
    /// Moves the object named car under tr at zero local offset.
    /// </summary>
    void carSetParent(Transform tr)
    {
        Transform t = GameObject.Find("car").transform;
        t.SetParent(tr);
        t.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Overview view of the garage truck: camera mode 4, tracking on, highlighted button reset.
    /// </summary>
    void anaBakis()
    {
        qq.camTac = true;
        qq.camModu = 4;
        butonRenkReset();

        kto.position = cusCekici.position;
        kto.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Leaves the garage. The driven truck's own parts object is destroyed and the garage
    /// controller is moved under its parent at zero offset, so the bought parts come along before
    /// the garage truck is destroyed. Headlight mode 2 drops to 1, the map returns (ekrNo 11), and
    /// qq.gorNo becomes 104 0.1 s later.
    /// </summary>
    void customMerkeziKapat()
    {
        yaylan = 0;
        kameraCekiciye();
        carSetParent(kto);
        Transform t = Cekici.GetComponentInChildren<CustomPartsController>().transform;
        Transform t2 = t.parent;
        Destroy(t.gameObject);
        cusCont.transform.SetParent(t2);
        cusCont.transform.localPosition = Vector3.zero;
        cusCont.transform.localEulerAngles = Vector3.zero;
        cusCont.kayitlilariCagirGereksizleriSil();

        if (farModu == 2) farModu = 1;

        if (GameObject.Find("SeciliButon1"))
        {
            GameObject g = GameObject.Find("SeciliButon1");
            g.name = "abc";
            renkDegis(g.transform, Color.white);
        }

        customMenuyeGec(false);
        Destroy(cusCekici.gameObject);
        qq.ekrNo = 11;
        Invoke("camDisari", .1f);

        timeMan.modDegis(true);
    }

    void camDisari()
    {
        qq.gorNo = 104;
    }

    void customMenuyeGec(bool cs)
    {
        mnCustom.gameObject.SetActive(cs);
        mnHarita.gameObject.SetActive(!cs);

        interstitialGoster();
    }

    /// <summary>
    /// Renaming the highlighted button stops later GameObject.Find calls from matching it again.
    /// </summary>
    void butonRenkReset()
    {
        if (GameObject.Find("SeciliButon1"))
        {
            GameObject g = GameObject.Find("SeciliButon1");
            g.name = "abc";
            renkDegis(g.transform, Color.white);
        }
    }

    void alternatifDegis(int d)
    {
        if (qq.ekrNo == 13) alterYukGoster(d);
        if (qq.ekrNo == 18) galerideCekiciSecM13(d);
    }

    void bunuAlacagim()
    {
        if (qq.ekrNo == 13) buDorseYukuAlayim();
        if (qq.ekrNo == 18) bunuSatinalM2();
    }

    void oyunSahnesineDon()
    {
        oyuSahnesiSet();
        kameraCekiciye();
        timeMan.modDegis(true);
    }

    /// <summary>
    /// Reattaches the view to the truck at its model's camPos and untags it, so the Cars-tag sweep
    /// in araciDurdur no longer returns it.
    /// </summary>
    void kameraCekiciye()
    {
        kto.SetParent(Cekici);
        kto.tag = "Untagged";
        kto.localEulerAngles = Vector3.zero;
        kto.localPosition = Cekici.GetComponentInChildren<KamyonNitelikleri>().camPos;
    }

    void oyuSahnesiSet()
    {
        qq.ekrNo = 12;
        qq.gorNo = 104;
        msjKapat();

        qq.prsGor[2] = false;

        mnOyun.gameObject.SetActive(true);
        mnGaleri.gameObject.SetActive(false);
    }

    /// <summary>
    /// Selection modes: ekrNo 13 for loads or 18 for the showroom, gorNo 107, the view detached and
    /// tagged Cars, driving controls hidden, and the bottom bar shown when galeri is true.
    /// </summary>
    void secimModuSet(int en, bool galeri)
    {
        qq.ekrNo = en;
        qq.gorNo = 107;

        kto.SetParent(null);
        kto.tag = "Cars";

        mnOyun.gameObject.SetActive(false);
        mnGaleri.gameObject.SetActive(galeri);

        onayBut.gameObject.SetActive(false);
    }

    /// <summary>
    /// Places the view 1 up and fw in front of obj, turned 180 degrees to face it.
    /// </summary>
    void ktoPosSet(float fw)
    {
        kto.eulerAngles = obj.eulerAngles + Vector3.up * 180f;
        kto.localPosition = obj.position + Vector3.up + obj.forward * fw;
    }

    /// <summary>
    /// Public prompt to visit the showroom (message 1), ignored while already open. Its confirm
    /// leads to ShowroomCekicileriOlustur.
    /// </summary>
    public void GaleriyiGezMsj1()
    {
        if (msjNo == 1)
        {
            return;
        }

        mesajMetni(8);
        mesajButonlariSet(160, -60, true);
        metinKonumu(40, -20, -20, 2);

        mesajPenSet(1, 0, 0, 560, 240, 4);
    }

    void ShowroomCekicileriOlustur()
    {
        timeMan.modDegis(false);

        // Only the first visit builds stands. Renaming Showroom to GaleriTamam makes later visits
        // skip this block, and alimiGerceklestir finds the showroom by the new name.
        if (GameObject.Find("Showroom"))
        {
            Transform g = GameObject.Find("Showroom").transform;
            g.name = "GaleriTamam";
            int sys = g.childCount;
            galCekNo = new int[sys];

            int aracSys = AracYap.Araclar.Length;
            for (int i = 0; i < sys; i++)
            {
                // Random.Range with int bounds excludes the upper one, so indexes 0..aracSys-1 are
                // possible.
                int secenek = Random.Range(0, aracSys);
                galCekNo[i] = secenek;
                AracYap.GaleriCekicisiYap(secenek, -1);

                Transform gArac = GameObject.Find("GalCekici" + secenek).transform;

                // Renamed to GlCekici plus the stand index, so galerideCekiciSecM13 finds each
                // truck by stand and two stands with the same vehicle index do not share a name.
                gArac.name = "GlCekici" + i;
                gArac.SetParent(g.GetChild(i));
                gArac.localPosition = Vector3.up * .35f;
                gArac.localEulerAngles = Vector3.zero;

                // A shadow clone is made under the truck, moved to the showroom root, and offset
                // 0.62 down and 0.2 right.
                obj = Instantiate(golge, gArac);
                obj.SetParent(g);
                obj.localPosition += Vector3.up * -.62f + Vector3.right * .2f;
                obj.localScale = new Vector3(2.7f, 5.2f, 1f);
            }
        }

        secimModuSet(18, true);

        alternatif = 0;
        galerideCekiciSecM13(0);
        interstitialGoster();
        analitikMesajGonder("GaleriyeGirdi");

    }

    /// <summary>
    /// Steps through the stands with wrap-around, frames the chosen one and shows its make, model,
    /// power and price. The price turns red when cash plus trade-in falls short: 50 000 + 90 000
    /// against 150 000 is red.
    /// </summary>
    void galerideCekiciSecM13(int d)
    {
        alternatif += d;
        if (alternatif < 0) alternatif = galCekNo.Length - 1;
        if (alternatif > galCekNo.Length - 1) alternatif = 0;

        obj = GameObject.Find("GlCekici" + alternatif).transform;

        KamyonNitelikleri kNit = obj.GetComponentInChildren<KamyonNitelikleri>();
        arFiyati = kNit.aracFiyati;
        string cl = "<color=#00ff00>";
        string cl2 = "</color>";
        string cf = string.Empty + arFiyati.ToString("### ### ###") + cl2;
        if (kazanc + mevArcDegeri < arFiyati) cf = "<color=#ff0000>" + cf;
        else cf = cl + cf;
        cf += " TL";

        metinA.text = cl + kNit.marka + " " + kNit.model + cl2;
        metinB.text = sozcukler(2);
        metinC.text = cl + kNit.aracGucu + cl2 + " HP\n" + cf;

        ktoPosSet(3f);

        mesajButKapat();
        metinKonumu(20, -90, 156, 1);
        mesajPenSetG(360, 160);
    }

    /// <summary>
    /// Bar-style message (msjNo 13). Scale starts at 0.1, and msjAnimas4 grows it and slides it
    /// toward the top.
    /// </summary>
    void mesajPenSetG(int w, int h)
    {
        msjNo = 13; sycMs = 0; bb = .1f;
        transPos(mnMesaj, 0, 600);
        mnMesaj.GetComponent<RawImage>().texture = res[4];
        mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h);
    }


    /// <summary>
    /// Purchase summary, with a confirm button only when cash plus trade-in covers the price: 50
    /// 000 + 90 000 − 120 000 leaves 20 000.
    /// </summary>
    void bunuSatinalM2()
    {
        string str;
        if (kazanc + mevArcDegeri >= arFiyati)
        {
            metinA.text = basliklar(9);
            str = sf(kazanc + mevArcDegeri - arFiyati);
            mesajButonlariSet(160, -90, true);
        }
        else
        {
            metinA.text = basliklar(10);
            str = "-";
            mesajButonlariSet(0, -100, false);
        }

        metinB.text = birlesikMetin(4);
        metinC.text = birlestir(sf(kazanc), sf(mevArcDegeri), sf(arFiyati), str, string.Empty, string.Empty);

        metinKonumu(100, -10, -20, 2);
        mesajPenSet(2, 0, 100, 520, 320, 4);
    }

    void satinalOnaySorM3()
    {
        qq.gorNo = 0;
        mesajMetni(9);
        metinA.transform.localPosition = Vector3.up * 40f;
        mesajPenSet(3, 0, 100, 600, 320, 4);
    }

    /// <summary>
    /// Carries out the purchase, swapping the old truck for the chosen showroom model.
    /// </summary>
    void alimiGerceklestir()
    {
        qq.gorNo = 0;
        if (yukNo > -1)
        {
            obj = GameObject.Find("DorseYuk").transform;
            Destroy(obj.gameObject);
        }

        // The view and the object named car are detached first, so destroying the old truck does
        // not take them with it.
        kto.SetParent(null);
        kto.tag = "Untagged";


        Transform carTr = GameObject.Find("car").transform;
        carTr.SetParent(null);
        obj = GameObject.Find("GaleriTamam").transform;
        // ff is a whole number from 0 to 9, so the car lands at one of ten spots 3.58 apart along
        // the showroom, from -6 to 26.22 forward.
        ff = Random.Range(0, 10);
        ff = ff * 3.58f;
        carTr.position = obj.position + obj.right * 33.5f + obj.forward * (-6 + ff) + Vector3.up * .2f;
        carTr.eulerAngles = obj.eulerAngles + Vector3.up * 74f;
        Cekici.GetComponentInChildren<CustomPartsController>().kayitlariSifirla();
        // The exhaust emitters outlive the old truck and move onto the new one.
        foreach (EgzDumani egz in FindObjectsOfType<EgzDumani>()) egz.transform.SetParent(null);
        Destroy(Cekici.gameObject);

        obj = GameObject.Find("GlCekici" + alternatif).transform;
        renkNo = obj.GetComponentInChildren<KamyonNitelikleri>().renkOku();
        kayitA(70, renkNo);

        // Trade-in is added and the price deducted: 50 000 + 90 000 − 120 000 = 20 000, saved to
        // key 61.
        kazanc = kazanc + mevArcDegeri;
        kazanc = kazanc - arFiyati;
        kayitA(61, kazanc);

        qq.arac = galCekNo[alternatif];
        kayitA(50, qq.arac);
        sycMs = 1000;

        // Driven distance moves into key 66 and topMt restarts at 0, so the new truck's trade-in
        // starts from full while the odometer (key 65 plus key 66) stays continuous. topMt 5 000
        // with key 66 at 20 000 makes key 66 25 000.
        int k1 = (int)topMt;
        int k2 = oku(66);
        k1 += k2;
        topMt = 0;
        kayitA(65, 0);
        kayitA(66, k1);
        PlayerPrefs.Save();

        // Destroy takes effect at the end of the frame, so the new truck is built 0.1 s later,
        // when a lookup by name can no longer find the old one. Driving resumes 0.1 s after that.
        Invoke("KapanisGibiAc", .1f);
        Invoke("oyuSahnesiSet", .2f);
        qq.start = 1;

        analitikIntegerGonder("YeniCekiciAldi", qq.arac);
    }

    void yukButGorevleri()
    {
        if (yukNo < 0) yukSecModunaGec();
        else mesajKolayTeslimOnerisi();
    }

    /// <summary>
    /// Quick-delivery offer (message 25). Confirm calls yukTeslimiYap wherever the trailer is, and
    /// the 3000 bonus then depends on the trailer actually being at the slot.
    /// </summary>
    void mesajKolayTeslimOnerisi()
    {
        qq.gorNo = 0;
        mesajMetni(17);
        mesajButonlariSet(200, -180, true);
        metinKonumu(40, -20, -20, 2);

        mesajPenSet(25, yan, 300, 700, 500, 4);
    }

    void yukSecModunaGec()
    {
        mesajButKapat();
        alternatif = 0;

        secimModuSet(13, true);
        alterYukGoster(0);
        jointOku.gameObject.SetActive(false);
    }

    void alterYukGoster(int d)
    {
        alternatif += d;

        // Wraps around, then steps past loads already taken (−1) in the direction of travel. With
        // every load taken there is none to show, and the choice closes as its back button does.
        if (alternatif > dorSys - 1) alternatif = 0;
        if (alternatif < 0) alternatif = dorSys - 1;

        qq.drsId = alternatif;
        drsTipId = dorseler[alternatif];
        if (drsTipId < 0)
        {
            if (d == 0) d = 1;
            if (System.Array.TrueForAll(dorseler, y => y < 0)) { oyunSahnesineDon(); return; }
            alterYukGoster(d);
            return;
        }

        // Shows the trailer named Dorse plus the load index, computes its trip to its own
        // destination, and frames it 7 ahead.
        obj = GameObject.Find("Dorse" + alternatif).transform;

        yukDatasi(obj, tesYeri[alternatif]);

        ktoPosSet(7f);
        mesajAlternatifYuk2();
    }

    void mesajAlternatifYuk2()
    {
        mesajMetni(15);
        metinKonumu(-10, 0, 156, 1);
        mesajPenSetG(750, 160);
    }

    /// <summary>
    /// Takes the framed trailer. The hitch point is its centre plus half its length minus 1
    /// forward, the joint arrow floats 5 above it facing the camera again, and driving resumes 0.1
    /// s later.
    /// </summary>
    void buDorseYukuAlayim()
    {
        ff = obj.GetComponentInChildren<DorseNitelikleri>().dorseBoyu * .5f;
        qq.dorBagPos = obj.position + obj.forward * (ff - 1f);

        jointOku.gameObject.SetActive(true);
        jointOku.localScale = new Vector3(1f, 2f, 1f);
        jointOku.GetComponent<KamerayaBak>().enabled = true;
        jointOku.position = obj.position + Vector3.up * 5f;

        Invoke("oyunSahnesineDon", .1f);
    }

    /// <summary>
    /// Map coordinates to big-map pixels: (1000, 2000) × 0.0075008 = (7.5, 15.0), plus (0, −31)
    /// gives (7.5, −16.0).
    /// </summary>
    Vector3 posConvert(Vector2 p)
    {
        p *= olcek;
        p += revize;
        return new Vector3(p.x, p.y, 0f);
    }

    /// <summary>
    /// Public pump entry. It sets the litre price, marks the pump open (qq.petrol 2), switches
    /// metinB to the digit font and shows three lines: cost, litres and price per litre. Message 12
    /// scales in while qq.petrol is 2.
    /// </summary>
    public void petrolMenuIste(float dizelFiyat)
    {
        brFiyat = dizelFiyat;
        qq.petrol = 2;
        qq.camTac = false;

        msjKapaBut.gameObject.SetActive(false);
        yakitAlBut.gameObject.SetActive(true);
        yakitAlBut.localPosition = new Vector3(0, -100, 0);

        onayBut.gameObject.SetActive(true);
        onayBut.localPosition = new Vector3(170, 180, 0);

        metinB.font = Resources.Load<Font>("Font/Digit");
        metinB.fontSize = 43;

        metinA.text = string.Empty;
        metinB.text = "0\n0\n" + brFiyat;
        metinC.text = string.Empty;

        metinKonumu(200, 74, 156, 1);
        mesajPenSet(12, 0, 50, 450, 450, 5);
        metinB.gameObject.transform.localPosition = new Vector3(-142, 74, 0);
    }

    /// <summary>
    /// Closes the pump, charging if anything was pumped, and after 2 s shows the slow-speed
    /// controls again if the truck is still slow.
    /// </summary>
    public void petrolMenuKapat()
    {
        qq.camTac = true;
        if (qq.petrol > 1) pompaKapat();
        Invoke("yakittanSonraAc", 2f);
    }

    void yakittanSonraAc()
    {
        if (dusukHiz) VitesMarsElfreniGorunsun(true);
    }

    /// <summary>
    /// Each held tick adds 0.07 litres while the tank is below full: 100 ticks give 7 litres, shown
    /// as cost 44.8 at 6.4 per litre. Both figures are rounded to two decimals for display.
    /// </summary>
    void yakitAl()
    {
        if (!pompa) yakitButTexturu(33);
        if (qq.petrol == 2 && qq.yakit < yakDeposu)
        {
            alinanLt += 0.07f;
            qq.yakit += 0.07f;
        }

        ff = qq.yakit / yakDeposu;
        yakitDurumu.GetComponent<Image>().fillAmount = 1f - ff;
        if (qq.yakit > yakDeposu) qq.yakit = yakDeposu;

        metinB.text = string.Empty
            + Mathf.Round(brFiyat * alinanLt * 100f) / 100f + "\n"
            + Mathf.Round(alinanLt * 100f) / 100f + "\n" + brFiyat;
    }

    void yakitButTexturu(int t)
    {
        pompa = !pompa;
        yakitAlBut.GetComponent<RawImage>().texture = ico[t];
    }
    /// <summary>
    /// qq.petrol 1 makes msjAnimas3 shrink the pump panel. Under 0.2 litres nothing is charged, and
    /// metinB returns to the built-in Arial font at size 24.
    /// </summary>
    void pompaKapat()
    {
        qq.gorNo = 0;
        qq.petrol = 1;

        if (alinanLt > .2f) odemeYap();

        onayBut.gameObject.SetActive(false);
        yakitAlBut.gameObject.SetActive(false);
        metinB.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        metinB.fontSize = 24;
    }

    void odemeYap()
    {
        // The charge is truncated to whole units: 7 litres × 6.4 = 44.8 becomes 44.
        kazanc = kazanc - (int)(alinanLt * brFiyat);
        alinanLt = 0f;
        kazancYakitKaydet();
        uyariMesajlari(basliklar(3), 240, 100);

        Invoke("interstitialGoster", 1.2f);
    }

    /// <summary>
    /// Toggles the minimap target between 1.6 and 0.6 according to the current zoom.
    /// </summary>
    void naviZoomSet()
    {
        if (nvZoomB < 1f) nvZoomA = 1.6f;
        else nvZoomA = .6f;
    }

    /// <summary>
    /// Eases the minimap arrow 2% per tick toward −nvAci along the shorter way round.
    /// </summary>
    void naviOkuYonlendir()
    {
        ff = Mathf.LerpAngle(haritaOku.localEulerAngles.z, -nvAci, .02f);
        haritaOku.localEulerAngles = Vector3.forward * ff;
    }

    void navigasyonGuncelle()
    {
        hizTx.text = string.Empty + (int)aHizi;
        nvAci = kto.eulerAngles.y;
        naviZoomYap();
    }

    /// <summary>
    /// Zoom moves 0.2 per tick, so 0.6 to 1.6 takes five ticks. Within 0.04 the target is cleared
    /// and the animation stops.
    /// </summary>
    void naviAnimasyonu()
    {
        nvZoomB = Mathf.MoveTowards(nvZoomB, nvZoomA, .2f);
        if (Mathf.Abs(nvZoomA - nvZoomB) < .04f) nvZoomA = 0f;
        naviZoomYap();
    }

    /// <summary>
    /// The minimap shows a window of the map texture. The view position times 0.000005272 shifts
    /// the window from its base (0.4997, 0.4514); the width is 0.08 × zoom and the height whOrani
    /// times that. Zoom 0.6 gives about 0.048 × 0.107.
    /// </summary>
    void naviZoomYap()
    {
        v3 = (kto.position - mapMan.getOffset()) * .000005272f;
        ff = 0.08f * nvZoomB;
        float ff2 = ff / 2;
        koseNaviBut.GetComponent<RawImage>().uvRect = new Rect(.4997f + v3.x - ff2, .4514f + whOrani * (v3.z - ff2), ff, whOrani * ff);
    }

    /// <summary>
    /// Advances the open message each tick by its id: below 10 and 21..25 pop in and out, 11 is the
    /// warning strip, 12 the pump and 13 the top bar. Whenever the scale falls under 0.02 the
    /// message closes.
    /// </summary>
    void msjAnimasyonu()
    {
        sycMs++;
        if (msjNo < 10) msjAnimas1();
        else if (msjNo == 11) msjAnimas2();
        else if (msjNo == 12) msjAnimas3();
        else if (msjNo == 13) msjAnimas4();
        else if (msjNo > 20 && msjNo < 26) msjAnimas1();
        if (bb < .02f) msjKapat();
    }

    /// <summary>
    /// Until sycMs reaches 1000 the panel grows 10% per tick and slides toward the centre (position
    /// × 0.84). After that it shrinks 14% per tick while gliding toward v3, closing in about 26
    /// ticks. Ids below 5 pin the counter at 990, so they never time out and close only when
    /// msjSonlandir sets 1000.
    /// </summary>
    void msjAnimas1()
    {
        if (sycMs < 1000)
        {
            if (msjNo < 5) sycMs = 990;
            bSet(1.1f);
            mnMesaj.localPosition *= .84f;
        }
        else
        {
            bSet(.86f);
            mnMesaj.localPosition = Vector3.Lerp(mnMesaj.localPosition, v3, .12f);
        }
    }

    /// <summary>
    /// Warning strip: it grows until sycMs passes 200, then shrinks 10% per tick. uyariMesajlari
    /// starts the counter at sm, so sm 100 holds it 100 ticks and sm 50 holds it 150. From full
    /// size it closes in about 38 ticks.
    /// </summary>
    void msjAnimas2()
    {
        if (sycMs < 200) bSet(1.1f);
        else bSet(.9f);
    }

    void msjAnimas3()
    {
        if (qq.petrol == 2) bSet(1.1f);
        else if (qq.petrol == 1) bSet(.9f);
    }

    /// <summary>
    /// Grows 5% per tick until tick 22 800 and never falls below 0.03, so the 0.02 close never
    /// fires for it. It moves to height 440 − 110 × scale, which is 330 at full size.
    /// </summary>
    void msjAnimas4()
    {
        if (sycMs < 22800) bSet(1.05f);
        else bSet(.9f);
        if (bb < .03f) bb = 0.03f;
        mnMesaj.localPosition = Vector3.Lerp(mnMesaj.localPosition, Vector3.up * dikeyiBul(440 - bb * 110f), .07f);
    }

    /// <summary>
    /// Scale is kept within 0..1.
    /// </summary>
    void bSet(float b1)
    {
        bb = Mathf.Clamp01(bb * b1);
        mnMesaj.localScale = Vector3.one * bb;
    }

    /// <summary>
    /// Parks the panel at 1000 and resets msjNo, the counter and qq.petrol, so closing any message
    /// also ends pump mode.
    /// </summary>
    void msjKapat()
    {
        sycMs = 0; msjNo = 0; qq.petrol = 0;
        mnMesaj.localPosition = Vector3.up * 1000;
    }

    /// <summary>
    /// Setting 1000 switches the pop-in animation to its closing phase. Closing the new-load
    /// message (8) with cash under 15 000 also opens the trip panel.
    /// </summary>
    void msjSonlandir()
    {
        sycMs = 1000;
        if (msjNo == 8 && kazanc < 15000) yukMnKon = 360;
    }

    /// <summary>
    /// Confirm button in scene 1. The action depends on the open message id, and an open pump is
    /// closed first.
    /// </summary>
    void oneriOnaylandi()
    {
        if (qq.petrol > 0) pompaKapat();

        if (msjNo == 9)
        {
            qq.gorNo = 0;
            // The cancellation itself runs 0.1 s later.
            Invoke("yuktenCayildi", .1f);
            analitikMesajGonder("YuktenCaydi");
        }
        else if (msjNo == 1) ShowroomCekicileriOlustur();
        else if (msjNo == 2) satinalOnaySorM3();
        else if (msjNo == 3) alimiGerceklestir();
        else if (msjNo == 21)
        {
            qq.gorNo = 0;
            msjSonlandir();
            Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
        }
        else if (msjNo == 22)
        {
            qq.gorNo = 0;
            msjSonlandir();
            Application.OpenURL("https://privacy.example/privacy-policy");
        }
        else if (msjNo == 23)
        {
            qq.gorNo = 0;
            msjSonlandir();
            videoBut.gameObject.SetActive(false);
            admobObj.admobVideo();
        }
        else if (msjNo == 24)
        {
            customModuSet();
        }
        else if (msjNo == 25)
        {
            yukTeslimiYap();
        }
    }

    /// <summary>
    /// Cancel-load question (message 9); the fee shown is 20% of navlun.
    /// </summary>
    void mesajYuktenCay()
    {
        if (msjNo > 0) return;

        mesajMetni(16);
        mesajButonlariSet(180, -110, true);
        metinKonumu(40, -50, 156, 1);
        mesajPenSet(9, -yan * .5f, -300, 600, 370, 4);
    }

    void mesajPuanVerOnerisi()
    {
        if (msjNo > 0) return;

        mesajMetni(2);
        mesajButonlariSet(160, -60, true);
        metinKonumu(40, -20, -20, 2);
        mesajPenSet(21, -yan, -300, 560, 240, 4);
    }

    void mesajGizlilikPolitikasi()
    {
        if (msjNo > 0) return;

        mesajMetni(1);
        mesajButonlariSet(160, -60, true);
        metinKonumu(40, -20, -20, 2);
        mesajPenSet(22, yan, 300, 560, 240, 4);
    }

    /// <summary>
    /// Cancels the load. Damage is cleared, 20% of the fee is deducted (a 25 000 fee costs 5 000),
    /// the panel is reset, the arrows are parked and the trailer is destroyed. gelKavNo −10 makes
    /// the next junction check count as new.
    /// </summary>
    void yuktenCayildi()
    {
        msf = 10f;
        gelKavNo = -10;
        yukNo = -1;
        kayitA(52, yukNo);
        qq.hasar = 0;
        kayitA(67, 0);
        kazanc = kazanc - (int)(navlun * .2f);
        kayitA(61, kazanc);
        PlayerPrefs.Save();

        yukBilgisiSet();
        yukcayButonuSet();
        uyariMesajlari(basliklar(4), 200, 100);
        onayBut.gameObject.SetActive(false);
        sycMs = 120;
        kavNaviOku.position = Vector3.up * 1000;
        hedefiGosterBut.localPosition = Vector3.up * 1000;
        // At a station, the loading place reverts to the station the truck is at.
        if (GameObject.Find("TeslimSlotu")) yuklemeYeriSet(memoriYerNo);

        DorseTutBirak(2);
    }

    /// <summary>
    /// Close goes to (−x, y) and confirm to (x, y), so one pair places both mirror-wise; a negative
    /// x swaps their sides.
    /// </summary>
    void mesajButonlariSet(int x, int y, bool akt)
    {
        msjKapaBut.gameObject.SetActive(true);

        msjKapaBut.localPosition = new Vector3(-x, y, 0);
        onayBut.gameObject.SetActive(akt);
        onayBut.localPosition = new Vector3(x, y, 0);
    }

    void mesajButKapat()
    {
        onayBut.gameObject.SetActive(false);
        msjKapaBut.gameObject.SetActive(false);
    }

    void mesajIstasyonYeri()
    {
        mesajMetni(7);
        mesajButonlariSet(0, -82, false);
        metinKonumu(40, -50, 156, 1);
        mesajPenSet(6, 0, 200, 500, 270, 4);
    }

    /// <summary>
    /// metinB holds the labels and metinC the matching values line by line, both built by
    /// birlestir.
    /// </summary>
    void mesajYeniBirYukAldiniz()
    {
        metinA.text = basliklar(7);
        metinB.text = birlesikMetin(1);
        metinC.text = birlestir(yuklemeYeri, teslimYerim, yukAdi, string.Empty + yukTon, sf(navlun), string.Empty);
        mesajButonlariSet(-210, 90, false);
        metinKonumu(70, -50, 156, 1);
        mesajPenSet(8, 0, 0, 520, 260, 4);

        analitikMesajGonder("YukAldi");
    }

    /// <summary>
    /// Pays for the load. Damage is capped at half the fee, and a trailer within 1.2 of the slot
    /// centre earns 3000 more. Fee 20 000 with damage 15 000 caps at 10 000 and pays 10 000, or 13
    /// 000 with the bonus.
    /// </summary>
    void mesajYukTeslimiYapildi()
    {
        bool bns = false;
        ff = Vector3.Distance(qq.dorsePos, tesSlotu.position);
        if (ff < 1.2f) bns = true;

        int hs = Mathf.Clamp(qq.hasar, 0, (int)(.5f * navlun));
        kazanc = kazanc + navlun - hs;

        if (bns) kazanc = kazanc + 3000;

        kayitA(61, kazanc);
        qq.hasar = 0;
        kayitA(67, 0);
        PlayerPrefs.Save();

        string str = "<color=#ff0000>" + hs.ToString("### ### ###") + "</color> Tl";
        // With no damage the word for none replaces the amount.
        if (hs < 1) str = sozcukler(1);

        metinA.text = basliklar(6);
        mesajButonlariSet(-210, 0, false);

        if (bns)
        {
            metinB.text = birlesikMetin(5);
            metinC.text = birlestir(teslimYerim, sf(3000), str, sf(navlun - hs), string.Empty, string.Empty);

            metinKonumu(70, -64, 156, 1);
            mesajPenSet(6, 0, 0, 570, 250, 4);
        }
        else
        {
            metinB.text = birlesikMetin(2);

            metinC.text = birlestir(teslimYerim, str, sf(navlun - hs), string.Empty, string.Empty, string.Empty);

            metinKonumu(50, -80, 156, 1);
            mesajPenSet(6, 0, 0, 570, 220, 4);
        }
        analitikIntegerGonder("YukTeslimiKm", (int)((topMt + oku(66)) / 1000));
    }

    /// <summary>
    /// Forced refuel: fuel is set to a quarter tank and twice its price is charged, shown as a fuel
    /// line and an equal service fee. A 600-litre tank at 6.4 gives 150 litres and deducts 1920.
    /// </summary>
    void mesajZorunluYakit()
    {
        ff = yakDeposu * .25f;
        qq.yakit = ff;
        kazanc -= (int)(ff * brFiyat * 2f);
        kazancYakitKaydet();

        metinA.text = basliklar(8) + "\n\n";
        metinB.text = birlesikMetin(3);
        metinC.text = birlestir(string.Empty + (int)ff + " Lt", (int)(ff * brFiyat) + " TL", (int)(ff * brFiyat) + " TL", string.Empty, string.Empty, string.Empty);
        mesajButonlariSet(0, -86, false);

        metinKonumu(50, -40, 156, 1);
        mesajPenSet(7, 0, 300, 500, 300, 4);
    }

    /// <summary>
    /// One-line warning strip (message 11) at height y. sm presets the counter that msjAnimas2
    /// compares with 200, and so sets how long the strip stays.
    /// </summary>
    void uyariMesajlari(string um, int y, int sm)
    {
        sadeceMetinA(um);
        metinKonumu(0, 0, 0, 1);
        mesajPenSet(11, 0, y, 600, 60, 6);
        sycMs = sm;
        mesajButKapat();
    }

    /// <summary>
    /// Joins six values with newlines; empty values still add a line.
    /// </summary>
    string birlestir(string a, string b, string c, string d, string e, string f)
    {
        string g = "\n";
        return a + g + b + g + c + g + d + g + e + g + f;
    }

    /// <summary>
    /// Places the title and both columns. metinB sits at x −156 and metinC at cx; alg 1 left-aligns
    /// metinC and any other value right-aligns it.
    /// </summary>
    void metinKonumu(int a, int bc, int cx, int alg)
    {
        metinA.transform.localPosition = Vector3.up * a;
        metinB.transform.localPosition = new Vector3(-156, bc, 0);
        metinC.transform.localPosition = new Vector3(cx, bc, 0);
        if (alg == 1) metinC.alignment = TextAnchor.UpperLeft;
        else metinC.alignment = TextAnchor.UpperRight;
    }

    /// <summary>
    /// Opens message mn at (x, y), sized w × h, with background res[r]. Asking for the message that
    /// is already open starts closing it instead. The scale restarts at 0.1 and the confirm texture
    /// is reset.
    /// </summary>
    void mesajPenSet(int mn, float x, float y, int w, int h, int r)
    {
        if (sycMs > 0 && mn == msjNo) { sycMs = 1000; return; }

        onayBut.GetComponent<RawImage>().texture = ico[31];

        msjNo = mn; sycMs = 0; bb = .1f;
        v3 = new Vector3(x, y, 0);
        mnMesaj.localPosition = v3;
        mnMesaj.localScale = Vector3.one * bb;
        mnMesaj.GetComponent<RawImage>().texture = res[r];
        mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h);
    }

    /// <summary>
    /// Fee = tons × km × price × 0.1 + km × price × 8. For 20 t over 300 km at 6.4 that is 3840 +
    /// 15 360 = 19 200.
    /// </summary>
    void navlunHesapla()
    {
        navlun = (int)(yukTon * yukMesKm * brFiyat * .1f +
            yukMesKm * brFiyat * 8);
    }

    /// <summary>
    /// Formats money with spaces between groups of thousands and a Tl suffix; 0 formats as an empty
    /// number.
    /// </summary>
    string sf(int g)
    {
        return string.Empty + g.ToString("### ### ###") + " Tl";
    }

    void kavNaviIlklendir()
    {
        mevcutKav = new int[3];
        rotaKavsaklari = new int[10];
        for (int i = 0; i < 3; i++) mevcutKav[i] = -1;

        klavuz = GameObject.Find("Klavuz").transform;
        jointOku = GameObject.Find("JointOku").transform;
        jointOku.position = Vector3.up * 1000f;

        if (ilkYuk > 0)
        {
            jointOku.localScale = new Vector3(2f, 4f, 2f);
            jointOku.GetComponent<KamerayaBak>().enabled = false;
        }

        map = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        mapMan = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();
        timeMan = GameObject.Find("YonetimMerkezi").GetComponent<GameTimeController>();
    }

    void kavNavigasyonOkuYap()
    {
        GameObject ok = new GameObject("kavYonOku1");
        kavNaviOku = ok.transform;
        kavNaviOku.position = Vector3.up * 1000f;
        ok.tag = "Cars";

        GameObject f1 = GameObject.CreatePrimitive(PrimitiveType.Cube);
        GameObject.Destroy(f1.GetComponent<BoxCollider>());
        GameObject f2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
        GameObject.Destroy(f2.GetComponent<BoxCollider>());
        f1.transform.localScale = new Vector3(2, .5f, 2);
        f2.transform.localScale = new Vector3(2, .5f, 5);
        f1.transform.SetParent(kavNaviOku);
        f2.transform.SetParent(kavNaviOku);
        f1.transform.localPosition = Vector3.forward * 1.4f;
        f2.transform.localPosition = -Vector3.forward * 1.5f;
        f1.transform.localEulerAngles = Vector3.up * 45;
        Renderer rr;
        rr = f1.GetComponent<Renderer>();
        rr.material.color = Color.blue;
        rr = f2.GetComponent<Renderer>();
        rr.material.color = Color.blue;
    }

    public void istasyonOlusturuldu(int istasyonID)
    {
        if (yukNo == -1) yuklemeYeriSet(istasyonID);

        slots = GameObject.Find("Slots").transform;
        slotSys = slots.childCount;

        string isYol = slots.parent.parent.name.Substring(3);
        isYolNo = int.Parse(isYol) / 1000;
        isYolNok = int.Parse(isYol) % 1000;

        isYolLen = map.roadList[isYolNo].pos.Length - 1;
        Vector2 isv2 = map.roadList[isYolNo].pos[isYolNok];
        isPos = new Vector3(isv2.x, 0f, isv2.y);

        if (memoriYerNo != istasyonID)
        {
            memoriYerNo = istasyonID;
            yukleriRandomUret();
        }


        for (int i = 0; i < slotSys; i++)
        {
            if (yukSlotlari[i] == 20)
            {
                tesSlotu = slots.GetChild(i).transform;
                tesSlotu.name = "TeslimSlotu";
                teslimAcisi = tesSlotu.eulerAngles.y;
                klavuz.eulerAngles = tesSlotu.eulerAngles;
            }
        }
        slotNo = -1;
        alternatif = -1;
        Invoke("birDorseOlustur", .1f); //bilerek invoke
    }

    void yukleriRandomUret()
    {
        dorSys = Random.Range(4, 10);
        dorseler = new int[dorSys];
        tesYeri = new int[dorSys];
        int k1 = 0;
        for (int i = 0; i < dorSys; i++)
        {
            k1 = Random.Range(0, 100);
            if (k1 < 4) k1 = 3;
            else if (k1 < 8) k1 = 4;
            else if (k1 < 12) k1 = 5;
            else if (k1 < 20) k1 = 6;
            else if (k1 < 30) k1 = 0;
            else if (k1 < 50) k1 = 2;
            else k1 = 1;

            dorseler[i] = k1;
        }

        int k2 = 0;
        k1 = Random.Range(0, 81);
        int ss = Random.Range(4, 11);

        for (int i = 0; i < 1000; i++)
        {
            k1 = k1 + ss + i % 7;
            if (k1 > 80) k1 = k1 - 80;
            if (k1 != memoriYerNo)
            {
                if (k2 < dorSys)
                {
                    tesYeri[k2] = k1;
                    k2++;
                }
                else i = 1000;
            }
        }

        yukSlotlari = new int[slotSys];
        for (int i = 0; i < slotSys; i++) yukSlotlari[i] = -1;
        int tesSlotNo = Random.Range(0, slotSys);
        yukSlotlari[tesSlotNo] = 20;


        k1 = 0; k2 = 0;
        for (int i = 0; i < 1000; i++)
        {
            k1 = k1 + Random.Range(1, 6);
            if (k1 > slotSys - 1) k1 = 0;
            if (yukSlotlari[k1] < 0)
            {
                if (k2 < dorSys)
                {
                    k2++;
                    yukSlotlari[k1] = 1;
                }
                else i = 1000;
            }
        }
    }

    void birDorseOlustur()
    {
        slotNo++;

        if (!slots) return;

        if (yukSlotlari[slotNo] == 1)
        {
            alternatif++;
            if (dorseler[alternatif] > -1)
            {
                AracYap.DorseYapimiBaslat(alternatif, dorseler[alternatif]);
                obj = GameObject.Find("Dorse" + alternatif).transform;
                obj.SetParent(slots);
                obj.localEulerAngles = slots.GetChild(slotNo).localEulerAngles;
                obj.localPosition = slots.GetChild(slotNo).localPosition + Vector3.up * .1f;
                obj.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            }
            else if (slotNo < slotSys - 1)
            {
                birDorseOlustur();
                return;
            }
        }

        if (slotNo < slotSys - 1) Invoke("birDorseOlustur", .1f);
    }

    void farModuDegistir()
    {
        farModu = (farModu + 1) % 3;

        if (farModu == 0)
        {
            Light lig1 = farCekici.Find("Spot Light").GetComponent<Light>();
            Light lig2 = farCekici.Find("Spot Light (1)").GetComponent<Light>();
            lig1.spotAngle = 112f;
            lig2.spotAngle = 112f;
            lig1.range = 200f;
            lig2.range = 200f;
            lig1.intensity = lig1.intensity / 2;
            lig2.intensity = lig2.intensity / 2;
            farCekici.gameObject.SetActive(false);
        }
        else if (farModu == 1)
        {
            farCekici.gameObject.SetActive(true);
        }
        else
        {
            farCekici.gameObject.SetActive(true);
            Light lig1 = farCekici.Find("Spot Light").GetComponent<Light>();
            Light lig2 = farCekici.Find("Spot Light (1)").GetComponent<Light>();
            lig1.spotAngle = 95f;
            lig2.spotAngle = 95f;
            lig1.range = 1000;
            lig2.range = 1000;
            lig1.intensity = lig1.intensity * 2;
            lig2.intensity = lig2.intensity * 2;
        }

        if (yukNo > -1)
        {
            if (farModu > 0) farDorse.gameObject.SetActive(true);
            else farDorse.gameObject.SetActive(false);
        }

        int b = 0;
        if (farModu == 0) b = 24;
        else if (farModu == 1) b = 25;
        else if (farModu == 2) b = 67;
        farBut.GetComponent<RawImage>().texture = ico[b];
    }

    public Transform getFarTransform()
    {
        return farCekici;
    }

    void sinyalYak(int sn)
    {
        if (sinyal == sn) sinyal = 0;
        else sinyal = sn;

        sinStop = false;
        sagSinCekici.gameObject.SetActive(false);
        solSinCekici.gameObject.SetActive(false);

        if (yukNo > -1)
        {
            sagSinDorse.gameObject.SetActive(false);
            solSinDorse.gameObject.SetActive(false);
        }

        if (sinyal == 0)
        {
            sagSinBut.GetComponent<RawImage>().texture = ico[21];
            solSinBut.GetComponent<RawImage>().texture = ico[21];
        }
    }

    void sinyallerYaniyor()
    {
        ff = .4f;
        if (sinyal == 1)
        {
            if (qq.cr2 < -ff) sinStop = true;
            if (qq.cr2 > -.06f && sinStop) sinyalYak(sinyal);
        }
        if (sinyal == 3)
        {
            if (qq.cr2 > ff) sinStop = true;
            if (qq.cr2 < .06f && sinStop) sinyalYak(sinyal);
        }

        if (qq.syc % 25 == 1)
        {
            if (sinyal > 0 && sinyal < 3) solSinCekici.gameObject.SetActive(!solSinCekici.gameObject.activeSelf);
            if (sinyal > 1 && sinyal < 4) sagSinCekici.gameObject.SetActive(!sagSinCekici.gameObject.activeSelf);

            if (sinyal == 2 && solSinCekici.gameObject.activeSelf) renkDegis(dortluBut, Color.red);
            else renkDegis(dortluBut, Color.white);

            nn = 21;
            if (sagSinCekici.gameObject.activeSelf) nn = 22;
            sagSinBut.GetComponent<RawImage>().texture = ico[nn];
            nn = 21;
            if (solSinCekici.gameObject.activeSelf) nn = 22;
            solSinBut.GetComponent<RawImage>().texture = ico[nn];

            if (yukNo > -1)
            {
                solSinDorse.gameObject.SetActive(solSinCekici.gameObject.activeSelf);
                sagSinDorse.gameObject.SetActive(sagSinCekici.gameObject.activeSelf);
            }
        }

        if (qq.syc % 25 == 18)
        {
            nn = 2;
            if (sagSinCekici.gameObject.activeSelf) nn = 1;
            if (solSinCekici.gameObject.activeSelf) nn = 1;
            Cekici.GetComponent<AraciYapilandirIslet>().sinyalSesiVer(nn);
        }
    }

    private void klavyeNavigasyon()
    {
        if (Input.GetKey(KeyCode.LeftControl))
        {
            if (Input.GetKeyDown("up")) kavsakDegis(10);
            if (Input.GetKeyDown("down")) kavsakDegis(-10);

            if (Input.GetKeyDown("right")) hedefDegis(10);
            if (Input.GetKeyDown("left")) hedefDegis(-10);
        }
        else
        {
            if (Input.GetKeyDown("up")) kavsakDegis(1);
            if (Input.GetKeyDown("down")) kavsakDegis(-1);

            if (Input.GetKeyDown("right")) hedefDegis(1);
            if (Input.GetKeyDown("left")) hedefDegis(-1);
        }
    }

    private void kavsakKomsulari(int kNo)
    {
        int len = cevKavSayisi(kNo);
        str = "Kavşak:" + kNo + " (";
        for (int i = 0; i < len; i++) str = str + " / " + map.nodeList[kNo].connections[i, 0];
        str += " )";
    }

    private void kavsakDegis(int d)
    {
        gelKavNo = gelKavNo + d;
        int len = map.nodeList.GetLength(0);
        if (gelKavNo > len - 1) gelKavNo = 0;
        if (gelKavNo < 0) gelKavNo = 0;
        naviPlus(false);
    }

    private void hedefDegis(int d)
    {
        ytsNo = ytsNo + d;
        if (ytsNo < 0) ytsNo = 0;
        if (ytsNo > 80) ytsNo = 0;
        yukTeslimYeriPos(ytsNo);
        hedefiGosterBut.localPosition = posConvert(kvPos(ytsNo));
        naviPlus(false);
    }

    public void kavsakOlusturuldu(int nodNo)
    {
        if (mki > 2) mki = 0;
        mevcutKav[mki] = nodNo;
        mki++;
    }

    void trakyaCizgisi()
    {
        tcA = (kvPos(16) + kvPos(58)) * .5f;
        tcA = (kvPos(16) + tcA) * .5f;

        tcB = (kvPos(33) + kvPos(76)) * .5f;
        tcB = (kvPos(33) + tcB) * .5f;
    }

    void naviPlus(bool ileri)
    {
        int asilYts = ytsNo;
        bool ct = karsiTaraf(kvPos(gelKavNo), kvPos(ytsNo));
        // When the target is across the dividing line, station 40 becomes the temporary route
        // goal. ytsNo is restored from asilYts before returning.
        if (ct && gelKavNo != 40) ytsNo = 40;
        kavsaktaYonBul(ileri, false);

        if (gelKavNo == ytsNo)
        {
            ytsNo = asilYts;
            kavsaktaYonBul(false, false);
        }
        ytsNo = asilYts;
    }

    bool karsiTaraf(Vector2 n1, Vector2 n2)
    {
        int taraf1 = (int)Mathf.Sign((tcB.x - tcA.x) * (n1.y - tcA.y) - (tcB.y - tcA.y) * (n1.x - tcA.x));
        int taraf2 = (int)Mathf.Sign((tcB.x - tcA.x) * (n2.y - tcA.y) - (tcB.y - tcA.y) * (n2.x - tcA.x));
        if (taraf1 != taraf2) return true;
        return false;
    }

    float yon360(Vector2 n1, Vector2 n2)
    {
        Vector2 v2 = n2 - n1;
        float aci = Mathf.Atan2(v2.x, v2.y) * Mathf.Rad2Deg;
        if (aci < 0) aci += 360f;
        return aci;
    }

    private void kavsakKontroluYap()
    {
        int enYakKav = 0;
        float en = 1000;

        for (int i = 0; i < 3; i++)
        {
            if (mevcutKav[i] > -1)
            {
                ff = dorseyeMesafe(kvPos(mevcutKav[i]));
                if (ff > 10000f) mevcutKav[i] = -1;
                if (ff < en)
                {
                    en = ff;
                    enYakKav = mevcutKav[i];
                }
            }
        }

        if (en < 999f && gelKavNo != enYakKav)
        {
            gelKavNo = enYakKav;
            if (yukNo > -1) tumKavsaklardaYonVer();
            else sehirKavsaklarindaYonVer();
        }
    }

    void tumKavsaklardaYonVer()
    {
        naviPlus(false);
        if (gelKavNo == ytsNo) sonKavsaktaOkYonu();
        konumlaYonlendir();
    }

    void sehirKavsaklarindaYonVer()
    {
        if (gelKavNo < 81)
        {
            sonKavsaktaOkYonu();
            konumlaYonlendir();
        }
    }

    void sonKavsaktaOkYonu()
    {
        if (slots)
        {
            istasyonaDondur = false;
            donNokta = map.roadList[isYolNo].pos[0];
            if (Vector2.Distance(kvPos(gelKavNo), donNokta) > 20)
                donNokta = map.roadList[isYolNo].pos[isYolLen];
        }
        else
        {
            istasyonaDondur = true;
            donNokta = stationList[gelKavNo].pos;
        }
    }

    void konumlaYonlendir()
    {
        okKonumu(kvPos(gelKavNo));
        kavOkuYonlendir(donNokta);
        if (istasyonaDondur)
        {
            ff = 90f - map.nodeList[gelKavNo].angle;
            ff = Mathf.DeltaAngle(ff, kavNaviOku.eulerAngles.y);
            float ff2 = Mathf.Abs(ff);
            ff2 %= 90f;
            if (ff2 < 45f) kavNaviOku.eulerAngles -= Vector3.up * ff2 * Mathf.Sign(ff);
            else kavNaviOku.eulerAngles += Vector3.up * (90f - ff2) * Mathf.Sign(ff);
        }
        if (!istasyonaDondur) kavNaviOku.position += kavNaviOku.forward * 9.5f + kavNaviOku.right * 3.8f;
    }

    void istasyonCikisiOkYonu()
    {
        kavNaviOku.position = isPos + mapMan.getOffset();
        gelKavNo = istNo;
        int yon = 1;
        if (map.roadList[isYolNo].endNode1 == gelKavNo) yon = -1;
        naviPlus(false);

        if (Vector2.Distance(donNokta, map.roadList[isYolNo].pos[0]) < 2) yon *= -1;
        if (Vector2.Distance(donNokta, map.roadList[isYolNo].pos[isYolLen]) < 2) yon *= -1;

        kavOkuYonlendir(map.roadList[isYolNo].pos[isYolNok + yon]);

        gelKavNo = -10;
    }

    void okKonumu(Vector2 n)
    {
        kavNaviOku.position = new Vector3(n.x, 0f, n.y) + mapMan.getOffset();
    }

    void kavOkuYonlendir(Vector2 yn)
    {
        kavNaviOku.LookAt(new Vector3(yn.x, 0f, yn.y) + mapMan.getOffset());
    }

    float dorseyeMesafe(Vector2 v2)
    {
        return Vector3.Distance(new Vector3(v2.x, 0f, v2.y), qq.dorsePos - mapMan.getOffset());
    }

    void kavsaktaYonBul(bool ileri, bool sec)
    {
        if (gelKavNo == ytsNo) return;

        int k1 = cevKavSayisi(gelKavNo);

        rotaUcuNo = new int[k1];
        rotaUcuMs = new float[k1];
        rotaKavsaklari[0] = gelKavNo;
        for (int i = 0; i < k1; i++) birRotaTara(i);

        int bol = 0;
        ff = 1000000f;
        float ff2;
        for (int i = 0; i < k1; i++)
        {
            if (rotaUcuNo[i] != gelKavNo)
            {
                ff2 = 2f * araMes(rotaUcuNo[i], ytsNo);
                if (ff2 + rotaUcuMs[i] < ff)
                {
                    bol = i;
                    ff = ff2 + rotaUcuMs[i];
                }
            }
        }

        k1 = map.nodeList[gelKavNo].connections[bol, 1];
        if (map.roadList[k1].endNode1 == gelKavNo) bol = 0;
        else bol = map.roadList[k1].pos.Length - 1;
        donNokta = map.roadList[k1].pos[bol];
    }

    private void birRotaTara(int rt)
    {
        rotaKav = 1;
        rotaKavMax = 5;
        rotaUcuNo[rt] = gelKavNo;
        int k1 = cevreKavsakNo(rt);
        rotaKavsaklari[1] = k1;
        rotaUcuMs[rt] = kavsaklarYakinsa(gelKavNo, k1);
        for (int i = 2; i < 10; i++) rotaKavsaklari[i] = 1000;
        if (k1 == ytsNo) rotaUcuNo[rt] = ytsNo;
        else birKavsakTara(rt, k1);
    }

    void birKavsakTara(int rt, int kNo)
    {
        if (rotaKav > rotaKavMax) return;
        int i1 = cevKavSayisi(kNo);
        int k2 = 0, k1 = 0;
        float d = 0f;
        ff = 1000000f;
        bool uy;
        for (int i = 0; i < i1; i++)
        {
            uy = true;
            k2 = map.nodeList[kNo].connections[i, 0];

            if (cevKavSayisi(k2) < 2) uy = false;

            for (int j = 0; j < 10; j++) if (k2 == rotaKavsaklari[j]) uy = false;
            if (uy)
            {
                d = araMes(k2, kNo);
                d += 2f * araMes(k2, ytsNo);
                if (d < ff)
                {
                    ff = d;
                    k1 = k2;
                }
            }
        }
        if (ff < 1000000f)
        {
            rotaKav++; rotaUcuNo[rt] = k1;
            rotaUcuMs[rt] = rotaUcuMs[rt] + kavsaklarYakinsa(k1, kNo);
            if (rotaKav < 10) rotaKavsaklari[rotaKav] = k1;
            if (k1 != ytsNo) birKavsakTara(rt, k1);
        }
    }

    private float kavsaklarYakinsa(int k1, int k2)
    {
        ff = Vector2.Distance(kvPos(k1), kvPos(k2));
        if (ff < 1000f && rotaKavMax < 7) rotaKavMax++;
        return ff;
    }

    private float araMes(int k1, int k2)
    {
        return Vector2.Distance(kvPos(k1), kvPos(k2));
    }

    private Vector2 kvPos(int k1)
    {
        return map.nodeList[k1].pos;
    }


    int cevKavSayisi(int i)
    {
        return map.nodeList[i].connections.GetLength(0);
    }

    int cevreKavsakNo(int i)
    {
        return map.nodeList[gelKavNo].connections[i, 0];
    }

    void yukler(Transform dorseObj)
    {
        ReklamSecici rk = dorseObj.GetComponentInChildren<ReklamSecici>();
        if (rk != null)
        {
            if (dill == 0) yukAdi = rk.yukIsimleri[rk.yukCesidiOku()];
            else if (dill == 1) yukAdi = rk.yukIsimleriIng[rk.yukCesidiOku()];
            yukTon = rk.yukTonaji[rk.yukCesidiOku()];
        }
        else
        {
            DorseNitelikleri dn = dorseObj.GetComponentInChildren<DorseNitelikleri>();
            if (dill == 0) yukAdi = dn.yukIsmi;
            else if (dill == 1) yukAdi = dn.yukIsmiIng;
            yukTon = dn.yukTonaji;
        }
        qq.yukKg = yukTon * 1000;
    }

    void resimEkle(Transform pr, float w, float h, int r)
    {
        obj = Instantiate(ressim, Vector3.zero, Quaternion.identity, pr);
        objeGorseli(w, h, r);
        obj.GetComponent<RawImage>().raycastTarget = false;
    }

    void buttonEkle(Transform pr, float w, float h, int r, int g, string tx)
    {
        obj = Instantiate(ressim, Vector3.zero, Quaternion.identity, pr);
        objeGorseli(w, h, r);
        ClickEkle ce = obj.gameObject.AddComponent<ClickEkle>();
        ce.gNo = g;
        if (tx != string.Empty)
        {
            obj.name = tx;
            Transform t = Instantiate(textt, Vector3.zero, Quaternion.identity, obj);
            t.localPosition = Vector3.zero;
            t.GetComponent<Text>().text = tx;
            t.GetComponent<Text>().rectTransform.sizeDelta = new Vector2(w, h);
        }
    }

    void butPrsEkle(Transform pr, float w, float h, int r, int g)
    {
        obj = Instantiate(ressim, Vector3.zero, Quaternion.identity, pr);
        objeGorseli(w, h, r);
        PressEkle pe = obj.gameObject.AddComponent<PressEkle>();
        pe.pNo = g;
    }

    void objeGorseli(float w, float h, int r)
    {
        if (r < 100) obj.GetComponent<RawImage>().texture = ico[r];
        else obj.GetComponent<RawImage>().texture = res[r - 100];
        obj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h);
        obj.localScale = Vector3.one;
    }

    void objTextSet(int x, int y, Color col, int fs, string fnt)
    {
        Text t = obj.GetComponentInChildren<Text>();
        t.transform.localPosition = new Vector3(x, y, 0f);
        t.color = col;
        if (fs > 0) t.fontSize = fs;
        if (fnt != string.Empty) t.font = Resources.Load<Font>(fnt);
    }

    void textEkle(Transform pr, int x, int y, int w, int h)
    {
        obj = Instantiate(textt, Vector3.zero, Quaternion.identity, pr);
        obj.localPosition = new Vector3(x, y, 0f);
        obj.GetComponent<Text>().rectTransform.sizeDelta = new Vector2(w, h);
        obj.GetComponent<Text>().raycastTarget = false;
        obj.GetComponent<Text>().color = Color.white;
    }

    void sliderEkle(Transform pr, int x, int y, int w, int h)
    {
        obj = Instantiate(slider, Vector3.zero, Quaternion.identity, pr);
        obj.localPosition = new Vector3(x, y, 0f);
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h);
    }

    void butClcEkle(Transform pr, float w, float h, int g, int r)
    {
        obj = Instantiate(butClc, Vector3.zero, Quaternion.identity, pr);
        obj.GetComponent<ButClick>().gNo = g;
        obj.GetComponent<RawImage>().texture = ico[r];
        obj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h);
        obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(w, h);
    }

    void butTextSet(string tx, int x, int y, Color col, int fs, string fnt)
    {
        Text t = obj.GetComponentInChildren<Text>();
        t.transform.localPosition = new Vector3(x, y, 0f);
        textSet(t, tx, col, fs, fnt);
    }

    void spriteEkle(Transform pr, float w, float h, int r)
    {
        obj = Instantiate(immage, Vector3.zero, Quaternion.identity, pr);
        obj.GetComponent<Image>().sprite = spr[r];
        obj.GetComponent<Image>().raycastTarget = false;
        obj.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(w, h);
        obj.localScale = Vector3.one;
    }

    void panelEkle(Transform pr, float w, float h, int r)
    {
        obj = Instantiate(pannel, Vector3.zero, Quaternion.identity, pr);
        obj.GetComponent<Image>().sprite = spr[r];
        obj.GetComponent<Image>().raycastTarget = false;
        obj.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(w, h);
        obj.localScale = Vector3.one;
    }

    void labTextSet(string tx, Color col, int fs, string fnt)
    {
        Text t = obj.GetComponent<Text>();
        textSet(t, tx, col, fs, fnt);
    }

    void textSet(Text t, string tx, Color cl, int fs, string fnt)
    {
        t.text = tx;
        if (fs > 0) t.fontSize = fs;
        t.color = cl;
        if (fnt != string.Empty) t.font = Resources.Load<Font>(fnt);
    }

    void labelTx(string ad, string tx)
    {
        objem(ad);
        obj.GetComponent<Text>().text = tx;
    }

    void buttonTx(string ad, string t)
    {
        objem(ad);
        obj.GetComponentInChildren<Text>().text = t;
    }

    void buttonR(string ad, int r)
    {
        objem(ad);
        obj.GetComponent<RawImage>().texture = ico[r];
    }

    void buttonSet(string ad, int x, int y, float w, float h, int r)
    {
        objem(ad);
        obj.localPosition = new Vector3(x, y, 0f);
        obj.GetComponent<RawImage>().texture = ico[r];
        obj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h);
    }

    void buttonSet2(Transform tr, int x, int y, float w, float h, int r)
    {
        obj = tr;
        obj.localPosition = new Vector3(x, y, 0f);
        obj.GetComponent<RawImage>().texture = ico[r];
        obj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h);
        obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(w, h);
    }

    void buttonY(string ad, int y)
    {
        objem(ad);
        v3 = obj.localPosition;
        v3.y = dikeyiBul(y);
        obj.localPosition = v3;
    }

    void buttonX(string ad, float x)
    {
        objem(ad);
        v3 = obj.localPosition;
        v3.x = x;
        obj.localPosition = v3;
    }

    void objePos(string ad, int x, int y)
    {
        objem(ad);
        obj.localPosition = new Vector3(x, y, 0f);
    }

    void objPos(int x, int y)
    {
        obj.localPosition = new Vector3(x, dikeyiBul(y), 0f);
    }

    void transPos(Transform tr, int x, int y)
    {
        tr.localPosition = new Vector3(x, dikeyiBul(y), 0f);
    }

    float dikeyiBul(float y)
    {
        return y * ekrKatSay;
    }

    void ekranKatsayisi()
    {
        ekrKatSay = Screen.height * 1280f / (Screen.width * 800f);
    }

    void objem(string ad)
    {
        obj = GameObject.Find(ad).transform;
    }

    void objAktif(string ad, bool a)
    {
        GameObject.Find(ad).SetActive(a);
    }

    void frameSay()
    {
        t1 += Time.deltaTime;
        t2++;
        if (t1 > 1f)
        {
            t3 = t2;
            t1 = 0f;
            t2 = 0;
            topMt += aHizi / 0.36f;
        }
    }

    void kaydet(int n, int z)
    {
        PlayerPrefs.SetInt("Kyt" + n, z);
        PlayerPrefs.Save();
    }

    void kayitA(int n, int z)
    {
        PlayerPrefs.SetInt("Kyt" + n, z);
    }

    int oku(int n)
    {
        return PlayerPrefs.GetInt("Kyt" + n);
    }

    void dirOklarlaKontrol()
    {
        ff = 2f * Time.deltaTime;
        ff *= (0.8f - 0.007f * Mathf.Min(Mathf.Max(20f, aHizi), 100f));
        ff *= drHs();
        if (qq.prsGor[3]) cr2(-ff);
        else if (qq.prsGor[4]) cr2(ff);
        else qq.cr2 = 0f;
    }

    void dirGyroileKontrol()
    {
        float katsayi = 7f;
        float sinirHiz = 20f;
        ff = Input.acceleration.x * Mathf.Rad2Deg;
        if (ff > 180f) ff -= 360f;
        ff = ff * ((1f - katsayi) * Mathf.Min(aHizi, sinirHiz) / sinirHiz + katsayi);
        ff *= drHs();
        ff = Mathf.Clamp(ff, -90f, 90f);
        qq.cr2 = Mathf.LerpAngle(qq.cr2, ff / 90f, .2f);
    }

    float drHs()
    {
        if (aHizi < 20f) return 1f;
        return dirHas;
    }

    void dirTouchileKontrol()
    {
        if (qq.ekrNo != 12) return;

        if (Input.GetKeyDown(KeyCode.Escape)) haritaMenuyeGec();

        if (dirTipi > 0) return;

        foreach (Touch t in Input.touches)
        {
            tp = tcPos(t.position);
            if (t.phase == TouchPhase.Began)
            {
                if (icindeyse(dirAlan))
                {
                    dirBegin = true;
                    dirTcId = t.fingerId;
                    dirTmpDeg = Vector2.Angle(Vector2.up, tp - dirAlan.center);
                }
            }
            else if (dirBegin && t.fingerId == dirTcId)
            {
                dirBegin = tcDevam(t);
                dirDondur();
            }
        }

        dokunmaBittiginde();
    }

    bool tcDevam(Touch t)
    {
        if (t.phase == TouchPhase.Ended) return false;
        if (t.phase == TouchPhase.Canceled) return false;
        return true;
    }

    void dirDondur()
    {
        float aci = Vector2.Angle(Vector2.up, tp - dirAlan.center);
        if (Vector2.Distance(tp, dirAlan.center) > 20)
        {
            dirTmpDeg = aci - dirTmpDeg;
            dirTmpDeg *= (1f - 0.007f * Mathf.Min(Mathf.Max(20f, aHizi), 100f));
            dirTmpDeg *= drHs();
            if (tp.x > dirAlan.center.x) dirAci -= dirTmpDeg;
            else dirAci += dirTmpDeg;
        }
        dirAci = Mathf.Clamp(dirAci, -maxAci, maxAci);
        dirTmpDeg = aci;
        qq.cr2 = dirAci / maxAci;
    }

    void dokunmaBittiginde()
    {
        if (!dirBegin)
        {
            ff = .03f;
            ff += 0.05f - 0.05f * (dirAci / maxAci);
            dirAci = Mathf.LerpUnclamped(dirAci, 0, ff);
            qq.cr2 = dirAci / maxAci;
        }
    }

    void tcAlanlariSet()
    {
        dirTcId = -3;
        dirAlan = new Rect(ekx(2f), eky(60f), ekx(25f), ekx(25f));
    }

    void gazFrenAnimasyonu()
    {
        ff = gazBut.localScale.x;
        if (qq.prsGor[1])
        {
            if (ff > .8f) gazBut.localScale *= 0.97f;
        }
        else if (ff < .97f) gazBut.localScale *= 1.03f;

        ff = frenBut.localScale.x;
        if (qq.prsGor[2])
        {
            if (ff > .8f) frenBut.localScale *= 0.97f;
        }
        else if (ff < .97f) frenBut.localScale *= 1.03f;
    }

    bool icindeyse(Rect r)
    {
        if (r.Contains(tp)) return true;
        return false;
    }

    float ekx(float x)
    {
        return x * Screen.width / 100f;
    }

    float eky(float y)
    {
        return y * Screen.height / 100f;
    }

    Vector2 tcPos(Vector2 n)
    {
        return new Vector2(n.x, Screen.height - n.y);
    }

    void lanroFenMetinler()
    {
        if (tnt == 1)
        {
            if (dill == 1)
                str = "<color=#00ff00><size=34>A message from lanroFen\n</size></color>\n" +
                    "Dear friends,\n" +
                    "First of all, we would like\nto thank everyone for the\nhuge interest in the game.";
            else
                str = "<color=#00ff00><size=34>lanroFen'un Mesajı\n</size></color>\n" +
                    "Değerli arkadaşlar,\nÖncelikle uygulamaya gösterilen\nilgiden dolayı hepinize\nteşekkür etmek istiyoruz.";
        }
        if (tnt == 2)
        {
            if (dill == 1)
                str = "<color=#00ff00><size=34>A message from lanroFen\n</size></color>\n" +
                    "Your supportive comments,\n" +
                    "feedbacks and ideas motivate us to\n" +
                    "work harder for developing\n" +
                    "a high-quality game.";
            else
                str = "<color=#00ff00><size=34>lanroFen'un Mesajı\n</size></color>\n" +
                    "Destekleyici yorum, öneri ve eleştirilerinizden" +
                    "\naldığımız motivasyonla, eksiklerimizi bir bir" +
                    "\ntamamlıyor, oyunu çok daha iyi bir seviyeye\ngetirmek için aralıksız çalışıyoruz.";
        }
        if (tnt == 3)
        {
            if (dill == 1)
                str = "<color=#00ff00><size=34>A message from lanroFen\n</size></color>\n" +
                "Although we may not answer\nall the reviews and e-mails,\n" +
                "we would like to tell that we carefully read\n" +
                "all of them and that your ideas\ncontribute to the game a lot.";
            else
                str = "<color=#00ff00><size=34>lanroFen'un Mesajı\n</size></color>\n" +
                    "Gelen tüm e-mail ve yorumlara cevap" +
                    "\nveremesek de hepsini özenle okuduğumuzu" +
                    "\nve uygulamayı bir bakıma sizlerle beraber" +
                    "\ngeliştirdiğimizi ifade etmek isteriz.";
        }
        if (tnt == 4)
        {
            if (dill == 1)
                str = "<color=#00ff00><size=34>A message from lanroFen\n</size></color>\n" +
                "We are aware of the expected improvements and we will continue to update the game until completing all of them.";
            else
                str = "<color=#00ff00><size=34>lanroFen'un Mesajı\n</size></color>\n" +
                    "Oyundan beklentilerin farkındayız ve" +
                    "\nbu iyileştirmeleri tamamlayana dek" +
                    "\ngüncellemelere devam edeceğiz.";
        }
        if (tnt == 5)
        {
            if (dill == 1)
                str = "<color=#00ff00><size=34>A message from lanroFen\n</size></color>\n" +
                    "In future updates, we are going to include" +
                    "\ncity centers, bridges, tunnels" +
                    "\nand different road types." +
                    "\nIn addition, we are working on" +
                    "\ndifferent weather conditions," +
                    "\nvarious terrain types and new trucks.";
            else
                str = "<color=#00ff00><size=34>lanroFen'un Mesajı" +
                    "</size></color>\nBu kapsamda," +
                    "\nöncelikli olarak şehir merkezleri," +
                    "\nköprüler, tüneller ve farklı yol tipleri" +
                    "\noyuna eklenecektir. Bunların yanı sıra" +
                    "\ngrafiklerin iyileştirilmesi, hava koşulları," +
                    "\ndağlar, denizler ve yeni araç modelleri" +
                    "\niçin çalışmalarımız sürmektedir.";
        }
        if (tnt == 6)
        {
            if (dill == 1)
                str = "<color=#00ff00><size=34>A message from lanroFen\n</size></color>\n" +
                "Thank you again for your support in the development stages of the game\nand great motivation you provided by your supportive comments.";
            else
                str = "<color=#00ff00><size=34>lanroFen'un Mesajı\n</size></color>\n" +
                    "Oyunun gelişim aşamasında bize" +
                    "\nvermekte olduğunuz destek ve " +
                    "\niletmekte olduğunuz yapıcı yorumlar için" +
                    "\ntekrar teşekkür ederiz.";
        }
        sadeceMetinA(str);
    }

    void tanitimMetni()
    {
        if (tnt == 1)
        {
            if (dill == 1) str = "<color=#00ff00><size=34>Turkish Cargo Simulator 2019</size></color>\n"
                + "W e l c o m e !\nGet ready for the\ntruck driving experience\non Turkish roads!";
            else str = "<color=#00ff00><size=34>Turkish Cargo Simulator 2019</size></color>\n" +
                    "H o ş  g e l d i n i z !" +
                    "\nTürkiye yollarında taşımacılık" +
                    "\nkeyfini yaşamak için" +
                    "\nhazır olun...";
        }
        if (tnt == 2)
        {
            if (dill == 1) str = "Complete your missions\nby delivering the cargo\nto target destinations.";
            else str = "Bir şehirden aldığınız yükü" +
                    "\nteslimatın yapılacağı şehre götürerek" +
                    "\ngörevinizi tamamlayın.";
        }
        if (tnt == 3)
        {
            if (dill == 1) str = "You will be paid\nfor each delivery you complete.\n\nYour income depends on the\ncargo weight and trasportation distance.";
            else str = "Bu işin karşılığında" +
                    "\nbir kazanca sahip olacaksınız." +
                    "\n\nKazanç miktarı yükün tonajına ve" +
                    "\ntaşıma mesafesine bağlıdır.";
        }
        if (tnt == 4)
        {
            if (dill == 1) str = "You will see truck\nshowrooms at different locations\nwhere you can stop by\nand purchase new trucks.";
            else str = "Seyir sırasında yol kenarında" +
                    "\nTır galerileri göreceksiniz." +
                    "\n\nBu galerileri gezerek beğendiğiniz" +
                    "\nçekiciyi satın alabilirsiniz.";
        }
        if (tnt == 5)
        {
            if (dill == 1) str = "You will be navigated by blue\narrows at the intersection points." +
                    "\n\nHowever, you can still prefer\ndifferent roads and make your own route by\nlooking at the map and navigation screen.";
            else str = "Yükünüz varsa, kavşaklarda" +
                    "\nnavigasyon oku sizi yönlendirecektir." +
                    "\n\nAncak siz dilediginiz yolu seçebilir," +
                    "\nrotanızı navigasyon ekranı ve" +
                    "\nana haritaya bakarak da bulabilirsiniz.";
        }
        if (tnt == 6)
        {
            if (dill == 1) str = "We are continuously\nbuilding new roads and cities\nacross the country.";
            else str = "Türkiye genelinde" +
                    "\nyol inşa çalışmaları" +
                    "\ntüm hızıyla devam etmektedir." +
                    "\nEksik bulunan yollar tamamlanacaktır.";
        }
        if (tnt == 7)
        {
            if (dill == 1) str = "\n\nBuckle up and\n have fun!";
            else str = "\n\nYolunuz açık\n kazancınız bol olsun...";
        }

        sadeceMetinA(str);
    }

    void mesajMetni(int mn)
    {
        if (mn == 1)
        {
            if (dill == 1) str = col1 + "See Privacy Policy!</color>";
            else str = col1 + "Gizlilik politikasını gör!</color>";
        }
        if (mn == 2)
        {
            if (dill == 1) str = col1 + "Rate us!</color>";
            else str = col1 + "Uygulamaya puan verin!</color>";
        }

        if (mn == 3)
        {
            if (dill == 1) str = col1 + "Customize your ride.</color>\nGo to tuning garage?\n\n";
            else str = col1 + "Çekicinizi zevkinize uydurun.</color>\nModifiye merkezine geç?\n\n";
        }

        if (mn == 4)
        {
            if (dill == 1) str = col1 + "Watch Video, Earn Money!</color>" +
                    "\nYou can earn 2000 TL virtual money" +
                    "\nby watching a sponsor Ad video." +
                    "\n\nWatch?";
            else str = col1 + "Video İzle Puan Kazan!</color>" +
                    "\nBir sponsor videosu izleyerek" +
                    "\n2000 TL sanal para kazanabilirsiniz." +
                    "\n\nVideoyu izle?";
        }

        if (mn == 5)
        {
            if (dill == 1) str = "<color=#1DCF00>You've just earned 2000 TL!</color>";
            else str = "<color=#1DCF00>2000 TL Kazandınız!</color>";
        }
        if (mn == 6)
        {
            if (dill == 1) str = "<color=#ff0000>Item purchased</color>\n";
            else str = "<color=#ff0000>Parça alındı</color>\n";

            if (kazanc < 1)
            {
                if (dill == 1) str = str + "You have no money left";
                else str = str + "Hiç paranız kalmadı";
            }
            else
            {
                if (dill == 1) str = str + "Remaining money" + sf(kazanc);
                else str = str + "Kalan paranız" + sf(kazanc);
            }
        }
        if (mn == 7)
        {
            if (dill == 1) str = col1 + "First cargo station" +
                    "\nis located ahead" +
                    "\non your right hand side.</color>";
            else str = col1 + "İlk yük istasyonu" +
                    "\nbiraz ileride" +
                    "\nsağ tarafta yer almaktadır.</color>";
        }
        if (mn == 8)
        {
            if (dill == 1) str = "<color=#ff0000>Visit Showroom</color>" +
                    "\nTake a look at the trucks";
            else str = "<color=#ff0000>Galeriyi Gez</color>" +
                    "\nGalerideki çekicilere bir göz atın";
        }
        if (mn == 9)
        {
            if (dill == 1) str = "<color=#ff0000>Do you confirm to purchase" +
                    "\nthis truck for" + sf(arFiyati) + "?</color>";
            else str = "<color=#ff0000>" + sf(arFiyati) + " karşılığında" +
                    "\nBu çekiciyi almayı" +
                    "\nOnaylıyor musunuz?</color>";
        }
        if (mn == 10)
        {
            if (dill == 1) str = "<color=#ff0000>Item removed</color>\n";
            else str = "<color=#ff0000>Aksesuar kaldırıldı</color>\n";
        }
        if (mn == 11)
        {
            if (dill == 1) str = "<color=#ff0000>Done</color>\n";
            else str = "<color=#ff0000>İşlem tamamlandı</color>\n";
        }
        if (mn == 15)
        {
            string c1 = "<color=#ffff00>";
            string c2 = "</color>";
            if (dill == 1) str = "From: " + c1 + yuklemeYeri + c2 +
                " to: " + c1 + teslimYerim +
                c2 + " Cargo: " + c1 + yukAdi + c2 +
                "\nWeight " + c1 + yukTon + c2 + " T. Distance " +
                c1 + yukMesKm + c2 + " Km" +
                "\nIncome:" + c1 + sf(navlun) + c2;
            else str = c1 + yuklemeYeri + c2 +
                "-" + c1 + teslimYerim +
                c2 + " Arası " + c1 + yukAdi + c2 +
                " Nakli" +
                "\nAğırlık " + c1 + yukTon + c2 + " Ton. Mesafe " +
                c1 + yukMesKm + c2 + " Km" +
                "\nBu işin getirisi:" + c1 + sf(navlun) + c2;
        }
        if (mn == 16)
        {
            if (dill == 1) str = "<color=#ff0000>Cancel Delivery!</color><size=24>" +
                    "\n\nIf you cancel the current delivery," +
                    "\nyou will be charged by " +
                    "\n<color=#ff0000>" + ((int)(navlun * .2f)).ToString("### ###") + "</color> Tl fee." +
                    "\nAre you sure to cancel?</size>";
            else str = "<color=#ff0000>Dorse Yükününden Vazgeç!</color><size=24>" +
                    "\n\nMevcut yükünüzü teslimden" +
                    "\nvazgeçmeniz halinde " +
                    "\n<color=#ff0000>" + ((int)(navlun * .2f)).ToString("### ###") + "</color> Tl ceza ödersiniz." +
                    "\nYükü bırakmak istediğinizden" +
                    "\nEmin misiniz?</size>";
        }

        if (mn == 17)
        {
            if (dill == 1) str = col1 + "<size=36>Quick Drop-off</size></color>" +
                "\nYou can get paid by using" +
                "\nautomatic unloading option." +
                "\n\nHowever, you can earn 3000 TL bonus," +
                "\nif you park the trailer into" +
                "\ngreen region by yourself." +
                "\n\nUnload automatically?";
            else str = col1 + "<size=36>Kolay Teslim</size></color>" +
                "\nDorseyi otomatik olarak" +
                "\nteslim ederek ödemenizi alabilirsiniz." +
                "\n\nAncak yeşille gösterilen bölgeye" +
                "\nkendiniz park etmek isterseniz" +
                "\n3 000 TL ekstra kazanç sağlayabilirsiniz." +
                "\n\nDorse otomatik olarak teslim edilsin mi?";
        }

        sadeceMetinA(str);

    }

    string birlesikMetin(int mn)
    {
        if (mn == 1)
        {
            if (dill > 0) str = birlestir("From:", "To:", "Cargo:", "Weight:", "Income:", string.Empty);
            else str = birlestir("Alınan yer:", "Teslim yeri:", "Yük içeriği:", "Tonaj:", "Getiri para:", string.Empty);

        }
        if (mn == 2)
        {
            if (dill > 0) str = birlestir("Location:", "Damage fee:", "Net earning:", string.Empty, string.Empty, string.Empty);
            else str = birlestir("Burası:", "Yük Hasar Kesintisi:", "Kazandığınız para:", string.Empty, string.Empty, string.Empty);
        }
        if (mn == 3)
        {
            if (dill > 0) str = birlestir("Fuel taken:", "Fuel charge:", "Service fee", string.Empty, string.Empty, string.Empty);
            else str = birlestir("Alınan yakıt:", "Yakıt bedeli:", "Hizmet bedeli", string.Empty, string.Empty, string.Empty);
        }
        if (mn == 4)
        {
            if (dill > 0) str = birlestir("Current cash :", "Your Truck :", "New Truck :", "Remaining cash :", string.Empty, string.Empty);
            else str = birlestir("Mevcut paranız :", "Çekicinizin değeri :", "Alacağınız çekici :", "Kalan paranız :", string.Empty, string.Empty);
        }
        if (mn == 5)
        {
            if (dill > 0) str = birlestir("Location:", "Self-parking bonus:", "Damage fee:", "Net earning:", string.Empty, string.Empty);
            else str = birlestir("Burası:", "Park bonusu:", "Yük Hasar Kesintisi:", "Kazandığınız para:", string.Empty, string.Empty);
        }
        return str;
    }

    string basliklar(int sn)
    {
        string rw = string.Empty;
        if (sn == 1)
        {
            if (dill == 1) rw = "NO FUEL";
            else rw = "YAKITINIZ BİTMİŞTİR";
        }
        if (sn == 2)
        {
            if (dill == 1) rw = "FUEL LEFT: ";
            else rw = "KALAN YAKITINIZ  ";
        }
        if (sn == 3)
        {
            if (dill == 1) rw = "TRANSACTION COMPLETED";
            else rw = "ÖDEME YAPILDI";
        }
        if (sn == 4)
        {
            if (dill == 1) rw = "Delivery Canceled";
            else rw = "Yükünüz Lavedildi";
        }
        if (sn == 5)
        {
            if (dill == 1) rw = "-";
            else rw = "-";
        }
        if (sn == 6)
        {
            if (dill == 1) rw = "Delivery completed!";
            else rw = "Yük Teslimi Yaptınız";
        }
        if (sn == 7)
        {
            if (dill == 1) rw = "You have a new cargo";
            else rw = "Yeni Bir Yük Aldınız";
        }
        if (sn == 8)
        {
            if (dill == 1) rw = "AUTOMATIC REFUELING";
            else rw = "ZORUNLU YAKIT ALIMI";
        }
        if (sn == 9)
        {
            if (dill == 1) rw = "Purchase New Truck";
            else rw = "Yeni Çekici Al";
        }
        if (sn == 10)
        {
            if (dill == 1) rw = "Not enough money";
            else rw = "Paranız yeterli değil";
        }
        if (sn == 11)
        {
            if (dill == 1) rw = string.Empty;
            else rw = string.Empty;
        }

        rw = "<color=#ff0000>" + rw + "</color>";

        return rw;
    }

    string sozcukler(int sn)
    {
        if (sn == 1)
        {
            if (dill == 1) str = "None";
            else str = "Yok";
        }
        if (sn == 2)
        {
            if (dill == 1) str = "Power: \nPrice: ";
            else str = "Güç: \nFiyat: ";
        }
        if (sn == 3)
        {
            if (dill == 1) str = "Steering by wheel";
            else str = "Direksiyon simit ile";
        }
        if (sn == 4)
        {
            if (dill == 1) str = "Steering by arrows";
            else str = "Direksiyon oklar ile";
        }
        if (sn == 5)
        {
            if (dill == 1) str = "Steering by gyro";
            else str = " Direksiyon gyro ile";
        }
        if (sn == 6)
        {
            if (dill == 1) str = "Language :";
            else str = "Dil :";
        }
        if (sn == 7)
        {
            if (dill == 1) str = "Loading...";
            else str = "Yükleniyor...";
        }
        if (sn == 8)
        {
            if (dill == 1) str = "Price:";
            else str = "Fiyatı:";
        }
        if (sn == 9)
        {
            if (dill == 1) str = "\n(Not enough money!)";
            else str = "\n(Paranız yeterli değil!)";
        }
        if (sn == 10)
        {
            if (dill == 1) str = "Existing item";
            else str = "Mevcut aksesuarınız";
        }
        if (sn == 11)
        {
            if (dill == 1) str = "Remove existing item";
            else str = "Mevcut aksesuarı kaldır";
        }
        if (sn == 12)
        {
            if (dill == 1) str = "Steering Wheel: Rotate";
            else str = "Direksiyon kontrol: Döndürme";
        }
        if (sn == 13)
        {
            if (dill == 1) str = "Steering Wheel: Arrows";
            else str = "Direksiyon kontrol: Oklar";
        }
        if (sn == 14)
        {
            if (dill == 1) str = "Steering Wheel: Gyro";
            else str = "Direksiyon kontrol: Gyro";
        }
        if (sn == 15)
        {
            if (dill == 1) str = "Traffic Density: Low";
            else str = "Trafik: Düşük";
        }
        if (sn == 16)
        {
            if (dill == 1) str = "Traffic Density: Normal";
            else str = "Trafik: Orta";
        }
        if (sn == 17)
        {
            if (dill == 1) str = "Traffic Density: High";
            else str = "Trafik: Yoğun";
        }
        if (sn == 18)
        {
            if (dill == 1) str = "Day/Night Cycle: On";
            else str = "Gece/Gündüz: Açık";
        }
        if (sn == 19)
        {
            if (dill == 1) str = "Day/Night Cycle: Off";
            else str = "Gece/Gündüz: Kapalı";
        }
        if (sn == 20)
        {
            if (dill == 1) str = "Settings";
            else str = "Ayarlar";
        }



        return str;
    }

    void sadeceMetinA(string tx)
    {
        metinA.text = tx;
        metinB.text = string.Empty;
        metinC.text = string.Empty;
    }

    #region Gelistirici Metodlari
    void gelistirici()
    {
        if (qq.ekrNo == 12 && Input.GetKeyDown(KeyCode.Escape)) haritaMenuyeGec();

        KlavyeKontrolu();
        if (Input.anyKeyDown) klavye2();

        if (manuel)
        {
            kto.localPosition += kto.up * qq.cr3 * 2;
            kto.localPosition += kto.forward * qq.cr1 * 100;
            kto.eulerAngles += Vector3.up * qq.cr2 * 50;
            qq.cr1 = 0; qq.cr2 = 0; qq.cr3 = 0;
            qq.dorsePos = kto.localPosition;
        }

    }

    void mouseKontrol()
    {
        tp = tcPos(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            tp = tcPos(Input.mousePosition);
            if (icindeyse(dirAlan))
            {
                dirBegin = true;
                dirTmpDeg = Vector2.Angle(Vector2.up, tp - dirAlan.center);
            }
        }

        if (Input.GetMouseButtonUp(0)) dirBegin = false;

        if (Input.GetMouseButton(0))
        {
            tp = tcPos(Input.mousePosition);
            if (dirBegin) dirDondur();
        }

        if (!dirBegin) dirAci = Mathf.Lerp(dirAci, 0, .1f);
    }

    private void KlavyeKontrolu()
    {
        float hs = 2f * Time.deltaTime;

        if (Input.GetKey(KeyCode.UpArrow)) cr1(hs);
        else if (Input.GetKey(KeyCode.DownArrow)) cr1(-hs);
        else qq.cr1 = 0;


        if (Input.GetKeyDown(KeyCode.UpArrow)) qq.prsGor[1] = true;
        if (Input.GetKeyUp(KeyCode.UpArrow)) qq.prsGor[1] = false;

        if (Input.GetKeyDown(KeyCode.DownArrow)) qq.prsGor[2] = true;
        if (Input.GetKeyUp(KeyCode.DownArrow)) qq.prsGor[2] = false;


        if (!qq.prsGor[3] && !qq.prsGor[4])
        {
            if (!manuel)
            {
                hs *= (0.8f - 0.007f * Mathf.Min(Mathf.Max(20f, aHizi), 100f));
                hs *= drHs();
            }
            if (Input.GetKey(KeyCode.RightArrow)) cr2(hs);
            else if (Input.GetKey(KeyCode.LeftArrow)) cr2(-hs);
            else qq.cr2 = 0;
        }

        if (Input.GetKey(KeyCode.Z)) qq.cr8 = 1;
        else if (Input.GetKey(KeyCode.C)) qq.cr8 = 2;
        else if (Input.GetKey(KeyCode.X)) qq.cr8 = 3;
        else if (Input.GetKey(KeyCode.V)) qq.cr8 = 4;
    }

    void cr1(float d)
    {
        qq.cr1 = Mathf.Clamp(qq.cr1 + d, -1f, 1f);
    }

    void cr2(float d)
    {
        qq.cr2 = Mathf.Clamp(qq.cr2 + d, -1f, 1f);
    }

    void cr3(float d)
    {
        qq.cr3 = Mathf.Clamp(qq.cr3 + d, -1f, 1f);
    }

    void cr4(float d)
    {
        qq.cr4 = Mathf.Clamp(qq.cr4 + d, -1f, 1f);
    }

    void cr5(float d)
    {
        qq.cr5 = Mathf.Clamp(qq.cr5 + d, -1f, 1f);
    }

    void Arailceler()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ff = Input.mousePosition.y;
            if (ff < 80) return;
            if (hedefiGosterBut)
            {
                v3 = Input.mousePosition + new Vector3(-640, -400, 0);
                hedefiGosterBut.localPosition = v3;
                ilceX[alternatif] = ekrandanDataya(v3.x, revize.x);
                ilceZ[alternatif] = ekrandanDataya(v3.y, revize.y);
            }
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            ilceYerleriRevize();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            ilceYeri(1);
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            ilceYeri(-1);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ilceYeri(10);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ilceYeri(-10);
        }
    }

    float ekrandanDataya(float d1, float d2)
    {
        return (d1 - d2) / olcek;
    }

    void ilceYeri(int n)
    {
        alternatif = Mathf.Clamp(alternatif + n, 0, ilceN - 1);
        hedefiGosterBut.localPosition = posConvert(new Vector2(ilceX[alternatif], ilceZ[alternatif]));
        str = ilceler[alternatif];
    }

    void araIlceler()
    {
        TextAsset tx = Resources.Load("İlçeler/İlçeler") as TextAsset;
        string[] satirlar = tx.text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);

        int length = satirlar.Length;
        ilceN = length;
        ilceX = new float[length];
        ilceZ = new float[length];
        ilceler = new string[length];
        for (int i = 0; i < length; i++)
        {
            string[] tks = satirlar[i].Split(new char[] { '\t' });
            ilceler[i] = tks[0];
            ilceX[i] = float.Parse(tks[1]);
            ilceZ[i] = float.Parse(tks[2]);
        }
    }

    void ilceYerleriRevize()
    {
        str = string.Empty;
        for (int i = 0; i < ilceN - 1; i++)
        {
            str += ilceler[i] + "\t" + ilceX[i] + "\t" + ilceZ[i] + "\r\n";
        }
        str += ilceler[ilceN - 1] + "\t" + ilceX[ilceN - 1] + "\t" + ilceZ[ilceN - 1];
    }

    void klavye2()
    {
        if (Input.GetKeyDown("tab")) qq.gorNo = 104;
        if (Input.GetKeyDown("end")) qq.gorNo = 22;
        if (Input.GetKeyDown(KeyCode.F9)) manuelGez();

        if (Input.GetKeyDown("m")) kavNaviOku.position = isPos + mapMan.getOffset();
    }

    void manuelGez()
    {
        if (manuel) return;

        manuel = true;
        kto.SetParent(null);
        ff = kto.localEulerAngles.y;
        kto.localEulerAngles = Vector3.up * ff;
        kto.tag = "Cars";

        GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
        Destroy(cube.GetComponent<BoxCollider>());
        cube.transform.SetParent(kto);
        cube.transform.localPosition = Vector3.zero;
        cube.transform.localEulerAngles = Vector3.zero;

        Cekici.GetComponent<Rigidbody>().isKinematic = true;
    }

    void dorseMerkezi()
    {
        obj = GameObject.Find("DorseYuk").transform;

        ff = obj.GetComponentInChildren<DorseNitelikleri>().dorseBoyu;
        klavuz.localScale = new Vector3(1, 3, ff);
        klavuz.localEulerAngles = obj.localEulerAngles;
        klavuz.localPosition = obj.localPosition + Vector3.up * 2;
    }

    void yeniTexture()
    {
        Texture2D t = new Texture2D(400, 400);
        for (int x = 0; x < t.width; x++)
        {
            for (int y = 0; y < t.height; y++)
            {
                if (x % 10 < 5) t.SetPixel(x, y, Color.blue);
                else t.SetPixel(x, y, Color.red);
            }
        }

        for (int x = 0; x < t.width; x++)
        {
            int sn = (int)(Mathf.Sin(x * .02f) * 140f);
            t.SetPixel(x, 90 + sn, Color.white);
            t.SetPixel(x, 91 + sn, Color.white);
            t.SetPixel(x, 89 + sn, Color.white);
        }
        t.Apply(false);
        koseNaviBut.GetComponent<RawImage>().texture = t;
    }
    #endregion

    void OnGUI()
    {
        if (level == 0) return;

        if (qq.ekrNo == 12 && dirTipi == 0)
        {
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
            Matrix4x4 mymatrix = GUI.matrix;
            GUIUtility.RotateAroundPivot(dirAci, dirAlan.center);
            GUI.DrawTexture(dirAlan, res[11]);
            GUI.matrix = mymatrix;
        }

    }

    public struct station
    {
        public string name;
        public Vector2 pos;

        public station(string name, Vector2 pos)
        {
            this.name = name;
            this.pos = pos;
        }
    }
}
