/*
 * Moves one traffic light toward targetState, which other code sets: when it differs from
 * currentState and no change is running, a timed change starts. Going red shows yellow and enables
 * the collider, then red after 2 seconds; going green shows yellow and disables the collider, then
 * green after 1.3 seconds.
 */
using UnityEngine;

public class TrafficLightController : MonoBehaviour
{
    bool processBitti=true;
    public int targetState; // 0 kirmizi, 1 yesil
    Transform redLight;
    Transform yellowLight;
    Transform greenLight;
    Transform coll;
    float onPos; // Acik konumu
    float offPos; // Kapali konumu
    int currentState; // 0 kirmizi, 1 yesil konumu
    // Start is called before the first frame update
    void Start()
    {
        redLight=transform.Find("Kirmizi");
        yellowLight=transform.Find("Sari");
        greenLight=transform.Find("Yesil");
        coll=transform.Find("Collider");
        setYellow(false);
        setGreen(false);
    }

    // Update is called once per frame
    void Update()
    {
        checkState();
    }

    void checkState(){
        // processBitti stays false until the delayed step finishes, so a targetState change made
        // mid-transition is acted on only afterwards.
        if(targetState != currentState && processBitti){
            processBitti=false;
            if(targetState==0)
            {
                kirmiziyaGecisiBaslat();
            }
            else{yesileGecisiBaslat();}

        }
    }
    void setRed(bool isOn){
        redLight.gameObject.SetActive(isOn);
    }
    void setYellow(bool isOn){
        yellowLight.gameObject.SetActive(isOn);
    }
    void setGreen(bool isOn){
        greenLight.gameObject.SetActive(isOn);
    }
    void kirmiziyaGecisiBaslat(){
        setGreen(false);
        setYellow(true);
        coll.gameObject.SetActive(true);
        Invoke("kirmiziyaGec",2f);
    }
    void yesileGecisiBaslat(){
        setYellow(true);
        coll.gameObject.SetActive(false);
        // Invoke finds the method by name, so renaming yesileGec or kirmiziyaGec silently stops
        // the change.
        Invoke("yesileGec",1.3f);
    }
    void kirmiziyaGec(){
        setYellow(false);
        setRed(true);
        currentState=0;
        processBitti=true;
    }
    void yesileGec(){
        setRed(false);
        setYellow(false);
        setGreen(true);
        currentState=1;
        processBitti=true;
    }
}
