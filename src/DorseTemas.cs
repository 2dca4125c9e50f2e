/*
 * Receives collision-enter callbacks for its GameObject; the handler body is empty.
 */
using UnityEngine;

public class DorseTemas : MonoBehaviour
{
	void OnCollisionEnter (Collision coll)
	{
	}
}
