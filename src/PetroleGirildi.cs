/*
 * On collision, disables this object's BoxCollider, so that collider reports no further contacts.
 */
using UnityEngine;

public class PetroleGirildi : MonoBehaviour
{
	void OnCollisionEnter (Collision coll)
	{	
		MenuYonet myz=GameObject.Find ("AracOrganize").transform.GetComponent<MenuYonet> ();
		gameObject.GetComponent<BoxCollider> ().enabled=false;
	}
}
