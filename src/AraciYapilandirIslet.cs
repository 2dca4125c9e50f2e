/*
 * Drives a truck on a Unity Rigidbody. At Start it reads KamyonNitelikleri, builds the wheel
 * pivots, WheelColliders and wheel meshes, and sets suspension, friction and gauges; sound sources
 * and the trailer joint are created only if aktif is already true at that point. Each physics step
 * for an active vehicle runs in a fixed order: measure speed, handle rollover, place and spin the
 * wheels while applying drive force, read input and the shared qq state, then run the gear, engine
 * and fuel model, the horn, steering and gauges. The motorKuvveti that SendInput computes is
 * applied by Cekis on the next step. DorseTut couples a trailer through the ConfigurableJoint, and
 * DorseBirak or DorseDestroy free it.
 */
using UnityEngine;

/// <summary>
/// AracRigitBody fetches this Rigidbody and Start sets its mass and centre of mass.
/// </summary>
[RequireComponent(typeof(Rigidbody))]

public class AraciYapilandirIslet : MonoBehaviour
{

	//----------------------------------------------
	[Header("Değişiklikleri uygula")][Space(6)]
	public bool Guncelle = true;//Serviste test etmek için kapalı olabilir.

	/// <summary>
	/// Steering angle in degrees that the wheel on the turn side reaches at full input.
	/// </summary>
	private float steerMax = 45f;
	/// <summary>
	/// Current gear, never below 1; vitesDegistir derives vhz from it.
	/// </summary>
	private int vts = 1; //hangi vites ve hangi ses
	private int sesno = 1; //korna sesleri
	/// <summary>
	/// Upshift speed in km/h for the current gear.
	/// </summary>
	private float vhz = 3f;
	[HideInInspector] public int cekiciNo;
	[HideInInspector] public Transform tekerOn;
	[HideInInspector] public Transform tekerArka;
	int TekerSayisi, TekerPlani;//Bu Arabanın Teker sayısı ve Teker dizilim planı
	/// <summary>
	/// Fixed at 4 in TekerYuklemeleriniYap, so only the first four pivots get colliders; further
	/// wheels use raycasts and visuals only.
	/// </summary>
	int wcolSayisi;
	/// <summary>
	/// Per-wheel container that is moved to the suspension height and steered; the mesh inside it
	/// only spins.
	/// </summary>
	Transform[] MesTrs; //Mesh container
	Transform[] Mesh;//tekerler
	/// <summary>
	/// Empty children at the axle positions that hold the colliders and act as raycast origins.
	/// </summary>
	Transform[] WelPiv;//wheel arms
	WheelCollider[] WelCol;//Tekerlere bağlı WheelCollider bileşeni
	Transform direks, yakitG, hizG, devirG, stopObj;
	//----------------------------------------------
	[Header("Teker ve Suspansiyon")]
	[Range(0.0f, 1.0f)] public float radius;
	/// <summary>
	/// Suspension travel in metres, set by suspan.
	/// </summary>
	[Range(0.0f, 1.0f)] public float yayBoyu;
	[Range(0.0f, 1.0f)] public float targetPos;
	public float YayKuvveti;
	public float DmpKuvveti;
	//----------------------------------------------
	[Header("Sürtünmeler")]
	public SurtunmeCurve DuzyonKavrama;
	public SurtunmeCurve YanalKavrama;

	/// <summary>
	/// posY and hizY are a simulated front-suspension offset and its velocity; damp scales the
	/// velocity each step.
	/// </summary>
	float posY, hizY, damp;
	/// <summary>
	/// When true the offset springs back toward zero; yayGerilsin clears it while it drives the
	/// offset.
	/// </summary>
	bool yaylan;
	int sayac;
	//----------------------------------------------
	float motorKuvveti, frenKuv;
	/// <summary>
	/// Set by frenyap while the brake is held and reset at the start of every oyuncuKontrolu.
	/// </summary>
	bool duur;
	int fisSay; //fisp
	/// <summary>
	/// Direction latch that ilkHareket flips each time the travel direction changes.
	/// </summary>
	bool ileri;
	/// <summary>
	/// Axle width divided by wheelbase, used in the steering geometry.
	/// </summary>
	float steerL, steerR, oran;
	Rigidbody rbd; // aracın kendi fiziği
	/// <summary>
	/// 0 means no trailer and 1 means coupled; values above 1 count down one per step after
	/// DorseTut.
	/// </summary>
	int dorseDr;//dorse
	AudioClip clip;
	AudioSource motorSesi, marsSesi, korSesA, korSesB, korSesC;
	AudioSource[] sesler;

	[Header("Ses pitch ayarı")]
	[Space(6)]
	[Range(0.1f, 1f)] public float pitMin;
	[Range(0.1f, 1f)] public float pitMax;

	[Header("Ses Optimize")]
	public float startZam, sesSuresi, fulTime;
	//----------------------------------------------------------------
	float frekans, delTim, mDev, mDevGos, aKut, aGuc, kalanGuc, rgi, kuvvetFak;
	/// <summary>
	/// mutHz is the smoothed speed in km/h, ivm the acceleration in m/s² derived from it, and
	/// yavaslama a remembered speed used while coasting.
	/// </summary>
	float ayt, mutHz, ivm, tmpHz, araHz, yavaslama;
	int yktBit;//Yakıt şişesi için
	float egim, aciZ;
	/// <summary>
	/// 0 when upright, 1 while the engine dies after a rollover, and 2 or more counting steps on
	/// its side (capped near 1000).
	/// </summary>
	float devrildi;
	/// <summary>
	/// Grows by 0.012 per step and is reset on upshifts; it gates shifting, drive force and the rev
	/// model.
	/// </summary>
	float ara; //vites artarken geçen sure
	float gazz; //{ -1,0,1} ters, isteme, gaz
	float drksyn; //{ -1,0,1} sağ,s,sol
	/// <summary>
	/// mxHz is the current top speed in km/h; gucHzi is the unloaded top speed derived from power.
	/// </summary>
	float mxHz, gucHzi;
	/// <summary>
	/// rbHizi is the signed forward speed in m/s; hspHiz is the wheel-spin speed used for slipping
	/// or airborne driven wheels.
	/// </summary>
	float rbHizi, hspHiz;
	float[] tekHz;

	//Hız Göstergesi
	KamyonNitelikleri kNit;
	/// <summary>
	/// Degrees per unit for the needles, set in gostergeDireksiyon.
	/// </summary>
	float hizKatsayi;
	float devirKatsayi;
	float yakitKatsayi;

	Vector3 tUp; //transform.up

	[HideInInspector] public bool aktif;
	//----------------------------------------------------------------
	float d1;
	/// <summary>
	/// Collision speed from the last hit against an object tagged Cars; above 1 it keeps decaying
	/// in Update.
	/// </summary>
	float carp;
	//----------------------------------------------------------------
	//Korna
	bool korna;
	/// <summary>
	/// Seconds before the looping middle part of the horn starts.
	/// </summary>
	float kDelay;
	//----------------------------------------------------------------
	//Dorse Bağlantısı
	ConfigurableJoint cj;
	JointSpring js;
	qq qq;
	/// <summary>
	/// Cruise speed limit in km/h, where 300 means no limit.
	/// </summary>
	int sbtHiz, suspTest;

	//----------------------------------------------------------------
	void Start()
	{
		// All geometry, power and sound parameters come from this component in the children, so it
		// must exist.
		kNit = GetComponentInChildren<KamyonNitelikleri>();
		qq = GameObject.Find("AracOrganize").GetComponent<qq>();

		//hız sabitlemek için
		sbtHiz = 300; //300 e eşit ise sınırlama yoktur

		// The Rigidbody has to be set up first, because later steps set its centre of mass and
		// maxHzHesapla reads its mass.
		AracRigitBody();

		AracNitelikleriSet();

		// The arrays and pivots must exist before TekerleriKonumla places them.
		TekerYuklemeleriniYap();
		TekerleriKonumla();

		SurtunmeOnyuklemesi();
		gostergeDireksiyon();

		//Eğer aktifse ilk seferlik set yapıyoruz.
		if (aktif) AracAktifseSet();
	}
	void AracRigitBody()
	{
		rbd = GetComponent<Rigidbody>();
		// This base mass becomes aKut in maxHzHesapla, before any load is added.
		rbd.mass = 7000f;
		rbd.drag = 0.1f;
		rbd.angularDrag = 0.2f;
		rbd.interpolation = RigidbodyInterpolation.Interpolate;
	}
	void devrildiCollider()
	{

	}
	void gostergeDireksiyon()
	{
		// Converts km/h to needle degrees; GostergeHizYuz is treated as the angle at 100 km/h, so
		// 120 gives 1.2 degrees per km/h.
		hizKatsayi = kNit.GostergeHizYuz / 100f;
		// The rev gauge is fed 700 + 3600 × mDev in GostergeleriGuncelle, scaled by the angle
		// given for 3000.
		devirKatsayi = kNit.GostergeDevirUcbin / 3000f;
		yakitKatsayi = kNit.GostergeYakitMax / kNit.yakitDepo;

		// The cab model is the first child, and the steering wheel, needles and brake light are
		// looked up under it.
		direks = transform.GetChild(0).Find("Direksiyon");
		hizG = trans2("HizMerkez");
		devirG = trans2("DevirMerkez");
		yakitG = trans2("YakitMerkez");
		stopObj = trans("LightStop");
		stopObj.gameObject.SetActive(false);
	}
	Transform trans(string nm)
	{
		return transform.GetChild(0).Find(nm);
	}
	Transform trans2(string nm)
	{
		Transform tmp = transform.GetChild(0).Find(nm);
		// Returns the first child of the named object, which is the part rotated as the needle.
		return tmp.GetChild(0);
	}
	void AracNitelikleriSet()
	{
		TekerSayisi = kNit.tekerSayisi;
		TekerPlani = kNit.tekerPlani;
		rbd.centerOfMass = Vector3.up * -.5f;

		radius = kNit.yariCap;
		YayKuvveti = 4e5f;
		// The damper is 20% of the spring, here 80000.
		DmpKuvveti = YayKuvveti * 0.2f;

		// PlayerPrefs.GetInt returns 0 for a missing key, which gives level 0 with 0.16 travel.
		suspan(PlayerPrefs.GetInt("Aksesuarsuspansiyon"));
	}
	void AracAktifseSet()
	{
		sesleriYukle();
		motorSesiYukle();
		KornaSesiYukle();

		guceBagliMaxHhiz();
		// Unloaded setting: 30% power factor and no load.
		maxHzHesapla(0.3f, 0f);
		DorseBaglantısıEkle();
	}

	void motorStart()
	{
		// Idle rev; pitMin is restored because yakitTakibi lowers it when the fuel runs out.
		mDev = 0.06f;
		pitMin = kNit.pitchMin;
		marsSesi.volume = qq.sesSev;
		motorSesi.Play();
		marsSesi.Play();
	}
	void motorStop()
	{
		qq.start = 0;
		// Sets qq.start back to 0 so SendInput stops driving.
		qq.dmn = .2f; //yakıt şişesini beklemesini sağlıyacak
		motorSesi.Stop();
	}
	//Max Hız Hesaplayıcı
	void guceBagliMaxHhiz()
	{
		// Top speed grows with power^0.6; for example, power 400 gives 3.7 × 36.4 ≈ 135 km/h.
		gucHzi = 3.7f * Mathf.Pow(kNit.aracGucu, 0.6f);
	}
	void maxHzHesapla(float gk, float yuk)
	{
		// For example, power 400 unloaded gives 0.3 × 400 × 75 = 9000.
		aGuc = gk * kNit.aracGucu * 75f;
		aKut = rbd.mass + yuk;
		// Every 1000 kg of load lowers the top speed by 1 km/h.
		mxHz = gucHzi - 0.001f * yuk;
	}

	void TekerYuklemeleriniYap()
	{
		int i;

		tekHz = new float[TekerSayisi];
		Mesh = new Transform[TekerSayisi];
		MesTrs = new Transform[TekerSayisi];
		WelPiv = new Transform[TekerSayisi];

		wcolSayisi = 4;
		WelCol = new WheelCollider[wcolSayisi];
		for (i = 0; i < TekerSayisi; i++)
		{
			//Create WheelPivot
			WelPiv[i] = new GameObject("Wheel" + i).transform;
			WelPiv[i].SetParent(transform);
			WelPiv[i].localEulerAngles = Vector3.zero;
			if (i < wcolSayisi)
			{
				WelCol[i] = WelPiv[i].gameObject.AddComponent<WheelCollider>();
				// Colliders start with a small brake torque and no motor torque until frenUygula
				// runs.
				WelCol[i].brakeTorque = 1f;
				WelCol[i].motorTorque = 0f;
			}

			MesTrs[i] = new GameObject("MesTrs" + i).transform;
			MesTrs[i].SetParent(transform);
			MesTrs[i].localEulerAngles = Vector3.zero;

			// Indices 0 and 1 are the front wheels and take the front mesh; all others take the
			// rear mesh.
			if (i < 2)
			{  //Create Mesh
			   //tekerOn ve tekerArka unity içinde yüklü olmalı
				Mesh[i] = Instantiate(tekerOn, Vector3.zero, Quaternion.identity);
			}
			else
			{
				Mesh[i] = Instantiate(tekerArka, Vector3.zero, Quaternion.identity);
			}

			// Odd indices sit on the +x side (see AksSet), so their mesh children are turned 180
			// degrees about the mesh's up axis.
			if (i % 2 > 0)
				for (int j = 0; j < Mesh[i].childCount; j++)
				{
					Mesh[i].GetChild(j).transform.RotateAround(Mesh[i].position, Mesh[i].up, 180f);
				}

			Mesh[i].SetParent(MesTrs[i]);
			Mesh[i].localPosition = Vector3.zero;
			Mesh[i].localEulerAngles = Vector3.zero;
			// Uniform scale equals the wheel diameter, so a radius of 0.5 keeps unit scale.
			Mesh[i].localScale = Vector3.one * radius * 2;
		}
	}

	//Teker Konumlarını Set Et
	void TekerleriKonumla()
	{
		// Pairs are placed as 0–1 at +aks, 2–3 at −aks, and 4–5 at aks3 when there are more than
		// four wheels.
		AksSet(0, kNit.aks);
		AksSet(2, -kNit.aks);

		if (TekerSayisi > 4)
			AksSet(4, kNit.aks3);

		// Index 1 and index 3 share the same x, so their distance is 2 × aks; for example,
		// genislik 1 and aks 2 give oran = 2 / 4 = 0.5. World positions work here because
		// distances ignore rotation.
		float aksGenislik = (WelPiv[0].position - WelPiv[1].position).magnitude; //Aks genişliği
		float onUzunluk = (WelPiv[1].position - WelPiv[3].position).magnitude;//ön uzunluk
		oran = aksGenislik / onUzunluk;
	}
	void AksSet(int t, float aksZ)
	{
		Vector3 vc = new Vector3(-kNit.genislik, 0, aksZ);
		WelPiv[t].localPosition = vc;
		// A resting offset of 0.15 below the pivot; TekerDikeyiDondurCekis overwrites it every
		// step.
		MesTrs[t].localPosition = vc - Vector3.up * 0.15f;

		vc = new Vector3(kNit.genislik, 0, aksZ);
		WelPiv[t + 1].localPosition = vc;
		MesTrs[t + 1].localPosition = vc - Vector3.up * 0.15f;
	}
	void SurtunmeOnyuklemesi()
	{
		//ön teker sürtünmesi oluştur, 
		DuzyonKavrama = new SurtunmeCurve();
		YanalKavrama = new SurtunmeCurve();

		// Forward grip peaks at slip 0.4 and falls to 0.5 at slip 0.8; sideways grip peaks earlier
		// at 0.2 and has a higher stiffness of 2.9.
		DuzyonKavrama.Tutunma = 0.4f;
		DuzyonKavrama.TutunmaVal = 1f;
		DuzyonKavrama.Kayma = 0.8f;
		DuzyonKavrama.KaymaVal = 0.5f;
		DuzyonKavrama.Israr = 1f;
		// Yan teker Sürtünmeleri = Kenar sürtünmeleri 
		YanalKavrama.Tutunma = 0.2f;
		YanalKavrama.TutunmaVal = 1f;
		YanalKavrama.Kayma = 4f;
		YanalKavrama.KaymaVal = 0.75f;
		YanalKavrama.Israr = 2.9f;
	}
	void GuncelA()
	{
		sayac++;
		// sayac > 10 delays the apply by 11 physics steps after Guncelle is set.
		if (sayac > 10)
		{
			sayac = 0;
			Guncelle = false;

			suspansiyonSet();
			TekerSürtünmeleriSet();
		}
	}
	//suspansiyon Setleri
	void suspansiyonSet()
	{
		JointSpring Jb;
		Jb = new JointSpring();
		//Ön teker süspansiyonu
		Jb.spring = YayKuvveti;
		Jb.damper = DmpKuvveti;
		Jb.targetPosition = targetPos;
		// Front and rear get the same spring; targetPosSet later overwrites the front springs
		// every step.
		for (int i = 0; i < 2; i++)
		{
			WelCol[i].suspensionSpring = Jb;
			WelCol[i].suspensionDistance = yayBoyu;
		}
		Jb.spring = YayKuvveti;
		Jb.damper = DmpKuvveti;
		for (int i = 2; i < wcolSayisi; i++)
		{
			WelCol[i].suspensionSpring = Jb;
			WelCol[i].suspensionDistance = yayBoyu;
		}
	}
	//Teker Sürtünmeleri
	void TekerSürtünmeleriSet()
	{
		// Clamps the fields themselves, so a collider radius is at least 0.1 and travel at least
		// 0.02.
		if (radius < 0.1f) radius = 0.1f;
		if (yayBoyu < 0.02f) yayBoyu = 0.02f;

		for (int i = 0; i < wcolSayisi; i++)
		{
			WelCol[i].mass = 1f;
			WelCol[i].radius = radius;
			WelCol[i].wheelDampingRate = 0.9f;//tekerlek stabilitesi
			WelCol[i].forwardFriction = GetCurve(DuzyonKavrama);
			WelCol[i].sidewaysFriction = GetCurve(YanalKavrama);
		}
	}
	WheelFrictionCurve GetCurve(SurtunmeCurve sc)
	{
		WheelFrictionCurve Ta = new WheelFrictionCurve();
		Ta.extremumSlip = sc.Tutunma;//tutunmanın bittiği nokta
		Ta.extremumValue = sc.TutunmaVal;//tutunma degeri
		Ta.asymptoteSlip = sc.Kayma;//kaygın bittiği nokta
		Ta.asymptoteValue = sc.KaymaVal;//kayma degeri
		Ta.stiffness = sc.Israr;
		return Ta;
	}


	void Update()
	{
		// carpismaSonrasi lowers carp by 20% per frame; from 10 it drops below 2 after 8 frames
		// (10 × 0.8^8 ≈ 1.68).
		if (carp > 1f)
		{
			carpismaSonrasi();
		}

		if (Input.GetKeyDown("s"))
		{
			// The S key cycles the suspension level through 0 to 3.
			suspansiyonAyarla();
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.transform.tag == "Cars")
		{
			carp = col.relativeVelocity.magnitude;
			// With a trailer, damage rises by 4 per m/s of impact; for example, 5 m/s adds 20.
			if (dorseDr > 0) qq.hasar += (int)(carp * 4);
			// A hard hit while moving freezes X rotation until carp decays below 2; softer hits
			// are ignored.
			if (carp > 3f && qq.hiz > 1f)
			{
				rbd.constraints = RigidbodyConstraints.FreezeRotationX;
			}
			else
				carp = 0;
		}

		// Any collision clears the remembered coasting speed, which ends the coasting push.
		yavaslama = 0;
	}
	//---------------------------------------------------
	void carpismaSonrasi()
	{
		carp *= 0.8f;
		if (carp < 2f)
		{
			carp = 0;
			rbd.constraints = RigidbodyConstraints.None;
		}
	}

	public void kinematikSet(bool km)
	{
		// Kinematic means inactive, so FixedUpdate skips this vehicle.
		aktif = !km;
		rbd.isKinematic = km;
		// Keeps the last measured forward speed across the switch, for the trailer too.
		rbd.velocity = transform.forward * rbHizi;

		if (dorseDr > 0)
		{
			cj.connectedBody.GetComponent<Rigidbody>().isKinematic = km;
			cj.connectedBody.GetComponent<Rigidbody>().velocity = transform.forward * rbHizi;
		}

		if (qq.start == 3)
		{
			if (!km) motorSesi.Play(); else motorSesi.Stop();
		}
	}

	//-----CarControl-----
	void FixedUpdate()
	{
		if (!aktif) //pasif arac kinematik olmalı...
		{
			return;
		}

		tUp = transform.up;
		rbHizi = Vector3.Dot(rbd.velocity, transform.forward);
		// Speed is smoothed with factor 0.1; ivm assumes 50 steps per second, so a rise of 0.36
		// km/h in one step gives 0.36 × 50 / 3.6 = 5 m/s².
		mutHz = Mathf.LerpUnclamped(mutHz, Mathf.Abs(rbHizi) * 3.6f, 0.1f);
		ivm = (mutHz - tmpHz) * 50 / 3.6f;
		tmpHz = mutHz;

		// Only the truck whose cekiciNo equals qq.arac reports its speed and, in SoforKontrolu,
		// reads player input.
		if (cekiciNo == qq.arac)
		{
			qq.hiz = Mathf.Lerp(qq.hiz, rbHizi * 3.6f, 0.5f);
			if (dorseDr == 0)
				qq.dorsePos = transform.position - transform.forward;//dorse magnetisi için
		}

		// Rollover and wheel handling run even when the truck is overturned; control, brakes,
		// horn, steering and gauges are skipped while devrildi > 0.
		DevrilDogrul();

		TekerDikeyiDondurCekis();
		if (Guncelle) GuncelA();
		if (devrildi > 0) return;

		SoforKontrolu();

		frenUygula(); //tekerlerin colliderlarına

		kornaCal();
		DireksiyonAcilariniBulUygula();

		GostergeleriGuncelle();
		// Lowers the centre of mass with speed on steps where qq.syc % 20 is 1.
		if (qq.syc % 20 == 1) comSet();
	}
	//---------------------------------------
	void kornaCal()
	{
		// The horn starts on the first step that qq.prsGor[5] is true and stops on the first step
		// it is false.
		if (qq.prsGor[5])
		{
			if (!korna) kornaStart();
		}
		else if (korna)
		{
			kornaStop();
		}
	}
	void SoforKontrolu()
	{
		if (cekiciNo == qq.arac)
		{           //oyuncu kendi çektiği aracı sürebilir...
			oyuncuKontrolu();
			yakitTakibi();
		}

		SendInput();

		// After DorseTut sets 16 this counts down; on reaching 1 the truck takes the trailer's
		// world rotation as its local rotation.
		if (dorseDr > 1)
		{
			dorseDr--;
			if (dorseDr == 1)
			{
				Transform drsyk = GameObject.Find("DorseYuk").transform;
				transform.localEulerAngles = drsyk.eulerAngles;
			}
		}
	}
	void yakitTakibi()
	{
		// Above 1 fuel is burned normally. On screen 12, going over 30 km/h with fuel between 0.5
		// and 1 sets fuel to 0.4 and qq.gorNo to 38. Otherwise throttle is cut and pitch sinks,
		// and after more than 50 stopped steps on screen 12 the code adds 2 fuel and restarts the
		// engine.
		if (qq.yakit > 1f) yakitTuketimi();
		else if (qq.ekrNo == 12 && qq.yakit > 0.5f && mutHz > 30f)
		{
			qq.gorNo = 38;
			qq.yakit = 0.4f;
		}
		else
		{
			if (gazz > 0) gazz = 0;

			if (mDev < 0.02) pitMin *= 0.95f;
			if (mutHz < 0.3f)
			{
				if (qq.ekrNo == 12) yktBit++;

				if (yktBit > 50)
				{
					yktBit = 0;
					qq.gorNo = 39;
					qq.yakit = 2; //Yakıt şişesi 2 lt
					motorStart();
				}
			}
		}
	}
	void oyuncuKontrolu()
	{
		// Both are reset every step, so braking lasts only while the pedal is held.
		duur = false; frenKuv = 0f;
		// Throttle wins over brake, and brake wins over cruise.
		if (qq.prsGor[1])
		{
			gazver();
			if (sbtHiz < 300) sabitHizReset();
		}
		else if (qq.prsGor[2])
		{
			frenyap();
		}
		else if (sbtHiz < 300) gazver();
		else { gazz = 0; qq.gaz = 0; }

		// The brake light turns on in the first braking step and off in the first step without
		// braking.
		if (duur && fisSay == 0)
		{
			fisSay = 1;
			stopObj.gameObject.SetActive(true);
		}

		if (fisSay > 0)
		{
			fisSay++;
			if (!duur)
			{
				stopObj.gameObject.SetActive(false);
				fisSay = 0;
			}
		}

		drksyn = qq.cr2;
	}
	void gazver()
	{
		qq.gaz = 1;
		// Pressing the throttle clears the brake input.
		qq.prsGor[2] = false;

		// gazz ramps 0.04 per step toward the sign of qq.vitesYonu, reaching full after 25 steps.
		gazz = Mathf.Clamp(gazz + qq.vitesYonu * .04f, -1f, 1f);
	}
	void frenyap()
	{
		duur = true;
		qq.gaz = -1;
		if (sbtHiz < 300) sabitHizReset();
	}
	public void sabitHizSet()
	{
		qq.prsGor[1] = false;
		// Rounds up; for example, 62.3 km/h sets a 63 limit.
		sbtHiz = Mathf.CeilToInt(mutHz); //şimdiki hız ile sınrıla...
	}
	void sabitHizReset()
	{
		sbtHiz = 300;
		GameObject.Find("AracOrganize").GetComponent<MenuYonet>().hizReset();
	}

	//-----------------------------------
	//SendInput
	void SendInput()
	{

		// A start value of 1 begins cranking. At 2 the rev grows 5% per step from 0.01 and passes
		// 0.2 after about 62 steps, which sets 3 (running). A value of 4 stops the engine.
		if (qq.start == 1)
		{
			qq.start = 2;
			mDev = 0.01f;
			motorStart();
		}
		else if (qq.start == 2)
		{
			gazz = 0;
			mDev *= 1.05f;
			if (mDev > 0.2) qq.start = 3;

			devirSesDuman(mDev, 0f);
		}
		else if (qq.start == 4)
		{
			motorStop();
		}


		// Unless the engine is running, the truck is held with light brake and no force, and the
		// drive model below is skipped.
		if (qq.start != 3)
		{
			qq.gaz = -1;
			frenKuv = 0.1f;
			motorKuvveti = 0;
			return;
		}

		//-----------------------------------
		kalanGuc = 0.7f * aGuc;
		kalanGuc += 0.3f * aGuc * mDev;
		kalanGuc *= (1f - (mutHz / (mxHz * 1.2f)));

		d1 = mutHz / 3.6f;
		// Grade loss is mass × speed in m/s × sin(slope).
		rgi = aKut * d1 * Mathf.Sin(egim * Mathf.PI / 180);

		kalanGuc -= rgi;
		if (ivm > 0) kalanGuc -= aKut * ivm * 0.001f;


		if (kalanGuc < 0) kalanGuc = 0;

		//-----------------------------------
		//vites artışları
		if (mutHz > vhz && kalanGuc > rgi && ara > 1.5f + vts * .3f)
		{
			vitesDegistir(1);
			if (rbHizi < 0f) vts = 1;  //geriye giderken
			else ara = 0;
			araHz = mutHz;
		}
		//Azaltma
		else if (vts > 1 && mutHz < vhz * .6f && ara > 1f)
		{
			ara = 0.6f;
			vitesDegistir(-2);
		}
		//-----------------------------------
		ara += 0.012f;

		if (duur) frenlemeYap();
		else if (gazz != 0f)
		{
			// kuvvetFak is cut 3% when acceleration exceeds 0.2 + 0.8 × remaining power per kg,
			// cut 0.2% above top speed, and raised only below vhz once the shift window is over.
			d1 = kalanGuc / aKut;
			if (ivm > 0.2f + d1 * 0.8f) //ivme hızlı oluyorsa
			{
				kuvvetFak *= 0.97f; //itici kuvveti azalt...
			}
			else if (mutHz > mxHz)
			{
				kuvvetFak *= 0.998f; //itici kuvveti azalt...
			}
			else if (ara > 1f && mutHz < vhz)
			{
				kuvvetFak += 20f + mutHz + 50f * d1;
			}

			// No drive when the grade loss exceeds full power. Against the motion, force scales
			// with speed. Above vhz the force is zero until the upshift.
			if (rgi > aGuc)   motorKuvveti = 0;
			else if (gazz * rbHizi < -0.4f)
			{  //ters gidiyor...
				if (mutHz > 1f) mDev *= 0.97f;
				motorKuvveti = gazz * kuvvetFak * mutHz;
			}
			else if (mutHz > vhz) motorKuvveti = 0;
			else motorKuvveti = gazz * kuvvetFak;

			// Within a shift window the truck is not pushed beyond the speed it had at the shift.
			if (ara < 1f && mutHz > araHz)
				motorKuvveti = 0;
			if (sbtHiz < 300) sabitHizdaGit();

			//EL FRENİ
			if (qq.elFreni)
			{
				frenKuv = 1;
				kuvvetFak = 0;
				motorKuvveti = 0;
				yayaKuvvet();
			}
			else if (mutHz < 70 && ara > 1f) yayaKuvvet();
			else yaylan = true;

			yavaslama = mutHz;
		}
		else //HİÇBİR ŞEY YAPMAMA DURUMU
		{
			araHz = 0;
			yaylan = true;
			// Coasting: a remembered 50 against a current 49 km/h gives 10000 N along
			// qq.vitesYonu.
			yavaslama *= 0.9998f;
			if (yavaslama > 4f && mutHz > 4f)
			{
				motorKuvveti = (yavaslama - mutHz) * 10000 * qq.vitesYonu;
			}
			else motorKuvveti = 0;

			// Below 3 km/h the force opposes motion at 5000 per m/s; below 0.4 km/h a light brake
			// is applied instead.
			if (mutHz < 0.4f) frenKuv = 0.1f;
			else if (mutHz < 3f) motorKuvveti = -rbHizi * 5000;

			//EL FRENİ
			if (qq.elFreni)
			{
				frenlemeYap();
			}
		}

		targetPosSet();
		// Each change of sign (forward above 0, backward below −0.4 m/s) resets to gear 1.
		if (!ileri && rbHizi > 0) ilkHareket();
		if (ileri && rbHizi < -.4) ilkHareket();

		motorSesiY();

		// Wheel-spin speed in m/s used for slipping or airborne driven wheels.
		hspHiz = mDev * gazz * vhz / 3.6f;

		if (float.IsNaN(motorKuvveti)) motorKuvveti = 0f;
	}
	//-----------------------------------
	void frenlemeYap()
	{
		yavaslama = mutHz;
		mDev *= 0.97f;
		d1 = Mathf.Sign(rbHizi);
		// Braking force opposes motion at 8000 + 200 per km/h, so 50 km/h gives 18000 N; it drops
		// 20% when decelerating faster than 8 m/s².
		motorKuvveti = -d1 * (8000f + mutHz * 200f);
		if (ivm < -8f) motorKuvveti *= 0.8f;
		if (mutHz < 2f)
		{
			motorKuvveti = 0f;
			frenKuv = 0.04f;
		}

		if (mutHz < 1f) yaylan = true;
		else
		{
			// Above 1 km/h the nose dips in proportion to deceleration and a pitch torque of up to
			// 50000 is added.
			d1 = Mathf.Clamp(ivm * 0.5f, -1f, 1f);
			yayGerilsin(-d1);
			d1 *= 50000;
			rbd.AddTorque(transform.right * -d1);
		}
	}
	//-----------------------------------
	void yayaKuvvet()
	{
		// For example, gazz 1, vhz 10 and 5 km/h give 0.56, which sets the offset target, then a
		// torque of (70 − 5) × 1000 = 65000 about −right.
		d1 = 0.06f * gazz + (gazz * (vhz - mutHz) / 10);
		if (gazz < 0) d1 = d1 + .1f * gazz;
		d1 = Mathf.Clamp(d1, -1f, 1f);
		yayGerilsin(-d1);
		d1 = gazz * (70 - mutHz) * 1000;
		rbd.AddTorque(transform.right * -d1);
	}
	//-----------------------------------
	void yayGerilsin(float yg)
	{
		hizY = 0;
		yaylan = false;
		// Moves 3% per call toward the target, with velocity zeroed so the spring-back does not
		// fight it.
		posY = Mathf.Lerp(posY, yg * yayBoyu, 0.03f);
	}
	void targetPosSet()
	{
		// A free spring pulls back by 0.016 × posY per step, damped by damp, a semi-implicit
		// update.
		if (yaylan) hizY -= 0.016f * posY;

		hizY *= damp;
		posY += hizY; //velocity
		d1 = 0.5f * yayBoyu;
		js.spring = YayKuvveti;
		js.damper = DmpKuvveti;
		// The front colliders rest at half travel, shifted by half the simulated offset, so
		// acceleration and braking tilt the cab. The target is a fraction of the travel.
		js.targetPosition = (d1 + posY * 0.5f) / yayBoyu;

		WelCol[0].suspensionSpring = js;
		WelCol[1].suspensionSpring = js;
	}

	void suspansiyonAyarla()
	{
		suspTest++;
		// Wraps 3 back to 0.
		if (suspTest > 3) suspTest = 0;
		suspan(suspTest);
		suspansiyonSet();
	}

	public void suspansiyonUygula(int supansiyonNo)
	{
		suspan(supansiyonNo);
		suspansiyonSet();
	}

	void suspan(int supansiyonNo)
	{
		// Levels 0 to 3 give travel 0.16 to 0.28 and damp 0.95 to 0.98. For example, level 2 gives
		// travel 0.24, target half of it (0.5, a fraction of the travel) and damp 0.97.
		yayBoyu = 0.16f + 0.04f * supansiyonNo;
		targetPos = 0.5f;
		damp = 0.95f + 0.01f * supansiyonNo;
	}


	void sabitHizdaGit()
	{

		// Above the limit there is no drive; below 80% of it cruise is cancelled (60 → below 48);
		// within 1 km/h the limit itself is reported.
		if (mutHz > sbtHiz) motorKuvveti = 0;
		if (mutHz < sbtHiz * 0.8f) sabitHizReset();
		d1 = Mathf.Abs(mutHz - sbtHiz);
		if (d1 < 1) qq.hiz = sbtHiz;
	}


	void ilkHareket()
	{
		ileri = !ileri;
		// Restarts the drive force at 200 in gear 1.
		kuvvetFak = 200f;
		vts = 1;
		vitesDegistir(0);
	}
	void vitesDegistir(int v)
	{
		vts += v;
		if (vts < 1) vts = 1;
		// Gear 1 gives 10 km/h and each gear multiplies by 1.333; gear 3 gives about 17.8.
		vhz = 10f * Mathf.Pow(1.333f, vts - 1);
	}

	void motorSesiY()
	{
		float exGaz = 0;
		// Coasting lets the rev settle toward mutHz / (1.2 × vhz).
		if (gazz == 0 && ara > 1f)
		{
			mDev = Mathf.Lerp(mDev, mutHz / (1.2f * vhz), 0.03f);
			exGaz = -0.1f * mDev;
		}
		else if (gazz * rbHizi > -0.1f && ara > 1f)
		{
			exGaz = 0.2f;
			float tmpD = mutHz / vhz; //alçak vitesde sık devir alsın 
			// Gear 1 maps the speed ratio into 0.8–1 and other gears into 0.2–1; a ratio of 0.5 in
			// gear 2 gives 0.6.
			if (vts == 1) tmpD = 0.8f + 0.2f * tmpD;
			else tmpD = 0.2f + 0.8f * tmpD;

			mDev = Mathf.Lerp(mDev, tmpD, 0.06f);
		}
		else if (ara < 1f && mDev > 0.3f) mDev *= 0.99f;
		else if (ara < 1f && mDev < .3f) ara = 1f;

		devirSesDuman(1.0f, exGaz);
	}

	void devirSesDuman(float min, float ex)
	{
		// Pitch is pitMin × min + pitMax × mDev; the starter passes min 0, so its pitch comes from
		// the rev only.
		motorSesi.pitch = pitMin * min + pitMax * mDev;
		motorSesi.volume = Mathf.Lerp(motorSesi.volume, qq.sesSev * qq.camModu * .5f * (.4f + .6f * mDev + ex), 0.1f);
		qq.dmn = mDev + 1.1f;
	}
	//------------------Yakıt------------------
	void yakitTuketimi()
	{
		// Idle cost is 0.00006 × (0.2 + 0.8 × mDev) per step, 0.000036 at mDev 0.5. Speed × mass ×
		// throttle and climbing add to it.
		d1 = 0.00006f * (.2f + mDev * 0.8f);
		if (!duur) d1 += mutHz * aKut * Mathf.Abs(gazz) * 0.00000000022f;
		if (egim > 0f) d1 += 0.000000002f * aKut * Mathf.Sin(egim * Mathf.PI / 180) * mutHz / 3.6f;

		qq.yakit -= d1;
	}
	//------------------Gösterge------------------
	void GostergeleriGuncelle()
	{
		hizG.localEulerAngles = Vector3.forward * mutHz * hizKatsayi;
		// The rev gauge follows 700 + 3600 × mDev; smoothing is 0.02 at full throttle, 0.06 at
		// none and 0.1 with reverse throttle.
		mDevGos = Mathf.Lerp(mDevGos, (700f + mDev * 3600f) * devirKatsayi, 0.04f * (1 - gazz) + 0.02f);
		devirG.localEulerAngles = Vector3.forward * mDevGos;
		yakitG.localEulerAngles = Vector3.forward * qq.yakit * yakitKatsayi;
	}
	//----------------------fren
	void frenUygula()
	{
		for (int i = 0; i < wcolSayisi; i++)
		{
			WelCol[i].brakeTorque = frenKuv;
			// Motor torque is only qq.gaz (±1); the drive force comes from Cekis.
			WelCol[i].motorTorque = qq.gaz;
		}
	}
	//------------------araçDevrilir------------------

	void DevrilDogrul()
	{
		// The absolute roll in degrees, in the range 0 to 180.
		aciZ = Mathf.DeltaAngle(0f, transform.eulerAngles.z);
		aciZ = Mathf.Abs(aciZ);
		if (devrildi > 0)
		{
			kuvvetFak = 0;
			motorKuvveti = 0;
			for (int i = 0; i < wcolSayisi; i++)
			{
				WelCol[i].brakeTorque = 0f;
				WelCol[i].motorTorque = 0;
			}
		}
		// Past 50 degrees the rev climbs 2% per step to 0.8, then sets devrildi to 1 and falls 2%
		// per step until under 0.04, when devrildi becomes 2 and the engine sound stops.
		if (aciZ > 50 && devrildi < 2f)
		{
			if (devrildi < 1)
			{
				if (mDev < 0.8) mDev *= 1.02f;
				else devrildi = 1;
			}
			else mDev *= 0.98f;

			devirSesDuman(1.0f, 0.0f);

			if (mDev < 0.04f)
			{
				devrildi = 2;
				motorSesi.Stop();
				qq.dmn = 0.2f; //yakıt şişesini beklemesini sağlıyacak
			}

		}
		//Eğer devrildi ise ve devrilen aracın doğrultu açısı 20 derecenin altında ise sürüşte..
		if (devrildi > 0f && aciZ < 20f)
		{
			// Each upright step maps devrildi to 0.6 × devrildi − 1; from 100 it reaches below 1
			// after 7 steps and the engine restarts.
			devrildi *= 0.6f;
			devrildi -= 1f;
			rbd.centerOfMass = Vector3.Lerp(rbd.centerOfMass, -Vector3.up * 0.7f, 0.1f);
			if (devrildi < 1f)
			{
				devrildi = 0f;
				motorStart();

			}
		}

		if (devrildi > 1f) comAsagi();
	}
	void comAsagi()
	{
		if (devrildi < 1000) devrildi += 1;
		// The centre of mass sinks 0.01 per count above 2, and past 134 degrees of roll it also
		// shifts sideways by the same amount; at devrildi 52 that is 0.5.
		Vector3 comHedef = Vector3.up * -0.01f * (devrildi - 2);
		d1 = 180 - transform.eulerAngles.z;
		d1 = Mathf.Sign(d1) * 0.01f * (devrildi - 2);
		if (aciZ > 134) comHedef.x -= d1;

		rbd.centerOfMass = Vector3.LerpUnclamped(rbd.centerOfMass, comHedef, 0.03f);
	}
	void comSet()
	{
		// 49 km/h gives 0.07 × 7 = 0.49 below the origin.
		rbd.centerOfMass = Vector3.up * -0.07f * Mathf.Pow(mutHz, 0.5f);
	}
	//------------------teker------------------
	// Tekerleri dikeye döndürüyoruz
	void TekerDikeyiDondurCekis()
	{
		Vector3 onTemas = Vector3.zero;
		Vector3 arkaTemas = Vector3.zero;
		float yuksek = 0f;
		int havadaSay = 0;
		bool yerde = false;

		RaycastHit temas = new RaycastHit();
		for (int i = 0; i < TekerSayisi; i++)
		{
			// The ray reaches 2 × travel + radius below the pivot; on a hit the mesh centre sits
			// one radius above the hit point.
			if (Physics.Raycast(WelPiv[i].position, -tUp, out temas, 2 * yayBoyu + radius))
			{
				yuksek = -temas.distance + radius;
				// 100 marks a wheel that rolls with body speed. Driven rear wheels pushing over
				// 2000 N below 3 km/h instead spin at hspHiz when that is faster.
				d1 = 100f;
				if (i > 1 && !duur && Mathf.Abs(hspHiz * 2.6f) > mutHz && Mathf.Abs(motorKuvveti) > 2000 && mutHz < 3f)
				{
					d1 = hspHiz;
				}

				yerde = true;
				if (i == 0) onTemas = temas.point;
				if (i == 2) arkaTemas = temas.point;
			}
			else
			{
				// Airborne wheels hang at full travel and stop, except rear wheels while force is
				// applied.
				yerde = false;
				havadaSay++;
				yuksek = -2f * yayBoyu;
				d1 = 0;
				if (i > 1 && Mathf.Abs(motorKuvveti) > 1f)
				{
					d1 = hspHiz;
				}
			}
			MesTrs[i].localPosition = WelPiv[i].localPosition + Vector3.up * yuksek;
			if (d1 == 100f) tekHz[i] = Mathf.Lerp(tekHz[i], rbHizi, 0.3f);
			else tekHz[i] = Mathf.Lerp(tekHz[i], d1, 0.1f);
			// Degrees per step are speed × 1.15 / radius; any grounded wheel, including those
			// beyond four, applies force.
			Mesh[i].Rotate(tekHz[i] * (1.15f / radius), 0, 0);
			if (yerde) Cekis(i);
		}
		// Just after an upshift, with every wheel down, an upward push of 0.3 × mass at 2 m ahead
		// lifts the nose.
		if (vts > 1 && ara > 1f && ara < 1.2f && havadaSay < 1)
			rbd.AddForceAtPosition(tUp * aKut * 0.3f, transform.position + transform.forward * 2f);

		if (onTemas == Vector3.zero) return;
		if (arkaTemas == Vector3.zero) return;
		float h = Vector3.Distance(onTemas, arkaTemas);
		float vYuk = onTemas.y - arkaTemas.y;
		// Slope from the front-left and rear-left contacts, skipped when either ray missed; a 0.5
		// m rise over 5 m gives about 5.7 degrees.
		egim = Mathf.Asin(vYuk / h) * Mathf.Rad2Deg;
	}
	void Cekis(int i)
	{
		// Pushes at 1 m below the pivot and adds 300 N of downforce per km/h for each grounded
		// wheel.
		rbd.AddForceAtPosition(transform.forward * motorKuvveti, WelPiv[i].position - tUp * 1f);
		rbd.AddForce(tUp * -mutHz * 300f);
	}
	//------------------direksiyon------------------
	void DireksiyonAcilariniBulUygula()
	{
		if (drksyn > 0) //sağ
		{
			steerR = steerMax * drksyn;
			// The wheel on the turn side takes the full angle and the other follows the Ackermann
			// relation with oran; 45 degrees with oran 0.5 gives atan(1 / 1.5) ≈ 33.7 degrees.
			steerL = Mathf.Rad2Deg * Mathf.Atan(1f / (Mathf.Tan((90f - steerR) * Mathf.Deg2Rad) + oran));
		}
		else if (drksyn < 0) //sol
		{
			steerL = steerMax * drksyn;
			steerR = -Mathf.Rad2Deg * Mathf.Atan(1f / (Mathf.Tan((90f + steerL) * Mathf.Deg2Rad) + oran));
		}
		else if (drksyn == 0f)
		{
			// With no input both angles return 20% per step.
			steerR *= 0.8f;
			steerL *= 0.8f;
		}
		// The steering wheel turns −5 times the sum of both wheel angles, eased 20% per step.
		d1 = Mathf.LerpAngle(direks.localEulerAngles.z, -5f * (steerR + steerL), .2f);
		direks.localEulerAngles = new Vector3(direks.localEulerAngles.x, direks.localEulerAngles.y, d1);

		AksDirAcisi();
	}
	void AksDirAcisi()
	{
		WelCol[0].steerAngle = steerL;
		MesTrs[0].localEulerAngles = Vector3.up * steerL;
		WelCol[1].steerAngle = steerR;
		MesTrs[1].localEulerAngles = Vector3.up * steerR;
	}
	//------------------Dorse da Gerekli Olan Fonksiyonlar------------------
	void DorseBaglantısıEkle()
	{
		cj = gameObject.AddComponent<ConfigurableJoint>();
		// ConfigurableJoint motions default to Free, so the joint has no effect until DorseTut
		// configures it.
		cj.autoConfigureConnectedAnchor = false;
	}
	public void DorseTut()
	{
		dorseDr = 1;
		// Trailer id 110 sets a 16-step countdown (see SoforKontrolu); others couple at once.
		if (qq.drsId == 110)
		{
			qq.gorNo = 0;
			dorseDr = 16;
		}
		else qq.gorNo = 108;


		qq.dorBagPos = Vector3.up * 1000;

		// Full power factor plus the load in kg.
		maxHzHesapla(1f, qq.yukKg);
		GameObject GameDrs = GameObject.Find("Dorse" + qq.drsId);
		GameDrs.tag = "Cars";
		// The new name is what SoforKontrolu later finds, and the Cars tag makes the trailer's
		// collisions count.
		GameDrs.name = "DorseYuk";
		GameDrs.transform.SetParent(null);
		GameDrs.GetComponent<DorseYapilandirIslet>().dorseDr = 20;

		Transform ayak = GameDrs.transform.GetChild(0).Find("Ayak").transform;
		ayak.localEulerAngles = new Vector3(0, 90, 80f);
		ayak.GetComponent<BoxCollider>().enabled = false;

		//-----------------------------------------
		Vector3 DrsAcisi = GameDrs.transform.eulerAngles;
		// The trailer is aligned with the truck while the joint is set up, then restored.
		GameDrs.transform.eulerAngles = transform.eulerAngles;

		cj.connectedBody = GameDrs.GetComponent<Rigidbody>();
		cj.xMotion = ConfigurableJointMotion.Locked;
		cj.yMotion = ConfigurableJointMotion.Locked;
		cj.zMotion = ConfigurableJointMotion.Locked;

		cj.angularXMotion = ConfigurableJointMotion.Limited;
		cj.angularYMotion = ConfigurableJointMotion.Limited;
		cj.angularZMotion = ConfigurableJointMotion.Locked;

		SoftJointLimit Jd;
		Jd = new SoftJointLimit();
		// The trailer may pitch ±11 degrees and yaw up to 100 degrees; roll is locked.
		Jd.limit = 11f;
		cj.highAngularXLimit = Jd;
		Jd.limit = -11f;
		cj.lowAngularXLimit = Jd;

		Jd.limit = 100f;
		cj.angularYLimit = Jd;

		GameDrs.transform.eulerAngles = DrsAcisi;
		rbd.centerOfMass = Vector3.up * -0.2f;

		//Dorse Pozisyon
		qq.dorBoyu = GameDrs.GetComponentInChildren<DorseNitelikleri>().dorseBoyu;
		// For example, length 13.6 and kingMesafesi 1.2 place the trailer anchor 5.6 forward of
		// its centre, at 0.1 down.
		d1 = 0.5f * qq.dorBoyu - kNit.kingMesafesi;
		cj.anchor = new Vector3(0, 0, -0.7f * kNit.aks);
		cj.connectedAnchor = new Vector3(0, -0.1f, d1);
	}
	public void DorseBirak()
	{
		dorseDr = 0;
		qq.gorNo = 0;
		qq.dorBagPos = Vector3.up * 1000;
		maxHzHesapla(0.3f, 0f);//Yükü boşalttık ...
		// Uses the joint added at activation, shadowing the field.
		ConfigurableJoint cj = gameObject.GetComponent<ConfigurableJoint>();

		//-----------------------------------------
		cj.connectedBody.name = "DorseTes";
		cj.connectedBody.transform.tag = "Untagged";
		// The dropped trailer is frozen, parented under Slots, and gets its landing leg collider
		// back.
		cj.connectedBody.GetComponent<Rigidbody>().isKinematic = true;
		cj.connectedBody.transform.SetParent(GameObject.Find("Slots").transform);
		cj.connectedBody.GetComponent<DorseYapilandirIslet>().dorseDr = 0;

		Transform ayak = cj.connectedBody.transform.GetChild(0).Find("Ayak").transform;
		ayak.GetComponent<BoxCollider>().enabled = true;
		ayak.localEulerAngles = new Vector3(0, 90, 0);

		//-----------------------------------------
		cj.connectedBody = null;
		cj.xMotion = ConfigurableJointMotion.Free;
		cj.yMotion = ConfigurableJointMotion.Free;
		cj.zMotion = ConfigurableJointMotion.Free;

		cj.angularXMotion = ConfigurableJointMotion.Free;
		cj.angularYMotion = ConfigurableJointMotion.Free;
		cj.angularZMotion = ConfigurableJointMotion.Free;

		rbd.centerOfMass = Vector3.up * -0.2f;
	}
	public void DorseDestroy()
	{  //Dorse Kazayla Kırılırsa
		dorseDr = 0; qq.gorNo = 0;
		maxHzHesapla(0.3f, 0f); //Yükü boşalttık ...
		// Destroys the trailer object before freeing the joint.
		Destroy(cj.connectedBody.gameObject);

		cj.connectedBody = null;
		cj.xMotion = ConfigurableJointMotion.Free;
		cj.yMotion = ConfigurableJointMotion.Free;
		cj.zMotion = ConfigurableJointMotion.Free;

		cj.angularXMotion = ConfigurableJointMotion.Free;
		cj.angularYMotion = ConfigurableJointMotion.Free;
		cj.angularZMotion = ConfigurableJointMotion.Free;

		rbd.centerOfMass = Vector3.up * -0.2f;
	}
	//------------------Ses------------------
	void sesleriYukle()
	{
		// Three 2D one-shot sources; sinyalSesiVer plays 0 or 1.
		sesler = new AudioSource[3];
		sesSet(0, "sinyalTik");
		sesSet(1, "sinyalTok");
		sesSet(2, "tis1");

		marsSesi = gameObject.AddComponent<AudioSource>();
		SesOnYukle(marsSesi, false, 0f);
		// The starter plays the first 1.8 s of mars1.
		marsSesi.clip = sesBolumuYukle("mars1", 0f, 1.8f);
	}
	void SesOnYukle(AudioSource ses, bool lp, float sb)
	{
		ses.loop = lp;
		// 0 is 2D and 1 is 3D; only the engine uses 3D.
		ses.spatialBlend = sb; //3d ve ya 2d ses seviyesi
		ses.playOnAwake = false;
		ses.rolloffMode = AudioRolloffMode.Logarithmic;
		ses.spread = 180;
		ses.minDistance = 10;
		ses.maxDistance = 100;
		ses.pitch = 1;
		ses.volume = 1;
	}
	//-----------------
	void kornaStart()
	{
		korna = true;
		korSesA.Play();
		// The looping part B starts once part A's length has passed.
		Invoke("ortaSes", kDelay);
	}
	void kornaStop()
	{
		korna = false;
		CancelInvoke("ortaSes");
		// The tail C plays only if part A has already finished, so a short tap gets no tail.
		if (!korSesA.isPlaying) korSesC.Play();
		if (korSesA.isPlaying) korSesA.Stop();
		if (korSesB.isPlaying) korSesB.Stop();
	}
	void ortaSes()
	{
		korSesB.Play();
	}
	//-----------------
	void KornaSesiYukle()
	{
		korSesA = gameObject.AddComponent<AudioSource>();
		SesOnYukle(korSesA, false, 0);
		korSesB = gameObject.AddComponent<AudioSource>();
		SesOnYukle(korSesB, true, 0);
		korSesC = gameObject.AddComponent<AudioSource>();
		SesOnYukle(korSesC, false, 0);

		KornaSesiSec(PlayerPrefs.GetInt("Aksesuarkorna"));
	}

	public void KornaSesiSet(int kn)
	{
		// Previewing a horn turns vehicle physics off and plays it for 0.7 s.
		aktif = false;
		if (korna) kornaStop();
		KornaSesiSec(kn);
		kornaStart();
		CancelInvoke("kornaStop");
		Invoke("kornaStop", 0.7f);
	}
	//Korna
	public void KornaSesiSec(int n)
	{
		// Returns until KornaSesiYukle has created the sources.
		if (korSesA == null) return;
		//haragani
		if (n == 0) kornaYukle(0, 2, 0f, .02f, .08f, 2.1665f, 10f, .01f);
		//batman
		if (n == 1) kornaYukle(1, 2, 0f, .1f, .24f, 1.61314f, 10f, 0.2f);
		//kum saati
		if (n == 3) kornaYukle(3, 2, 0f, .1f, .42792f, .42857f, 10f, 0.2f);
		//tıs
		if (n == 2) kornaYukle(6, 1, 0f, .33f, .329f, .0577f, 10f, .46f);
	}
	void kornaYukle(int no, int pit, float s1, float t1, float s2, float t2, float s3, float t3)
	{
		// A, B and C are consecutive windows of one clip; C is asked from 10 s and sesBolumuYukle
		// pulls it back inside the clip.
		kDelay = t1; //delay to second part
		string kName = "korna" + no;
		korSesA.clip = sesBolumuYukle(kName, s1, t1);
		korSesB.clip = sesBolumuYukle(kName, s2, t2);
		korSesC.clip = sesBolumuYukle(kName, s3, t3);
		// Pitch 2 plays the segment at double speed.
		korSesA.pitch = pit;
		korSesB.pitch = pit;
		korSesC.pitch = pit;
	}
	//Tıkırtı ses
	void sesSet(int i, string nm)
	{
		sesler[i] = gameObject.AddComponent<AudioSource>();
		sesler[i].clip = Resources.Load("Sesler/" + nm) as AudioClip;
		SesOnYukle(sesler[i], false, 0);
	}
	//Motor
	void motorSesiYukle()
	{
		motorSesi = gameObject.AddComponent<AudioSource>();
		SesOnYukle(motorSesi, true, 1);
		pitMin = kNit.pitchMin;
		pitMax = kNit.pitchMax;
		motorSesi.clip = sesBolumuYukle("motor" + kNit.clipNo, kNit.sesStart, kNit.sesTime);
		motorSesi.volume = 0;
		motorSesi.pitch = 0;
	}
	AudioClip sesBolumuYukle(string nm, float baslangic, float sure)
	{
		AudioClip clip = Resources.Load("Sesler/" + nm) as AudioClip;
		fulTime = clip.length;
		// The window is forced inside the clip: for a 3 s clip, a start of 10 with 0.3 length
		// becomes 2.7. The clamped values are also stored in sesSuresi and startZam.
		if (baslangic + sure > fulTime) baslangic = fulTime - sure;
		baslangic = Mathf.Clamp(baslangic, 0, fulTime - 0.1f);
		sure = Mathf.Clamp(sure, 0.01f, fulTime - baslangic);
		sesSuresi = sure; startZam = baslangic;

		int f = clip.frequency;
		int NS = (int)(f * sure);
		// The copy is a new mono clip of sure × frequency samples, taken from the start sample.
		AudioClip newClip = AudioClip.Create("SesParcasi", NS, 1, f, false);

		float[] data = new float[NS];
		clip.GetData(data, (int)(f * baslangic));
		newClip.SetData(data, 0);
		return newClip;
	}

	//kullanılmıyor...
	void sesYarat(int f)
	{
		frekans += 0.0004f * f;
		// The frequency steps 0.0004 per unit of f and stays within 0.02–0.04 radians per sample.
		frekans = Mathf.Clamp(frekans, 0.02f, 0.04f);

		int SS = motorSesi.clip.samples;

		float[] musc = new float[SS];
		for (int i = 0; i < SS; i++)
		{
			// Overwrites the whole engine clip with a cosine of amplitude 5.
			musc[i] = Mathf.Cos(i * frekans) * 5;
		}
		motorSesi.clip.SetData(musc, 0);
	}
	//kullanılmıyor
	AudioClip MakeSubclip(AudioClip clip, float start, float stop)
	{
		int f = clip.frequency;
		// Same copy as sesBolumuYukle, but with an end time and no window adjustment.
		float len = stop - start;

		int NS = (int)(f * len);
		AudioClip newClip = AudioClip.Create("SesParcası", NS, 1, f, false);

		float[] data = new float[NS];
		clip.GetData(data, (int)(f * start));
		newClip.SetData(data, 0);
		return newClip;
	}

	//------------------Geliştirici------------------
	void gelistirici()
	{
		// Keys 1 and 2 change the step size by 0.001, between about 0.001 and 0.01 s.
		if (Input.GetKeyDown(KeyCode.Alpha1) && delTim > 0.001f) delTim -= 0.001f;
		if (Input.GetKeyDown(KeyCode.Alpha2) && delTim < 0.01f) delTim += 0.001f;
		d1 = 1f;
		// Holding Shift makes each key press move 10 steps.
		if (Input.GetKey(KeyCode.LeftShift)) d1 = 10f;
		//Bunlar clipin başlangıç ve toplam süresidir.
		if (Input.GetKeyDown("a")) sesBolumuAl(-d1, 0);
		if (Input.GetKeyDown("d")) sesBolumuAl(+d1, 0);
		if (Input.GetKeyDown("q")) sesBolumuAl(0, -d1);
		if (Input.GetKeyDown("e")) sesBolumuAl(0, +d1);
		if (Input.GetKeyDown("m"))
		{

		}
		if (Input.GetKeyDown("k"))
		{
			korSesB.Play();
		}
		if (Input.GetKeyUp("k"))
		{
			korSesB.Stop();
		}
	}
	void sesBolumuAl(float st, float tm)
	{
		// Moves the window by steps of delTim seconds and reloads korna9 into part B.
		startZam = Mathf.Clamp(startZam + st * delTim, 0f, 100f);
		sesSuresi = Mathf.Clamp(sesSuresi + tm * delTim, 0.01f, 100);
		korSesB.clip = sesBolumuYukle("korna9", startZam, sesSuresi);
		korSesB.pitch = 1f;
	}
	void kornalar()
	{
		sesno++;
		// Cycles 0 to 3, wrapping.
		if (sesno > 3) sesno = 0;
		KornaSesiSec(sesno);
	}

	public void sinyalSesiVer(int n)
	{
		if (n == 1)
		{
			// Restarts the sound if it is already playing; 1 selects the tick and any other value
			// the tock.
			if (sesler[0].isPlaying) sesler[0].Stop();
			sesler[0].Play();
		}
		else
		{
			if (sesler[1].isPlaying) sesler[1].Stop();
			sesler[1].Play();
		}
	}

	void OnGUIi()
	{
		if (qq.ekrNo == 12)
		{
			// Scales the clip to a 1000-pixel bar and draws the selected window over it.
			d1 = 1000 / fulTime;
			GUI.Box(new Rect(160, 320, fulTime * d1, 20), "" + fulTime.ToString("0.00") + " (d:" + delTim.ToString("0.000") + ")");
			GUI.Box(new Rect(160 + startZam * d1, 314, sesSuresi * d1, 32), "");
		}
	}
}
