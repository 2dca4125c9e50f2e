/*
 * Builds vehicles at runtime from prefab arrays. Each method creates an empty root with a
 * Rigidbody, instantiates a body prefab from Araclar or Dorseler under it, and places it at that
 * prefab's own prefabKonumu offset. It then adds a setup component and gives it wheel prefabs
 * picked from Tekerler by indices stored on the body. CekiciYapimiBaslat also moves the scene
 * object "KTObjesi" onto the new vehicle, places the vehicle at the scene object "car", and
 * parents "car" under KTObjesi; both objects must exist when it runs.
 */
using UnityEngine;

public class AraclariYap : MonoBehaviour {
   public Transform[] Araclar;
   public Transform[] Tekerler;
   public Transform[] Dorseler;
   /// <summary>
   /// Root of the most recently built tractor; each CekiciYapimiBaslat or GaleriCekicisiYap call
   /// overwrites it.
   /// </summary>
   private Transform arcTr;

   public void CekiciYapimiBaslat(int cn, int renkNo) {
      //Araba gövdesi ve rig yüklemesi
      GameObject cabin = new GameObject("Cekici"+cn);
      // DorseYapilandirIslet.OnCollisionEnter adds damage only for hits with objects tagged
      // "Cars", so this tag takes part in that check.
      cabin.tag = "Cars";
      cabin.AddComponent<Rigidbody>();
      arcTr = cabin.transform;

      //Arç prefab yüklemeleri
      Transform Kamyon = Instantiate(Araclar[cn], Vector3.zero, Quaternion.identity);
      Kamyon.SetParent(arcTr);
      KamyonNitelikleri KamyonNit = Kamyon.GetComponent<KamyonNitelikleri>();
      // The prefab is spawned at the world origin and reparented first, so this local offset
      // places it relative to the new root.
      Kamyon.localPosition = KamyonNit.prefabKonumu;
      // Passing -1 makes renkSec choose a random colour.
      KamyonNit.renkSec(renkNo);

      //fizik yapılandırmaları
      AraciYapilandirIslet cekici = cabin.AddComponent<AraciYapilandirIslet>();
         cekici.cekiciNo = cn;
         cekici.aktif = true;
         cekici.tekerOn = Tekerler[KamyonNit.tekOnID];
         cekici.tekerArka = Tekerler[KamyonNit.tekArkaID];

      // GameObject.Find returns null when no active object has this name, so the lines after it
      // would throw.
      Transform kto = GameObject.Find("KTObjesi").transform;
      kto.tag = "Untagged";

      kto.transform.SetParent(arcTr);
      kto.localPosition = KamyonNit.camPos;
      kto.localEulerAngles = Vector3.zero;

      Transform car = GameObject.Find("car").transform;
      // The root sits 0.8 units above "car" and takes its rotation; "car" is then attached under
      // KTObjesi at zero local offset, so it moves with the vehicle.
      Vector3 v3 = car.position; v3 += Vector3.up * 0.8f;
      arcTr.localPosition = v3;
      arcTr.eulerAngles = car.eulerAngles;

      car.transform.SetParent(kto);
      car.localPosition = Vector3.zero;
   }

   /// <summary>
   /// Builds a display copy: kinematic so physics does not move it, untagged, with aktif false and
   /// both turn-signal objects hidden.
   /// </summary>
   public void GaleriCekicisiYap(int cn, int renkNo) {
      //Araba gövdesi ve rig yüklemesi
      GameObject cabin = new GameObject("GalCekici"+cn);

      cabin.AddComponent<Rigidbody>();
      cabin.GetComponent<Rigidbody>().isKinematic = true;

      arcTr = cabin.transform;

      //Arç prefab yüklemeleri
      Transform Kamyon = Instantiate(Araclar[cn], Vector3.zero, Quaternion.identity);
      Kamyon.SetParent(arcTr);
      // A negative renkNo hides the whole LightFar object; otherwise only its two spot lights are
      // turned off. Transform.Find returns null for a missing child, so each of these names must
      // exist in the prefab.
      if (renkNo < 0) {
         Kamyon.Find("LightFar").gameObject.SetActive(false);
      }
      else {
         Kamyon.Find("LightFar").Find("Spot Light").gameObject.SetActive(false);
         Kamyon.Find("LightFar").Find("Spot Light (1)").gameObject.SetActive(false);
      }

      Kamyon.Find("LightSinyalSag").gameObject.SetActive(false);
      Kamyon.Find("LightSinyalSol").gameObject.SetActive(false);

      KamyonNitelikleri KamyonNit = Kamyon.GetComponent<KamyonNitelikleri>();
      Kamyon.localPosition = KamyonNit.prefabKonumu;
      KamyonNit.renkSec(renkNo);

       //fizik yapılandırmaları
      AraciYapilandirIslet aic = cabin.AddComponent<AraciYapilandirIslet>();
         aic.cekiciNo = cn;
         aic.aktif = false;
         aic.tekerOn = Tekerler[KamyonNit.tekOnID];
         aic.tekerArka = Tekerler[KamyonNit.tekArkaID];
   }

   /// <summary>
   /// The trailer root is created at the world origin and gets no position here; tipID selects the
   /// prefab and DorseNit.tekerID selects the wheel.
   /// </summary>
   public void DorseYapimiBaslat(int id, int tipID) {
      //Araba gövdesi ve rig yüklemesi
      GameObject dorse = new GameObject("Dorse"+id);
      dorse.AddComponent<Rigidbody>();

      //Arç prefab yüklemeleri
      Transform arac = Instantiate(Dorseler[tipID], Vector3.zero, Quaternion.identity);
      arac.SetParent(dorse.transform);
      DorseNitelikleri DorseNit = arac.GetComponent<DorseNitelikleri>();
      arac.localPosition = DorseNit.prefabKonumu;

      //fizik yapılandırmaları
      DorseYapilandirIslet aic = dorse.AddComponent<DorseYapilandirIslet>();
         aic.arcTekeri = Tekerler[DorseNit.tekerID];
   }

   void DumanEkle(int n) {
   }

}
