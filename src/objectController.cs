using UnityEngine;

/// <summary>
/// Test controller: W drives forward at 21 units per second, A and D turn 1 degree per frame.
/// </summary>
public class objectController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("w"))
        {
			transform.position+=21*transform.forward*Time.deltaTime;
        }

        if (Input.GetKey("a"))
        {
			transform.Rotate(new Vector3(0,-1,0));
        }

        if (Input.GetKey("d"))
        {
			transform.Rotate(new Vector3(0,1,0));
        }
    }
}
