/*
 * Holds inspector data for a trailer prefab: wheel index, light objects, placement offset, axle
 * and suspension sizes, and load details. AraclariYap and DorseYapilandirIslet read these values,
 * and Start turns all five lights off.
 */
using UnityEngine;

public class DorseNitelikleri : MonoBehaviour {
   public int tekerID;
   public GameObject lightStop, lightReverse, lightSinyalSag, lightSinyalSol, lightFar;
   public Vector3 prefabKonumu = new Vector3(0f, 0.2f, 0.2f);

   public float genislik = 1.1f, aks = -8f, tekerAralik = 1.5f, yayBoyu = 0.2f, yayDuzeyi = 0.1f, tekerRadius = 0.55f;
   public float dorseBoyu = 9f; public int yukTonaji = 20;
   public string yukIsmi = string.Empty, yukIsmiIng = string.Empty;


   void Start() {
      lightFar.SetActive(false);
      lightStop.SetActive(false);
      lightReverse.SetActive(false);
      lightSinyalSag.SetActive(false);
      lightSinyalSol.SetActive(false);
   }


   void Update() {
   }
}
