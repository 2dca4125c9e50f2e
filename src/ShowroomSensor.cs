using UnityEngine;

public class ShowroomSensor : MonoBehaviour
{
    MenuYonet menuYonet;
    // Start is called before the first frame update
    void Start()
    {
        // Throws at start if the scene has no AracOrganize object.
        menuYonet=GameObject.Find("AracOrganize").GetComponent<MenuYonet>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other){
        // Only colliders whose parent has a child named KTObjesi count.
        if(other.transform.parent!=null && other.transform.parent.Find("KTObjesi")){
            menuYonet.GaleriyiGezMsj1();
        }
    }
}
