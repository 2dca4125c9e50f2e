/*
 * Turns the object to face the main camera every frame and bobs its first child up and down by 0.1
 * units.
 */
using UnityEngine;

public class KamerayaBak : MonoBehaviour
{
    private Transform cam, childOk;

    void Start()
    {
        cam = Camera.main.transform;
        childOk = transform.GetChild(0);
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(cam);
        childOk.localPosition = Vector3.up * 0.1f * Mathf.Sin(Time.time * 6);
    }
}
