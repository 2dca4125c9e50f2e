/*
 * Swings two door transforms open while something stays in this object's trigger, and shut when a
 * collider leaves it. Update eases both doors toward their target angles at a rate of 2 ×
 * deltaTime, so they approach smoothly. Only the z target changes, between 90 open and 0 closed.
 */
using UnityEngine;

public class KapiKontrol : MonoBehaviour
{
    public Transform kapi1, kapi2;
    private bool kapiAcik;
    private Vector3 targetRot1, targetRot2;

    void Start()
    {
        targetRot1 = new Vector3(0, kapi1.transform.localEulerAngles.y, 0);
        targetRot2 = new Vector3(0, kapi2.transform.localEulerAngles.y, 0);
    }

    // Update is called once per frame
    void Update()
    {
        kapi1.transform.localEulerAngles = Vector3.Lerp(kapi1.transform.localEulerAngles, targetRot1, 2 * Time.deltaTime);
        kapi2.transform.localEulerAngles = Vector3.Lerp(kapi2.transform.localEulerAngles, targetRot2, 2 * Time.deltaTime);
    }

    private void OnTriggerStay(Collider other)
    {
        // The flag keeps repeated trigger-stay calls from resetting the targets on every physics
        // step.
        if (!kapiAcik)
        {
            kapiyiAc();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        kapiyiKapat();
    }

    private void kapiyiAc()
    {
        kapiAcik = true;
        targetRot1.z = 90;
        targetRot2.z = 90;
    }

    private void kapiyiKapat()
    {
        kapiAcik = false;
        targetRot1.z = 0;
        targetRot2.z = 0;
    }
}
