/*
 * Holds shared vehicle and UI state that the shown components reach through
 * GameObject.Find("AracOrganize") and then read and write as public fields. SurtunmeCurve is a
 * serializable group of five floats with defaults. Start sets the initial values, and FixedUpdate
 * counts physics steps in syc.
 */
using UnityEngine;

[System.Serializable]
public class SurtunmeCurve
{
	public float Tutunma=0.01f;
	public float TutunmaVal=11f;
	public float Kayma=0.02f;
	public float KaymaVal=10f;
	public float Israr=0.01f;
}

public class qq : MonoBehaviour
{
	[HideInInspector]public int gorNo;
	[HideInInspector]public int syc;
	[HideInInspector]public int arac;
	[HideInInspector]public int
		ekrNo,
		camModu,
		drsId;
	[HideInInspector]public int petrol;
	[HideInInspector]public int start;
	[HideInInspector]public int kornaNo;
	[HideInInspector]public int gazTipi;
	[HideInInspector]public int vitesTipi;
	[HideInInspector]public Vector3 dorBagPos;
	[HideInInspector]public Vector3 dorsePos;
	[HideInInspector]public float dmn;
	[HideInInspector]public float hiz;
	[HideInInspector]public float yakit;
	[HideInInspector]public float yukAcisi;
	[HideInInspector]public float dorBoyu;
	[HideInInspector]public float sesSev;
	public bool
		telefon,
		camTac,
		elFreni;
	[HideInInspector]public string otoMsj;
	[HideInInspector]public string secBut2;



	[HideInInspector]public float
		cr1,
		cr2,
		cr3,
		cr4,
		cr5;



	[HideInInspector]public int
		cr8;




	[HideInInspector]public int gaz;
	public bool[] prsGor;
	[HideInInspector]public int vitesYonu,
		yukKg,
		hasar;
	// Use this for initialization
	void Start ()
	{
		// vitesYonu starts at 1 rather than the int default of 0.
		vitesYonu=1;
		// Replaces any inspector-assigned array with seven false entries, indexed by
		// PressEkle.pNo.
		prsGor=new bool[7];
		// The Vector2 converts implicitly to the Vector3 (1000, 1000, 0).
		dorBagPos=new Vector2 (1000f, 1000f);
	}
	
	void FixedUpdate ()
	{
		syc++;
	}
}
