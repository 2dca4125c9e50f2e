/*
 * Copies the inspector-set gNo into the shared qq.gorNo each time this object's Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButClick : MonoBehaviour
{
	public int gNo;
	qq qq;
	// Use this for initialization
	void Start ()
	{
		qq=GameObject.Find ("AracOrganize").GetComponent<qq> ();
		GetComponent<Button> ().onClick.AddListener (kliklendiginde);
	}

	void kliklendiginde ()
	{
		qq.gorNo = gNo;
	}
}
