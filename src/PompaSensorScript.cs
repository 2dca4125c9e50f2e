/*
 * Picks random fuel prices once when the component starts and writes each price as two-decimal
 * text onto a pair of TextMesh displays. It then opens or closes the fuel menu on the shared
 * MenuYonet when a collider enters or leaves the trigger, if that collider's parent has a child
 * named KTObjesi. Only the diesel price is passed to the menu.
 */
using UnityEngine;

public class PompaSensorScript : MonoBehaviour
{
    public GameObject dizel, dizel2, euroDizel, euroDizel2, benzin, benzin2, lpg, lpg2;
    TextMesh tm;
    MenuYonet menuYonet;
	private int dizelFiyat;

    // Start is called before the first frame update
    void Start()
    {
		// Prices are integer hundredths, and integer Random.Range excludes its upper bound, so
		// diesel is 590..604, shown as 5.90 to 6.04.
		dizelFiyat=Random.Range(590,605);

		tm = dizel.GetComponent<TextMesh>();
		tm.text=generatePriceText(dizelFiyat);
		tm = dizel2.GetComponent<TextMesh>();
		tm.text=generatePriceText(dizelFiyat);
		
		// Euro diesel is diesel plus 4..9 and petrol is euro diesel plus 15..29, so the three
		// always rise in that order; LPG is drawn on its own.
		int euroDizelFiyat=dizelFiyat+Random.Range(4,10);
		tm = euroDizel.GetComponent<TextMesh>();
		tm.text=generatePriceText(euroDizelFiyat);
		tm = euroDizel2.GetComponent<TextMesh>();
		tm.text=generatePriceText(euroDizelFiyat);
		
		int benzinFiyat=euroDizelFiyat+Random.Range(15,30);
		tm = benzin.GetComponent<TextMesh>();
		tm.text=generatePriceText(benzinFiyat);
		tm = benzin2.GetComponent<TextMesh>();
		tm.text=generatePriceText(benzinFiyat);

		int lpgFiyat=Random.Range(310,350);
		tm = lpg.GetComponent<TextMesh>();
		tm.text=generatePriceText(lpgFiyat);
		tm = lpg2.GetComponent<TextMesh>();
		tm.text=generatePriceText(lpgFiyat);
		
		menuYonet=GameObject.Find("AracOrganize").GetComponent<MenuYonet>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    string generatePriceText(int price)
	{
		string str="";
		// Pads the hundredths to two digits: 603 gives "6.03" rather than "6.3", and 598 gives
		// "5.98".
		if(price%100<10)
		{
			return str+(price/100)+".0"+(price%100);
		}else{
			return str+(price/100)+"."+(price%100);
		}	
	}

	void OnTriggerEnter(Collider other)
	{
		//1:Kamyon 
		if (other.transform.parent.Find("KTObjesi"))
		{
			// The cast to float comes before the division, so 597 becomes 5.97 rather than integer
			// 5.
			menuYonet.petrolMenuIste((float)dizelFiyat/100);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.transform.parent.Find("KTObjesi"))
		{
			menuYonet.petrolMenuKapat();
		}
	}
}
