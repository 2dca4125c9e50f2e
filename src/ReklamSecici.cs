/*
 * Shows one of several billboard textures and remembers which index is showing. Start picks a
 * random texture unless yukCesidiSec has already set an index, and yukCesidiOku reports the
 * current choice.
 */
using UnityEngine;

public class ReklamSecici : MonoBehaviour
{
    public Texture2D[] reklamResimleri;
    public GameObject reklamPanosu;

    public string[] yukIsimleri;
    public string[] yukIsimleriIng;

    public int[] yukTonaji;

    /// <summary>
    /// -1 means nothing has been chosen, and it stays -1 if reklamResimleri is empty.
    /// </summary>
    int guncelYukCesidi=-1;


    // Start is called before the first frame update
    void Start()
    {
        if(guncelYukCesidi==-1)
        {
	        int length=reklamResimleri.Length;
	        if(length>0)
			{
				guncelYukCesidi=Random.Range(0,length);
				reklamPanosu.GetComponent<Renderer>().material.mainTexture=reklamResimleri[guncelYukCesidi];
			}
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void yukCesidiSec(int yukCesidi)
    {
        guncelYukCesidi=yukCesidi;
        // The index must lie within reklamResimleri.
        reklamPanosu.GetComponent<Renderer>().material.mainTexture=reklamResimleri[guncelYukCesidi];
    }

    public int yukCesidiOku()
    {
        return guncelYukCesidi;
    }

}
