using UnityEngine;

/// <summary>
/// Shows this object's z rotation as a rounded number on a TextMesh, so the needle angle doubles as
/// the digital reading.
/// </summary>
public class HizAnalogToDigital : MonoBehaviour
{
    public GameObject digitalGosterge;
    private TextMesh tm;

    // Start is called before the first frame update
    void Start()
    {
        tm = digitalGosterge.GetComponent<TextMesh>();
        // The text refreshes every half second, after a one-second delay, not every frame.
        InvokeRepeating("updateNumber", 1f, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void updateNumber()
    {
        // localEulerAngles.z is always 0 to 360, so the readout never shows a negative value.
        tm.text = Mathf.Round(transform.localEulerAngles.z).ToString();
    }
}
