using UnityEngine;

public class KlvAnim : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The step per frame grows with Time.time, so the spin speeds up over time and depends on
		// frame rate.
		transform.Rotate (new Vector3 (0f, Time.time, 0f));
	}
}
