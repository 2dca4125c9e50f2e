using UnityEngine;

public class TrafficLightSwitcher : MonoBehaviour
{
    int numLights; //TrafficLightsda bulunan TrafficDirek say?s?
    int currentLight; //?uan konum
    TrafficLightController[] tlc;
    // Start is called before the first frame update
    void Start()
    {
        numLights=transform.childCount;
        tlc=new TrafficLightController[numLights];
        for(int i=0;i<numLights;i++){
            tlc[i]=transform.GetChild(i).GetComponent<TrafficLightController>();
        }
        // currentLight starts at 0, so child 1 turns green first, or child 0 if only one child
        // exists.
        turnNextLightGreen();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void turnCurrentLightRed(){
        tlc[currentLight].targetState=0;
        // Each light gets 15 seconds green, then the next turns green 3 seconds after the red
        // request.
        Invoke("turnNextLightGreen",3f);
    }
    void turnNextLightGreen(){
        if(currentLight<numLights-1){
            currentLight++;
        }else{currentLight=0;}
        tlc[currentLight].targetState=1;
        Invoke("turnCurrentLightRed",15f);
    }
}
