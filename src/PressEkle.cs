/*
 * Mirrors pointer press state into qq.prsGor at index pNo. Pointer up and pointer exit both
 * release it. Only pNo 3 and 4 also tint the RawImage.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PressEkle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	public int pNo;
	qq qq;

	void Start ()
	{
		qq=GameObject.Find ("AracOrganize").GetComponent<qq> ();
	}

	public void OnPointerDown (PointerEventData data)
	{
		renkSet (true);
	}

	public void OnPointerUp (PointerEventData data)
	{
		renkSet (false);
	}

	public void OnPointerExit (PointerEventData data)
	{
		renkSet (false);
	}

	void renkSet (bool bl)
	{
		// pNo must be below 7, the array size that qq.Start allocates.
		qq.prsGor [pNo]=bl;
		if (pNo > 2 && pNo < 5) {
			if (bl) {
				transform.GetComponent<RawImage> ().color=new Color (0.7f, 1f, 0.7f);
			} else {
				transform.GetComponent<RawImage> ().color=Color.white;
			}
		}
	}
}
