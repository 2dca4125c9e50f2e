/*
 * Sets up and drives a trailer body. Start reads DorseNitelikleri from the children and configures
 * the Rigidbody, which starts kinematic. It builds six wheel pivots with visual meshes on three
 * axles, gives only the first two pivots WheelColliders, and prepares friction curves. FixedUpdate
 * runs only while dorseDr > 0. It counts dorseDr down to release the body, applies suspension and
 * friction once after a short delay, animates the wheels with raycasts, switches the stop light,
 * writes pose data into qq, and turns qq.gaz into motor or brake torque.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class DorseYapilandirIslet : MonoBehaviour {
   /// <summary>
   /// AraclariYap sets this before Start; TekerYuklemeleriniYap instantiates one copy per wheel.
   /// </summary>
   [HideInInspector] public Transform arcTekeri;
   /// <summary>
   /// WelPiv are the wheel anchor points and MesTrs are the visual wheel holders, moved below their
   /// pivots by the suspension. Mesh holds the wheel instances, and WelCol has colliders for the
   /// first wcolSayisi pivots only.
   /// </summary>
   Transform[] MesTrs, Mesh, WelPiv; WheelCollider[] WelCol;
   /// <summary>
   /// With wcolSayisi = 2, only wheels 0 and 1 get colliders, and both sit on the axle at dNit.aks.
   /// </summary>
   int TekerSayisi, wcolSayisi = 2;
   float[] tekHz;
   [Header("Teker ve Suspansiyon")]
   [Range(0, 1)]
   public float radius = 0.6f;
   [Range(0, 1)]
   public float YayBoyu = 0.3f, targetPos = 0.1f;
   public float YayKuvveti = 1f, DmpKuvveti = 1f;

   [Header("Sürtünmeler")]
   public SurtunmeCurve DuzyonKavrama, YanalKavrama;

   [Header("Değişiklikleri uygula")]
   [Space(6)]
   public bool Guncelle = true;
   /// <summary>
   /// sayac counts FixedUpdate calls for GuncelA.
   /// </summary>
   int sayac; float genislik;

   GameObject stopObj;

   bool fren, hareket;
   Rigidbody rbd;
   Vector3 tUp;
   float rbHizi, mutHz, aciZ, devrildi;
   /// <summary>
   /// Only values above 0 enable FixedUpdate and collision damage. Values above 1 drop by one per
   /// step: a start value of 4 goes 4→3→2→1, the body becomes non-kinematic at the step that reads
   /// 2, and the value then stays at 1.
   /// </summary>
   [HideInInspector]
   public int dorseDr;

   /// <summary>
   /// Set to 100 when the wheel ray hits and to 0 when it misses; the spin update branches on it.
   /// </summary>
   float d1;

// bilgiler
   qq qq; DorseNitelikleri dNit;

   void Start() {
      qq = GameObject.Find("AracOrganize").GetComponent<qq>();
      dNit = GetComponentInChildren<DorseNitelikleri>();

      stopObj = dNit.lightStop;

      // The call order matters: AracRigitBody sets rbd for AracNitelikleriSet, which sets
      // TekerSayisi and radius for TekerYuklemeleriniYap, whose arrays TekerleriKonumla then
      // fills.
      AracRigitBody();
      AracNitelikleriSet();
      TekerYuklemeleriniYap();

      TekerleriKonumla();
      SurtunmeOnyuklemesi();
   }

   void AracRigitBody() {
      rbd = GetComponent<Rigidbody>();
      rbd.drag = 0.2f;
      rbd.angularDrag = 0.5f;
// The body stays kinematic until baslarken releases it.
rbd.isKinematic = true;
rbd.interpolation = RigidbodyInterpolation.Interpolate;
   }

   void AracNitelikleriSet() {
      TekerSayisi = 6;
      genislik = dNit.genislik;

      float kutle = 7000f;
      rbd.mass = kutle;

      // The mass of 7000 gives a spring of 490000 and a damper of 98000; these replace any
      // inspector values.
      YayKuvveti = kutle*70f;
      DmpKuvveti = kutle*14f;

      radius = dNit.tekerRadius;
      YayBoyu = dNit.yayBoyu;
      targetPos = dNit.yayDuzeyi;
   }

   void comNormalSet() {
      // This is applied only from GuncelA, not in Start.
      rbd.centerOfMass = Vector3.up*-0.5f;
   }

   void TekerYuklemeleriniYap() {
      tekHz = new float[TekerSayisi];

      Mesh = new Transform[TekerSayisi];
      MesTrs = new Transform[TekerSayisi];
      WelPiv = new Transform[TekerSayisi];
      WelCol = new WheelCollider[wcolSayisi];

      for (int n = 0; n < TekerSayisi; n++) {
         WelPiv[n] = new GameObject("Wheel"+n).transform;
         WelPiv[n].SetParent(transform);
         WelPiv[n].localEulerAngles = Vector3.zero;


         if (n < wcolSayisi) {
            WelCol[n] = WelPiv[n].gameObject.AddComponent<WheelCollider>();
            WelCol[n].wheelDampingRate = 1f;
         }

         MesTrs[n] = new GameObject("MesTrs"+n).transform;
         MesTrs[n].SetParent(transform);
         MesTrs[n].localEulerAngles = Vector3.zero;

         Mesh[n] = Instantiate(arcTekeri, Vector3.zero, Quaternion.identity);
         // Odd-index wheels are the +x side in AksSet; their children are spun 180° around the
         // wheel's up axis to mirror them.
         if (n % 2 > 0) {
            for (int m = 0; m < Mesh[n].childCount; m++) {
               Mesh[n].GetChild(m).transform.RotateAround(Mesh[n].position, Mesh[n].up, 180);
            }
         }
         Mesh[n].SetParent(MesTrs[n]);
         Mesh[n].localPosition = Vector3.zero;
         Mesh[n].localEulerAngles = Vector3.zero;
         // The mesh is scaled by the wheel diameter, so a radius of 0.55 gives a scale of 1.1.
         Mesh[n].localScale = Vector3.one * radius * 2;

      }

   }

   void TekerleriKonumla() {
      // Wheel pairs (0,1), (2,3) and (4,5) sit at aks, aks + tekerAralik and aks − tekerAralik.
      // With the defaults -8 and 1.5, that is z = -8, -6.5 and -9.5.
      AksSet(0, dNit.aks);
      AksSet(2, dNit.aks+dNit.tekerAralik);
      AksSet(4, dNit.aks-dNit.tekerAralik);

   }

   void AksSet(int t, float aksZ) {
      // The left wheel goes at -genislik and the right at +genislik. Each visual wheel starts
      // YayBoyu below its pivot until the raycasts move it.
      Vector3 v3 = new Vector3(-genislik, 0, aksZ); WelPiv[t].localPosition = v3; MesTrs[t].localPosition = v3 - Vector3.up*YayBoyu;
      v3 = new Vector3(genislik, 0, aksZ); WelPiv[t+1].localPosition = v3; MesTrs[t+1].localPosition = v3 - Vector3.up*YayBoyu;
   }

   void SurtunmeOnyuklemesi() {
      DuzyonKavrama = new SurtunmeCurve(); YanalKavrama = new SurtunmeCurve();

      DuzyonKavrama.Tutunma = .4f;
      DuzyonKavrama.TutunmaVal = 1;
      DuzyonKavrama.Kayma = 0.8f;
      DuzyonKavrama.KaymaVal = 0.5f;
      DuzyonKavrama.Israr = 1;

      YanalKavrama.Tutunma = .1f;
      YanalKavrama.TutunmaVal = 1;
      YanalKavrama.Kayma = 0.5f;
      YanalKavrama.KaymaVal = 0.75f;
      YanalKavrama.Israr = 2.9f;

   }

   void GuncelA() {
      sayac++;
      // sayac passes 10 on the 11th call. Clearing Guncelle stops further calls, and setting it
      // true again reapplies the settings after another 11 steps.
      if (sayac > 10) {
         sayac = 0;
         Guncelle = false;
         comNormalSet();
         suspansiyonSet();
         TekerSürtünmeleriSet();
      }
   }

   void suspansiyonSet() {
      JointSpring sn;
      sn = new JointSpring();
      sn.spring = YayKuvveti;
      sn.damper = DmpKuvveti;
      sn.targetPosition = targetPos;
      for (int n = 0; n < wcolSayisi; n++) {
         WelCol[n].suspensionSpring = sn;
      }
   }

   void TekerSürtünmeleriSet() {
      // These floors keep the collider radius and travel at a minimum of 0.1 and 0.02.
      if (radius < 0.1)radius = .1f;
      if (YayBoyu < 0.02)YayBoyu = .02f;
      for (int n = 0; n < wcolSayisi; n++) {
         WelCol[n].mass = 1;
         WelCol[n].radius = radius;
         WelCol[n].suspensionDistance = YayBoyu;
         WelCol[n].forwardFriction = GetCurve(DuzyonKavrama);
         WelCol[n].sidewaysFriction = GetCurve(YanalKavrama);
      }
   }

   WheelFrictionCurve GetCurve(SurtunmeCurve sc) {
      WheelFrictionCurve curve = new WheelFrictionCurve();
      curve.extremumSlip = sc.Tutunma;
      curve.extremumValue = sc.TutunmaVal;
      curve.asymptoteSlip = sc.Kayma;
      curve.asymptoteValue = sc.KaymaVal;
      curve.stiffness = sc.Israr;
      return curve;
   }
   void OnCollisionEnter(Collision col) {
      if (dorseDr > 0 && col.transform.tag == "Cars") {
         // Damage is 4 × relative speed, truncated; a 5 m/s impact adds 20.
         qq.hasar += (int) (4 * col.relativeVelocity.magnitude);
      }
   }

   void FixedUpdate() {
      if (dorseDr > 0) {
         tUp = transform.up;
         rbHizi = Vector3.Dot(rbd.velocity, transform.forward);
         // The factor 3.6 turns m/s into km/h, and each step moves mutHz 10% toward the new speed.
         mutHz = Mathf.LerpUnclamped(mutHz, Mathf.Abs(rbHizi)*3.6f, .1f);
         TekerDikeyiDondurCekis();

         if (Guncelle) {
            GuncelA();
         }
         baslarken();

         frenLambasiYonet();

         qq.dorsePos = transform.position;
         qq.yukAcisi = transform.eulerAngles.y;

         //hareketler
         if (qq.gaz != 0 && mutHz < 0.4) {
            hareketSerbest();
         }
         else if (mutHz < .2 && hareket) {
            hareketYok();
         }
      }
   }
   //... Hareketleri ayarla
   void hareketYok() {
      hareket = false;
      for (int k = 0; k < wcolSayisi; k++) {
         WelCol[k].brakeTorque = 1;
         WelCol[k].motorTorque = 0;
      }
   }

   void hareketSerbest() {
      hareket = true;
      for (int k = 0; k < wcolSayisi; k++) {
         WelCol[k].brakeTorque = 0;
         WelCol[k].motorTorque = qq.gaz;
      }
   }


   //...Fren lambasını yönetecek
   void frenLambasiYonet() {
      // SetActive is called only when the state changes; negative gaz lights the stop lamp.
      if (!fren) {
         if (qq.gaz < 0) {
            fren = true;
            stopObj.SetActive(fren);
         }
      }
      else {
         if (qq.gaz >= 0) {
            fren = false;
            stopObj.SetActive(fren);
         }
      }
   }

   void baslarken() {
      if (dorseDr > 1) {
         // The post-decrement compares the old value, so the release happens on the step that
         // reads 2.
         if (dorseDr-- == 2) {
            rbd.isKinematic = false;
         }
      }
   }

   void TekerDikeyiDondurCekis() {
      if (dorseDr < 1 && mutHz < 0.2f)
         return;

      float dst = 0;
      RaycastHit hit = new RaycastHit();

      for (int n = 0; n < TekerSayisi; n++) {
         // Each pivot casts a ray down its own up axis for 2×YayBoyu+radius. On a hit, the wheel
         // centre sits radius above the hit point: a hit at 0.75 with radius 0.55 gives dst =
         // -0.2. On a miss, the wheel hangs 2×YayBoyu down.
         if (Physics.Raycast(WelPiv[n].position, -tUp, out hit, 2*YayBoyu+radius)) {
            dst = -hit.distance+radius; d1 = 100f;
         }
         else {
            dst = -2*YayBoyu; d1 = 0f;
         }

         MesTrs[n].localPosition = WelPiv[n].localPosition+Vector3.up*dst;

         // Wheels on the ground ease toward the body speed, and wheels in the air ease toward 0.
         if (d1 == 100f)
            tekHz[n] = Mathf.Lerp(tekHz[n], rbHizi, 0.3f);
         else
            tekHz[n] = Mathf.Lerp(tekHz[n], d1, 0.1f);

         // Degrees per step scale with 1.15/radius, so smaller wheels spin faster for the same
         // speed.
         Mesh[n].Rotate(tekHz[n]*(1.15f/radius), 0, 0);
      }
   }

}
