/*
 * Runs a vehicle accessory shop: each category has a saved (owned) index, loaded from PlayerPrefs,
 * and a current (previewed) index that the next/previous methods cycle through. Awake gathers each
 * category's numbered child objects, loads the saved indices and hides every part. kaydaDon must
 * run before any preview: it is the only place that looks up the AraciYapilandirIslet component,
 * and it resets previews to the owned indices and shows the owned parts. buySelected copies the
 * previews into the owned indices and writes them all back. kayitlilariCagirGereksizleriSil shows
 * the owned parts, destroys every unchosen part and moves their lights under the headlight
 * transform given by MenuYonet.
 */
using UnityEngine;

public class CustomPartsController : MonoBehaviour {
    /// <summary>
    /// Horn and suspension component of the towing vehicle; it is null until kaydaDon finds it, so
    /// the horn methods and buySelected depend on kaydaDon having run.
    /// </summary>
    private AraciYapilandirIslet arYapIs;

    /// <summary>
    /// Owned index per category. For object categories, 0 means nothing fitted and k means the
    /// child named k-1. Horn and suspension instead index their price arrays directly, starting at
    /// 0.
    /// </summary>
    private int ruzgarlik;
    private int korumalik;
    private int yaziCamUstu;
    private int yaziCamAlti;
    private int aydinlatmaTavan;
    private int aydinlatmaTampon;
    private int aynaKrom;
    private int far;
    private int icAksesuar1;
    private int icAksesuar2;
    private int icAksesuarPerde;
    private int korna;
    private int suspansiyon;

    private string yaziCam1 = string.Empty; //sinirla
    private string yaziCam2 = string.Empty; //sinirla

    /// <summary>
    /// Price tables indexed by the same value as the matching owned or current index. Object
    /// categories use the index itself, not index-1, so element 0 is the "none" slot and the array
    /// needs at least one more entry than the category has children.
    /// </summary>
    public int[] paraRuzgarlik;
    public int[] paraKorumalik;
    public int[] paraYaziCamUstu;
    public int[] paraYaziCamAlti;
    public int[] paraAydinlatmaTavan;
    public int[] paraAydinlatmaTampon;
    public int[] paraAynaKrom;
    public int[] paraFar;
    public int[] paraIcAksesuar1;
    public int[] paraIcAksesuar2;
    public int[] paraIcAksesuarPerde;
    public int[] paraKorna;
    public int[] paraSuspansiyon;

    /// <summary>
    /// Filled by getObjList from the child named after each category, ordered by child name "0",
    /// "1", …, so position i holds the child named i.
    /// </summary>
    private GameObject[] objRuzgarliklar;
    private GameObject[] objKorumaliklar;
    private GameObject[] objYaziCamUstu;
    private GameObject[] objYaziCamAlti;
    private GameObject[] objAydinlatmaTavan;
    private GameObject[] objAydinlatmaTampon;
    private GameObject[] objAynaKrom;
    private GameObject[] objFarlar;
    private GameObject[] objIcAksesuarCam1;
    private GameObject[] objIcAksesuarCam2;
    private GameObject[] objIcAksesuarPerde;
    /// <summary>
    /// Shared by both interior-glass categories. Their preview range is 0..Length, and value k puts
    /// texture k-1 on the single glass object.
    /// </summary>
    public Texture[] icAksesuarTextureleri;

    /// <summary>
    /// Preview indices start at -1 and get real values only from kaydaDon.
    /// </summary>
    private int currentRuzgarlik = -1;
    private int currentKorumalik = -1;
    private int currentYaziCamUstu = -1;
    private string currentYaziCam1 = string.Empty;
    private int currentYaziCamAlti = -1;
    private string currentYaziCam2 = string.Empty;
    private int currentAydinlatmaTavan = -1;
    private int currentAydinlatmaTampon = -1;
    private int currentAynaKrom = -1;
    private int currentFar = -1;
    private int currentIcAksesuar1 = -1;
    private int currentIcAksesuar2 = -1;
    private int currentIcAksesuarPerde = -1;
    private int currentKorna = -1;
    private int currentSuspansiyon = -1;

    /// <summary>
    /// The order matters: object lists must exist before deactivateAllParts walks them. Saved
    /// values are loaded before anything is shown.
    /// </summary>
    private void Awake() {
        assignAccessoryObjects();
        initializeAccessories();
        deactivateAllParts();
    }

    private void Update() {

    }

    //RUZGARLIK
    public int nextRuzgarlik() {
        // The preview wraps over 0..child count. activateSelectedObj turns the price into a code:
        // -1, -2, 0 or a price.
        currentRuzgarlik = increaseCurrentVal(currentRuzgarlik, objRuzgarliklar);
        return activateSelectedObj(objRuzgarliklar, currentRuzgarlik, ruzgarlik, paraRuzgarlik);
    }
    public int previousRuzgarlik() {
        currentRuzgarlik = decreaseCurrentVal(currentRuzgarlik, objRuzgarliklar);
        return activateSelectedObj(objRuzgarliklar, currentRuzgarlik, ruzgarlik, paraRuzgarlik);
    }

    //KORUMALIK
    public int nextKorumalik() {
        currentKorumalik = increaseCurrentVal(currentKorumalik, objKorumaliklar);
        return activateSelectedObj(objKorumaliklar, currentKorumalik, korumalik, paraKorumalik);
    }
    public int previousKorumalik() {
        currentKorumalik = decreaseCurrentVal(currentKorumalik, objKorumaliklar);
        return activateSelectedObj(objKorumaliklar, currentKorumalik, korumalik, paraKorumalik);
    }

    //YaziCamUstu
    public int nextYaziCamUstu() {
        currentYaziCamUstu = increaseCurrentVal(currentYaziCamUstu, objYaziCamUstu);
        return activateSelectedObj(objYaziCamUstu, currentYaziCamUstu, yaziCamUstu, paraYaziCamUstu);
    }
    public int previousYaziCamUstu() {
        currentYaziCamUstu = decreaseCurrentVal(currentYaziCamUstu, objYaziCamUstu);
        return activateSelectedObj(objYaziCamUstu, currentYaziCamUstu, yaziCamUstu, paraYaziCamUstu);
    }

    //YaziCamAlti
    public int nextYaziCamAlti() {
        currentYaziCamAlti = increaseCurrentVal(currentYaziCamAlti, objYaziCamAlti);
        return activateSelectedObj(objYaziCamAlti, currentYaziCamAlti, yaziCamAlti, paraYaziCamAlti);
    }
    public int previousYaziCamAlti() {
        currentYaziCamAlti = decreaseCurrentVal(currentYaziCamAlti, objYaziCamAlti);
        return activateSelectedObj(objYaziCamAlti, currentYaziCamAlti, yaziCamAlti, paraYaziCamAlti);
    }

    //AydinlatmaTavan
    public int nextAydinlatmaTavan() {
        currentAydinlatmaTavan = increaseCurrentVal(currentAydinlatmaTavan, objAydinlatmaTavan);
        return activateSelectedObj(objAydinlatmaTavan, currentAydinlatmaTavan, aydinlatmaTavan, paraAydinlatmaTavan);
    }
    public int previousAydinlatmaTavan() {
        currentAydinlatmaTavan = decreaseCurrentVal(currentAydinlatmaTavan, objAydinlatmaTavan);
        return activateSelectedObj(objAydinlatmaTavan, currentAydinlatmaTavan, aydinlatmaTavan, paraAydinlatmaTavan);
    }

    //AydinlatmaTampon
    public int nextAydinlatmaTampon() {
        currentAydinlatmaTampon = increaseCurrentVal(currentAydinlatmaTampon, objAydinlatmaTampon);
        return activateSelectedObj(objAydinlatmaTampon, currentAydinlatmaTampon, aydinlatmaTampon, paraAydinlatmaTampon);
    }
    public int previousAydinlatmaTampon() {
        currentAydinlatmaTampon = decreaseCurrentVal(currentAydinlatmaTampon, objAydinlatmaTampon);
        return activateSelectedObj(objAydinlatmaTampon, currentAydinlatmaTampon, aydinlatmaTampon, paraAydinlatmaTampon);
    }

    //AynaKrom
    public int nextAynaKrom() {
        currentAynaKrom = increaseCurrentVal(currentAynaKrom, objAynaKrom);
        return activateSelectedObj(objAynaKrom, currentAynaKrom, aynaKrom, paraAynaKrom);
    }
    public int previousAynaKrom() {
        currentAynaKrom = decreaseCurrentVal(currentAynaKrom, objAynaKrom);
        return activateSelectedObj(objAynaKrom, currentAynaKrom, aynaKrom, paraAynaKrom);
    }

    //FAR
    public int nextFar() {
        // Headlights wrap over 1..Length and never reach 0, so one headlight is always shown. With
        // 6 headlights, next from 6 gives 1.
        currentFar++;
        if (currentFar > objFarlar.Length) {
            currentFar = 1;
        }
        return activateSelectedObj(objFarlar, currentFar, far, paraFar);
    }
    public int previousFar() {
        currentFar--;
        if (currentFar < 1) {
            currentFar = objFarlar.Length;
        }
        return activateSelectedObj(objFarlar, currentFar, far, paraFar);
    }

    //Ic aksesuar 1
    public int nextIcAksesuar1() {
        // The range depends on the texture count, not the object count, because this category has
        // one object that gets retextured. With 3 textures, next from 3 wraps to 0, which means
        // none.
        currentIcAksesuar1++;
        if (currentIcAksesuar1 > icAksesuarTextureleri.Length) {
            currentIcAksesuar1 = 0;
        }
        return activateSelectedObj(objIcAksesuarCam1, currentIcAksesuar1, icAksesuar1, paraIcAksesuar1);
    }
    public int previousIcAksesuar1() {
        currentIcAksesuar1--;
        if (currentIcAksesuar1 < 0) {
            currentIcAksesuar1 = icAksesuarTextureleri.Length;
        }
        return activateSelectedObj(objIcAksesuarCam1, currentIcAksesuar1, icAksesuar1, paraIcAksesuar1);
    }

    //Ic aksesuar 2
    public int nextIcAksesuar2() {
        currentIcAksesuar2++;
        if (currentIcAksesuar2 > icAksesuarTextureleri.Length) {
            currentIcAksesuar2 = 0;
        }
        return activateSelectedObj(objIcAksesuarCam2, currentIcAksesuar2, icAksesuar2, paraIcAksesuar2);
    }
    public int previousIcAksesuar2() {
        currentIcAksesuar2--;
        if (currentIcAksesuar2 < 0) {
            currentIcAksesuar2 = icAksesuarTextureleri.Length;
        }
        return activateSelectedObj(objIcAksesuarCam2, currentIcAksesuar2, icAksesuar2, paraIcAksesuar2);
    }

    //Ic aksesuar Perde
    public int nextIcAksesuarPerde() {
        // Curtains use the shared 0..child count wrap, like the other object categories.
        currentIcAksesuarPerde = increaseCurrentVal(currentIcAksesuarPerde, objIcAksesuarPerde);
        return activateSelectedObj(objIcAksesuarPerde, currentIcAksesuarPerde, icAksesuarPerde, paraIcAksesuarPerde);
    }
    public int previousIcAksesuarPerde() {
        currentIcAksesuarPerde = decreaseCurrentVal(currentIcAksesuarPerde, objIcAksesuarPerde);
        return activateSelectedObj(objIcAksesuarPerde, currentIcAksesuarPerde, icAksesuarPerde, paraIcAksesuarPerde);
    }

    //KORNA
    public int nextKorna() {
        // Horn indices run 0..paraKorna.Length-1 with no "none" slot. With 3 prices, next from 2
        // gives 0. Each step plays the chosen sound through arYapIs, so this throws if kaydaDon
        // has not run yet.
        currentKorna++;
        if (currentKorna > paraKorna.Length - 1) {
            currentKorna = 0;
        }
        arYapIs.KornaSesiSet(currentKorna);
        // The horn already owned costs nothing. Any other horn returns its own price.
        if (currentKorna == korna) {
            return 0;
        } else {
            return paraKorna[currentKorna];
        }
    }
    public int previousKorna() {
        currentKorna--;
        if (currentKorna < 0) {
            currentKorna = paraKorna.Length - 1;
        }
        arYapIs.KornaSesiSet(currentKorna);
        if (currentKorna == korna) {
            return 0;
        } else {
            return paraKorna[currentKorna];
        }
    }

    //SURPANSIYON
    public int nextSuspansiyon() {
        // Suspension cycles over its price table and applies the preview at once through
        // suspansiyonAyarlariniYap. The index that is already owned returns 0.
        currentSuspansiyon++;
        if (currentSuspansiyon > paraSuspansiyon.Length - 1) {
            currentSuspansiyon = 0;
        }
        suspansiyonAyarlariniYap();
        if (currentSuspansiyon == suspansiyon) {
            return 0;
        } else {
            return paraSuspansiyon[currentSuspansiyon];
        }
    }
    public int previousSuspansiyon() {
        currentSuspansiyon--;
        if (currentSuspansiyon < 0) {
            currentSuspansiyon = paraSuspansiyon.Length - 1;
        }
        suspansiyonAyarlariniYap();
        if (currentSuspansiyon == suspansiyon) {
            return 0;
        } else {
            return paraSuspansiyon[currentSuspansiyon];
        }
    }

    /// <summary>
    /// Both values grow linearly with the index. For index 2, crVal = 0.95 + 0.02 = 0.97 and crdVal
    /// = 0.16 + 0.08 = 0.24. Only indices 0 to 3 get a label; any other index passes an empty
    /// label.
    /// </summary>
    private void suspansiyonAyarlariniYap() {
        float crVal = 0.95f + 0.01f * currentSuspansiyon;
        float crdVal = 0.16f + 0.04f * currentSuspansiyon;
        string surpName = string.Empty;
        // A stored value of 1 under this key selects the English labels. Any other value,
        // including the 0 that PlayerPrefs returns when the key is missing, selects Turkish.
        int lang = PlayerPrefs.GetInt("Kyt9");
        if (lang == 1) {
            if (currentSuspansiyon == 0) {
                surpName = "Suspension setup: Stiff";
            }
            if (currentSuspansiyon == 1) {
                surpName = "Suspension setup: Normal";
            }
            if (currentSuspansiyon == 2) {
                surpName = "Suspension setup: Soft";
            }
            if (currentSuspansiyon == 3) {
                surpName = "Suspension setup: Very Soft";
            }
        } else {
            if (currentSuspansiyon == 0) {
                surpName = "Sert süspansiyon";
            }
            if (currentSuspansiyon == 1) {
                surpName = "Orta sert süspansiyon";
            }
            if (currentSuspansiyon == 2) {
                surpName = "Yumuşak süspansiyon";
            }
            if (currentSuspansiyon == 3) {
                surpName = "Çok yumuşak süspansiyon";
            }
        }
        // Needs an AracOrganize object carrying MenuYonet in the scene at call time, since Find
        // and GetComponent are called on every step.
        GameObject.Find("AracOrganize").GetComponent<MenuYonet>().suspansiyonAyariDegistir(crVal, crdVal, surpName);
    }

    /// <summary>
    /// Cancels an unfinished preview by setting every current index back to the owned one and
    /// showing only the owned parts. The first call also finds the vehicle component, whose name is
    /// "Cekici" plus the arac field of qq on AracOrganize.
    /// </summary>
    public void kaydaDon() {
        if (arYapIs == null) {
            arYapIs = GameObject.Find("Cekici" + GameObject.Find("AracOrganize").GetComponent<qq>().arac).GetComponent<AraciYapilandirIslet>();
        }
        // The current values must be reset before the sign texts are set, because
        // setCurrentYaziCam1/2 choose their target sign from currentYaziCamUstu/Alti.
        currentRuzgarlik = ruzgarlik;
        currentKorumalik = korumalik;
        currentYaziCamUstu = yaziCamUstu;
        currentYaziCamAlti = yaziCamAlti;
        currentYaziCam1 = yaziCam1;
        currentYaziCam2 = yaziCam2;

        currentAydinlatmaTavan = aydinlatmaTavan;
        currentAydinlatmaTampon = aydinlatmaTampon;
        currentAynaKrom = aynaKrom;
        currentFar = far;

        currentIcAksesuar1 = icAksesuar1;
        currentIcAksesuar2 = icAksesuar2;
        currentIcAksesuarPerde = icAksesuarPerde;

        currentKorna = korna;
        currentSuspansiyon = suspansiyon;

        tekObjeAktiveEt(objRuzgarliklar, ruzgarlik);
        tekObjeAktiveEt(objKorumaliklar, korumalik);

        tekObjeAktiveEt(objYaziCamUstu, yaziCamUstu);
        tekObjeAktiveEt(objYaziCamAlti, yaziCamAlti);
        // The text is re-applied after the owned signs are switched on, so the sign that is active
        // gets the saved text cut to 20 characters.
        setCurrentYaziCam1(currentYaziCam1);
        setCurrentYaziCam2(currentYaziCam2);

        tekObjeAktiveEt(objAydinlatmaTavan, aydinlatmaTavan);
        tekObjeAktiveEt(objAydinlatmaTampon, aydinlatmaTampon);

        tekObjeAktiveEt(objAynaKrom, aynaKrom);

        tekObjeAktiveEt(objFarlar, far);

        tekObjeAktiveEt(objIcAksesuarCam1, icAksesuar1);
        tekObjeAktiveEt(objIcAksesuarCam2, icAksesuar2);
        tekObjeAktiveEt(objIcAksesuarPerde, icAksesuarPerde);

        // This uses KornaSesiSec, not the KornaSesiSet call that previews use.
        arYapIs.KornaSesiSec(korna);
    }

    /// <summary>
    /// Swaps the headlight parent's two spot lights for those of the owned headlight, child far-1.
    /// far is at least 1 after loading, so the index is valid. The parent's active state is saved,
    /// forced on during the swap and restored afterwards, so its visibility does not change.
    /// </summary>
    private void farlariTasi() {
        Transform currentFarParent = GameObject.Find("AracOrganize").GetComponent<MenuYonet>().getFarTransform();
        bool parentActiveness = currentFarParent.gameObject.activeSelf;
        currentFarParent.gameObject.SetActive(true);
        Destroy(currentFarParent.Find("Spot Light").gameObject);
        Destroy(currentFarParent.Find("Spot Light (1)").gameObject);
        objFarlar[far - 1].transform.Find("Spot Light").SetParent(currentFarParent);
        objFarlar[far - 1].transform.Find("Spot Light (1)").SetParent(currentFarParent);
        // Roof and bumper lights are moved under the same headlight parent after the spot lights.
        aydinlatmaTavanTasi(currentFarParent);
        aydinlatmaTamponTasi(currentFarParent);
        currentFarParent.gameObject.SetActive(parentActiveness);
    }
    /// <summary>
    /// Removes any roof light already under the headlight parent, then moves in the one from the
    /// owned roof part, if one is owned. With nothing owned, the parent ends up with no roof light.
    /// </summary>
    private void aydinlatmaTavanTasi(Transform farParent) {
        Transform currentAydinlatmaTavanLight = farParent.Find("LightTavanFar");
        if (currentAydinlatmaTavanLight != null) {//isikli bir aydinlatmaTavan ici silinecek
            Destroy(currentAydinlatmaTavanLight.gameObject);
        }
        if (aydinlatmaTavan > 0) {//eklenen aydinlatmaTavan do herzaman ikinci parent dir far a ekle
            objAydinlatmaTavan[aydinlatmaTavan - 1].transform.Find("LightTavanFar").SetParent(farParent);
        }
    }
    /// <summary>
    /// Same pattern as the roof light, using the bumper light named LightFarTampon.
    /// </summary>
    private void aydinlatmaTamponTasi(Transform farParent) {
        Transform currentAydinlatmaTamponLight = farParent.Find("LightFarTampon");
        if (currentAydinlatmaTamponLight != null) {//isikli bir aydinlatmaTavan ici silinecek
            Destroy(currentAydinlatmaTamponLight.gameObject);
        }
        if (aydinlatmaTampon > 0) {//eklenen aydinlatmaTavan do herzaman ikinci parent dir far a ekle
            objAydinlatmaTampon[aydinlatmaTampon - 1].transform.Find("LightFarTampon").SetParent(farParent);
        }
    }

    //nextprev foksiyonlari icin
    private int increaseCurrentVal(int curVal, GameObject[] objList) {
        curVal++;
        if (curVal > objList.Length) {
            curVal = 0;
        }
        return curVal;
    }
    /// <summary>
    /// Mirror of increaseCurrentVal: with 3 children, 0 goes back to 3.
    /// </summary>
    private int decreaseCurrentVal(int curVal, GameObject[] objList) {
        curVal--;
        if (curVal < 0) {
            curVal = objList.Length;
        }
        return curVal;
    }
    /// <summary>
    /// Shows the selection and returns a price code. -1 means the preview removes an owned part. -2
    /// means nothing is owned and nothing is picked. 0 means the owned part is picked again. Any
    /// other value is the price of a different part. For example, owned 2 and preview 3 gives
    /// fiyatListesi[3].
    /// </summary>
    private int activateSelectedObj(GameObject[] objList, int selectedValue, int referenceValue, int[] fiyatListesi) {
        tekObjeAktiveEt(objList, selectedValue);
        if (selectedValue != referenceValue) {
            if (selectedValue == 0) {
                return -1;
            } else {
                return fiyatListesi[selectedValue];
            }
        } else {
            if (selectedValue == 0) {
                return -2;
            } else {
                return 0;
            }
        }
    }
    /// <summary>
    /// Hides the whole list first, so at most one entry ends up visible. A nonzero value reads
    /// objList[0], so the list must not be empty.
    /// </summary>
    public void tekObjeAktiveEt(GameObject[] objList, int selectedValue) {
        deactivateObjectList(objList);
        if (selectedValue != 0) {
            // The two interior-glass lists are recognised by their parent's name. They keep a
            // single object and change its texture instead of switching objects.
            if (objList[0].transform.parent.name.CompareTo("IcAksesuarCam1") == 0 || objList[0].transform.parent.name.CompareTo("IcAksesuarCam2") == 0) {
                objList[0].SetActive(true);
                objList[0].GetComponent<Renderer>().material.mainTexture = icAksesuarTextureleri[selectedValue - 1];
            } else {
                objList[selectedValue - 1].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Leaves every category hidden. Horn and suspension have no objects, so they are not touched
    /// here.
    /// </summary>
    private void deactivateAllParts() {
        deactivateObjectList(objRuzgarliklar);
        deactivateObjectList(objKorumaliklar);

        deactivateObjectList(objYaziCamUstu);
        deactivateObjectList(objYaziCamAlti);

        deactivateObjectList(objAydinlatmaTavan);
        deactivateObjectList(objAydinlatmaTampon);

        deactivateObjectList(objAynaKrom);

        deactivateObjectList(objFarlar);

        deactivateObjectList(objIcAksesuarCam1);
        deactivateObjectList(objIcAksesuarCam2);
        deactivateObjectList(objIcAksesuarPerde);
    }
    private void deactivateObjectList(GameObject[] goList) {
        for (int i = 0; i < goList.Length; i++) {
            goList[i].SetActive(false);
        }
    }

    /// <summary>
    /// The order is needed: kaydaDon shows the owned parts and sets arYapIs, removeUnusedObjects
    /// destroys the rest, and farlariTasi then moves lights out of the kept headlight, roof and
    /// bumper objects.
    /// </summary>
    public void kayitlilariCagirGereksizleriSil() {
        kaydaDon();
        removeUnusedObjects();
        farlariTasi();
    }
    /// <summary>
    /// Each category keeps only the child named owned-1. When nothing is owned, the name is "-1",
    /// which no child has, so every child is destroyed.
    /// </summary>
    public void removeUnusedObjects() {
        removeByName(objRuzgarliklar, (ruzgarlik - 1).ToString());
        removeByName(objKorumaliklar, (korumalik - 1).ToString());

        removeByName(objYaziCamUstu, (yaziCamUstu - 1).ToString());
        removeByName(objYaziCamAlti, (yaziCamAlti - 1).ToString());

        removeByName(objAydinlatmaTavan, (aydinlatmaTavan - 1).ToString());
        removeByName(objAydinlatmaTampon, (aydinlatmaTampon - 1).ToString());

        removeByName(objAynaKrom, (aynaKrom - 1).ToString());

        removeByName(objFarlar, (far - 1).ToString());

        // Each interior-glass list holds one shared object. It is removed only when no texture is
        // owned, by passing the name "-1" that matches nothing.
        if (icAksesuar1 == 0) {
            removeByName(objIcAksesuarCam1, "-1");
        }
        if (icAksesuar2 == 0) {
            removeByName(objIcAksesuarCam2, "-1");
        }
        removeByName(objIcAksesuarPerde, (icAksesuarPerde - 1).ToString());
    }
    /// <summary>
    /// Destroys every entry whose name is not the given one. The array still holds the references
    /// afterwards.
    /// </summary>
    private void removeByName(GameObject[] objList, string name) {
        for (int i = 0; i < objList.Length; i++) {
            if (objList[i].name.CompareTo(name) != 0) {
                Destroy(objList[i]);
            }
        }
    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for missing keys, so a new player starts with nothing fitted.
    /// </summary>
    private void initializeAccessories() {
        ruzgarlik = intOku("ruzgarlik");
        korumalik = intOku("korumalik");
        yaziCamUstu = intOku("yaziCamUstu");
        yaziCam1 = stringOku("yaziCam1");
        // An empty saved sign text is replaced by a fixed default text, which is saved at once so
        // later loads find it.
        if (yaziCam1.CompareTo(string.Empty) == 0) {
            yaziCam1 = "lanroFen";
            kaydet("yaziCam1", yaziCam1);
        }
        yaziCamAlti = intOku("yaziCamAlti");
        yaziCam2 = stringOku("yaziCam2");
        if (yaziCam2.CompareTo(string.Empty) == 0) {
            yaziCam2 = "lanroFen";
            kaydet("yaziCam2", yaziCam2);
        }
        aydinlatmaTavan = intOku("aydinlatmaTavan");
        aydinlatmaTampon = intOku("aydinlatmaTampon");
        aynaKrom = intOku("aynaKrom");
        // Clamped so a missing or zero headlight value becomes 1, the lowest index the headlight
        // cycle uses.
        far = Mathf.Max(1, intOku("far"));
        icAksesuar1 = intOku("icAksesuar1");
        icAksesuar2 = intOku("icAksesuar2");
        icAksesuarPerde = intOku("icAksesuarPerde");
        korna = intOku("korna");
        suspansiyon = intOku("suspansiyon");
    }
    private void assignAccessoryObjects() {
        objRuzgarliklar = getObjList("Ruzgarliklar");
        objKorumaliklar = getObjList("Korumaliklar");
        objYaziCamUstu = getObjList("YaziCamUstu");
        objYaziCamAlti = getObjList("YaziCamAlti");
        objAydinlatmaTavan = getObjList("AydinlatmaTavan");
        objAydinlatmaTampon = getObjList("AydinlatmaTampon");
        objAynaKrom = getObjList("AynaKrom");
        objFarlar = getObjList("Farlar");
        objIcAksesuarCam1 = getObjList("IcAksesuarCam1");
        objIcAksesuarCam2 = getObjList("IcAksesuarCam2");
        objIcAksesuarPerde = getObjList("IcAksesuarPerde");
    }
    /// <summary>
    /// Children must be named "0".."childCount-1". A missing name makes Find return null, and the
    /// .gameObject access then throws. The category container must also exist under this object.
    /// </summary>
    private GameObject[] getObjList(string name) {
        Transform pList = transform.Find(name);
        GameObject[] goArr = new GameObject[pList.childCount];
        for (int i = 0; i < pList.childCount; i++) {
            goArr[i] = pList.Find(i.ToString()).gameObject;
        }
        return goArr;
    }
    /// <summary>
    /// Every value is written under its name with the "Aksesuar" prefix. kaydet calls
    /// PlayerPrefs.Save after each write.
    /// </summary>
    public void saveAllAccessories() {
        kaydet("ruzgarlik", ruzgarlik); //0-3
        kaydet("korumalik", korumalik); //0-3

        kaydet("yaziCamUstu", yaziCamUstu); //0-3
        kaydet("yaziCam1", yaziCam1); //sinirla
        kaydet("yaziCamAlti", yaziCamAlti); //0-1
        kaydet("yaziCam2", yaziCam2); //sinirla

        kaydet("aydinlatmaTavan", aydinlatmaTavan); //0-1
        kaydet("aydinlatmaTampon", aydinlatmaTampon); //0-1

        kaydet("aynaKrom", aynaKrom); //0-1

        kaydet("far", far); //0-6

        kaydet("icAksesuar1", icAksesuar1); //0-3
        kaydet("icAksesuar2", icAksesuar2); //0-4
        kaydet("icAksesuarPerde", icAksesuarPerde); //0-1

        kaydet("korna", korna); //0-2
        kaydet("suspansiyon", suspansiyon); //0-3
    }
    /// <summary>
    /// Commits all previews as owned. It uses arYapIs to apply the suspension, so kaydaDon must
    /// have been called before it.
    /// </summary>
    public void buySelected() {
        ruzgarlik = currentRuzgarlik;
        korumalik = currentKorumalik;

        yaziCam1 = currentYaziCam1;
        yaziCam2 = currentYaziCam2;
        yaziCamUstu = currentYaziCamUstu;
        yaziCamAlti = currentYaziCamAlti;

        aydinlatmaTavan = currentAydinlatmaTavan;
        aydinlatmaTampon = currentAydinlatmaTampon;

        aynaKrom = currentAynaKrom;

        far = currentFar;

        icAksesuar1 = currentIcAksesuar1;
        icAksesuar2 = currentIcAksesuar2;
        icAksesuarPerde = currentIcAksesuarPerde;

        korna = currentKorna;

        suspansiyon = currentSuspansiyon;
        arYapIs.suspansiyonUygula(suspansiyon);

        saveAllAccessories();
    }
    /// <summary>
    /// Resets owned indices to their starting values, with far at 1 to match the load clamp. Sign
    /// texts and preview values are left unchanged.
    /// </summary>
    public void kayitlariSifirla() { //FOR DEBUGS
        ruzgarlik = 0; //0-3
        korumalik = 0; //0-3

        yaziCamUstu = 0; //0-3
        yaziCamAlti = 0; //0-1

        aydinlatmaTavan = 0; //0-1
        aydinlatmaTampon = 0; //0-1

        aynaKrom = 0; //0-1

        far = 1; //0-6

        icAksesuar1 = 0; //0-3
        icAksesuar2 = 0; //0-4
        icAksesuarPerde = 0; //0-1

        korna = 0; //0-2
        suspansiyon = 0; //0-3

        saveAllAccessories();
    }

    //---------->
    public Transform ruzgarlikTransform() {
        // Returns the category container found by getObjList, taken as the parent of the first
        // child, so the list must have at least one child.
        return objRuzgarliklar[0].transform.parent;
    }
    public Transform korumalikTransform() {
        return objKorumaliklar[0].transform.parent;
    }

    public Transform yaziCamUstuTransform() {
        return objYaziCamUstu[0].transform.parent;
    }
    public Transform yaziCamAltiTransform() {
        return objYaziCamAlti[0].transform.parent;
    }

    public Transform aydinlatmaTavanTransform() {
        return objAydinlatmaTavan[0].transform.parent;
    }
    public Transform aydinlatmaTamponTransform() {
        return objAydinlatmaTampon[0].transform.parent;
    }

    public Transform aynaKromTransform() {
        return objAynaKrom[0].transform.parent;
    }

    public Transform farTransform() {
        return objFarlar[0].transform.parent;
    }

    public Transform icAksesuarCam1Transform() {
        return objIcAksesuarCam1[0].transform.parent;
    }
    public Transform icAksesuarCam2Transform() {
        return objIcAksesuarCam2[0].transform.parent;
    }
    public Transform icAksesuarCamPerdeTransform() {
        return objIcAksesuarPerde[0].transform.parent;
    }

    //----->
    public int getCurrentYaziCamUstu() {
        return currentYaziCamUstu;
    }
    public int getCurrentYaziCamAlti() {
        return currentYaziCamAlti;
    }

    public string getCurrentYaziCam1() {
        return currentYaziCam1;
    }
    public string getCurrentYaziCam2() {
        return currentYaziCam2;
    }

    /// <summary>
    /// Cuts the text to at most 20 characters, so a 25-character input keeps its first 20. The text
    /// is written to the TextMesh of the previewed upper sign, if one is picked.
    /// </summary>
    public void setCurrentYaziCam1(string str) {
        str = str.Substring(0, Mathf.Min(20, str.Length));
        currentYaziCam1 = str;
        if (currentYaziCamUstu > 0) {
            objYaziCamUstu[currentYaziCamUstu - 1].GetComponentInChildren<TextMesh>().text = str;
        }
    }
    /// <summary>
    /// Same rule as setCurrentYaziCam1, applied to the previewed lower sign.
    /// </summary>
    public void setCurrentYaziCam2(string str) {
        str = str.Substring(0, Mathf.Min(20, str.Length));
        currentYaziCam2 = str;
        if (currentYaziCamAlti > 0) {
            objYaziCamAlti[currentYaziCamAlti - 1].GetComponentInChildren<TextMesh>().text = str;
        }
    }

    //kayit
    private void kaydet(string name, int z) {
        // Every accessory key gets the "Aksesuar" prefix, and the read helpers below use the same
        // prefix.
        PlayerPrefs.SetInt("Aksesuar" + name, z);
        PlayerPrefs.Save();
    }
    private void kaydet(string name, string z) {
        PlayerPrefs.SetString("Aksesuar" + name, z);
        PlayerPrefs.Save();
    }
    private string stringOku(string name) {
        return PlayerPrefs.GetString("Aksesuar" + name);
    }
    private int intOku(string name) {
        return PlayerPrefs.GetInt("Aksesuar" + name);
    }

}
