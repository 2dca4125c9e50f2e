/*
 * On pointer down, writes gNo into the shared qq.gorNo, then highlights this RawImage according to
 * tip. Tip 1 marks a single selection by renaming objects to and from "SeciliButon1". Tip 2
 * records the selection by storing this object's name in qq.secBut2. Any other tip value only sets
 * gorNo.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickEkle : MonoBehaviour, IPointerDownHandler
{
	public int gNo;
	public int tip;
	qq qq;

	void Start ()
	{
		qq=GameObject.Find ("AracOrganize").GetComponent<qq> ();
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		qq.gorNo = gNo;

		if (tip == 1) {
			renkDegis1 ();
		}
		if (tip == 2) {
			renkDegis2 ();
		}
	}

	void renkDegis1 ()
	{
		if (GameObject.Find ("SeciliButon1")) {
			GameObject sbut=GameObject.Find ("SeciliButon1");
			// Renaming frees the name, so the later Find of "SeciliButon1" matches only this
			// object.
			sbut.name="abc";
			sbut.transform.GetComponent<RawImage> ().color=Color.white;
		}
		renkBeyaz ();
		transform.name="SeciliButon1";
		transform.GetComponent<RawImage> ().color=new Color (0.7f, 1f, 0.7f);
	}

	void renkDegis2 ()
	{
		renkBeyaz ();
		qq.secBut2=transform.name;
		transform.GetComponent<RawImage> ().color=new Color (0.6f, 1f, 0.6f);
	}

	void renkBeyaz ()
	{
		if (GameObject.Find (qq.secBut2)) {
			GameObject sbut2=GameObject.Find (qq.secBut2);
			sbut2.transform.GetComponent<RawImage> ().color=Color.white;
		}
	}
}
