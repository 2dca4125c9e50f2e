/*
 * Drives one exhaust particle emitter from the shared qq object. When qq.arac changes and the
 * matching "Cekici" object exists, the emitter reparents and positions itself on that object.
 * After that, each physics step scales emission by how far qq.dmn rises above 1.
 */
using UnityEngine;

public class EgzDumani : MonoBehaviour
{
	qq qq;
	public int dNo;
	int ar;
	bool tek;
	ParticleSystem parSis;
	ParticleSystem.MainModule mm;

	// Use this for initialization
	void Start ()
	{
		qq=GameObject.Find ("AracOrganize").GetComponent<qq> ();
		parSis=GetComponent<ParticleSystem> ();
		mm=parSis.main;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void FixedUpdate ()
	{
		// A change of qq.arac moves this emitter onto the new truck, once that truck is built.
		if (ar != qq.arac && GameObject.Find ("Cekici"+qq.arac)) {
			aktifAracaSet ();
		}
		if (tek) {
			return;
		}
		if (qq.dmn > 1f) {
			dumanVer ();
		}
		if (qq.dmn < 1f) {
			parSis.emissionRate=0f;
		}
	}

	void aktifAracaSet ()
	{
		tek=false;
		// Resets the shared level, so smoke on the new truck starts from zero.
		qq.dmn=0f;
		ar=qq.arac;
		dumanAc (false);
		if (ar < 1) {
			return;
		}
		if (ar>3) {
			return;
		}
		// On trucks 1 and 2, an emitter with negative dNo is left disabled, and tek stops all
		// later FixedUpdate work for it.
		if (ar<3 && dNo<0) {
			tek=true;
			return;
		}
		Transform aract=GameObject.Find ("Cekici"+ar).transform;
		transform.parent=aract;
		transform.localEulerAngles=new Vector3 (0f, 180-6*dNo, 0f);
		Vector3 dp=Vector3.zero;
		if (ar == 1) {
			dp=new Vector3 (1.3f*dNo, 3.3f, 2.6f);
		}
		if (ar == 2) {
			dp=new Vector3 (1.3f*dNo, 3.3f, 2.6f);
		}
		if (ar == 3) {
			dp=new Vector3 (1.3f*dNo, 3.3f, 1.24f);
		}
		transform.localPosition=dp;
		dumanAc (true);	
	}

	void dumanVer ()
	{
		// For example, dmn 1.5 gives fs 0.5, a lifetime clamped to 0.2, speed 8, and a rate of 25
		// plus ar.
		float fs=Mathf.Clamp01 (qq.dmn-1f);
		mm.startLifetime=Mathf.Clamp (fs-0.3f, 0.2f, 1f);
		mm.startSpeed=6f+4f*fs;
		parSis.emissionRate=50f*fs+ar;
	}

	void dumanAc (bool enb)
	{
		var em=parSis.emission;
		em.enabled=enb;
	}
}
