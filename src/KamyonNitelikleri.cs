/*
 * Holds inspector data for a truck body: wheel IDs, placement offset, sizes, gauge and sound
 * values, camera offset, tank size, price and power. It also applies paint: renkSec clamps an
 * index and sets that colour on every renderer in colorChangingParts, and -1 picks a random index.
 */
using System;
using UnityEngine;

public class KamyonNitelikleri : MonoBehaviour {
   public GameObject[] colorChangingParts;
   public Color[] colorArray;
   int renkID;

   public int tekOnID;
   public Vector3 prefabKonumu = new Vector3(0f, 0.2f, 0.2f);

   public int tekerSayisi = 4;
   public int tekerPlani = 2;
   public int tekArkaID = 1;
   public float genislik = 1.1f;
   public float aks = 1.76f;

   public float aks3 = 0.8f;
   public float kingMesafesi = 1.5f;
   public float yariCap = 0.5035f;

   public float GostergeYakitMax = 55f;
   public float GostergeDevirUcbin = 55f;
   public float GostergeHizYuz = 55f;

   public int clipNo = 1;
   public float pitchMin = 0.3f;
   public float pitchMax = 0.5f;
   public float sesStart = 0.25f;
   public float sesTime = 0.1f;

   public Vector3 camPos = new Vector3(-0.6f, 1.66f, 1.93f);

   public int yakitDepo = 300;

   public int aracFiyati = 100000;

   public int aracGucu = 600; public string marka = "Mercedes", model = "Actros";

   void Start() {
      // The price varies by ±5% and is rounded down to a whole thousand: 100000 × 1.0234 = 102340
      // becomes 102000.
      aracFiyati = (int)(UnityEngine.Random.Range(0.95f, 1.05f)*aracFiyati);
      aracFiyati = (aracFiyati/1000)*1000;

   }

   void Update() {
   }

   public int renkSec(int renkNo) {
      // Only -1 picks a random colour; other negative values clamp to index 0.
      if (renkNo == -1) {
         return randomRenkSec();
      }

      renkID = Mathf.Clamp(renkNo, 0, colorArray.Length - 1);
      Color tColour = colorArray[renkID];
      for (int i = 0; i < colorChangingParts.Length; i++) {
         // Reading Renderer.material gives each renderer its own material instance, so only these
         // parts change colour.
         colorChangingParts[i].GetComponent<Renderer>().material.color = tColour;
      }

      return renkID;
   }

   public int randomRenkSec() {
      // The int Random.Range excludes its upper bound, so the result is always a valid index from
      // 0 to Length − 1.
      return renkSec(UnityEngine.Random.Range(0, colorArray.Length));
   }

   public int renkOku() {
      return renkID;
   }

}
