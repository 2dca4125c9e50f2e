/*
 * Streams the road network around the player car, building road segments and intersections as the
 * car nears them and destroying them once it has passed. Each frame, updateRoads slides two
 * segment indices (endPoint1 and endPoint2) along the current road's point list. When an index
 * reaches a road end, checkCurrentRoad moves the car onto a connected road. Every 10 s,
 * checkCenterDistance shifts the world back toward the origin and adds to merkezlemeOffseti. That
 * offset is subtracted from world positions before they are compared with map data, and added to
 * every newly built object. trafficController spawns traffic at the streamed edges, and the car's
 * road, segment and yaw are saved to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class mapManager : MonoBehaviour
{	
	private RoadGenerator yolyap;
	private Harita oyunHaritasi;
	private Transform car;	
	// 0.kucuk araba, 1.kagit_top, 2.kutu_top, 3.siyah_araba, 4.Bus, 5.Truck
	public Transform[] carPrefabs;
	private int closeToInter;
	private int currentRoadID;
	private int endPoint1;
	private int endPoint2;
	/// <summary>
	/// An end index moves outward once the car is within this distance of its point, and moves back
	/// once the point one step inward is farther than this.
	/// </summary>
	private int yakinMesafe=240; // En fazla bu kadar yakin olacak yoldaki noktalar arasi
	private int totalNumCars;
	public bool arabaUret;
	/// <summary>
	/// A nodeList index, stepped by the g and t keys in changeCity.
	/// </summary>
	private int sehirDegistir;
	
	/// <summary>
	/// The map stays in its original coordinates, so map position = world position − this offset; y
	/// is always 0.
	/// </summary>
	private Vector3 merkezlemeOffseti=new Vector3(0f,0f,0f);
	
	//Kullanicinin tarafindan belirlenen trafik yogunlugu
	private int trafikYogunlugu=2;
	/// <summary>
	/// Level 1 selects fewer cars and slower spawning in trafficController, level 3 more and
	/// faster, and any other value the middle setting.
	/// </summary>
	public void trafikYogunluguAyarla(int yogunluk) 
	{
		trafikYogunlugu=yogunluk;
	}
	        
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the traffic level falls
	/// back to 2 and the saved position reads as segment 0.
	/// </summary>
	void Start ()
	{
		// 1: kolay, 2: orta, 3:zor
		trafikYogunlugu=PlayerPrefs.GetInt("Kyt76");
		// trafik yoğunluğunu 2 yapıyoruz
		if(trafikYogunlugu==0){trafikYogunlugu=2;}
		closeToInter=-1; //Hicbir kavsaga yakin olmadigimizi belirtmek icin
		// oku(1..3) reads back the road id, segment index and yaw that updateRoads stores through
		// kaydet.
		currentRoadID=oku(1); //Yolu oda oda sahneye almak icin kullanilan variable
		int temp=oku(2);
		int tempAngle=oku(3);
		// A saved segment of 0 means no save exists, because kaydet only stores segments above 4;
		// road 18, segment 23 and angle 0 are then used.
		if(temp==0)
		{
			currentRoadID=18;
			temp=23;
			tempAngle=0;
		}
		// The two end indices start one segment on each side of the car, matching the three
		// segments built below.
		initEndPoints(temp);
		// Both components are looked up before initPosition and loadSideObjects, which read
		// oyunHaritasi.
		yolyap=GameObject.Find( "YonetimMerkezi").GetComponent<RoadGenerator>(); //Sahnedeki yol yapim objesi
		oyunHaritasi=GameObject.Find( "YonetimMerkezi").GetComponent<Harita>(); //Sahnedeki Oyun Haritasi objesi
		initPosition(temp,tempAngle); //Arabayi baslangic pozisyonuna koymak icin
		oyunHaritasi.loadSideObjects(currentRoadID); //Yolun etrafindaki objeleri ilkleme
		// addRoadSegment reads the points on both sides of its index, so temp must lie between 2
		// and Length−3; saved values (5..Length−6) satisfy this.
		addRoadSegment(currentRoadID, temp-1); //Oyuncunun arkasindaki
		addRoadSegment(currentRoadID, temp); //Oyuncunun tam oldugu
		addRoadSegment(currentRoadID, temp+1); //Oyuncunun onundeki

		if (arabaUret)
		{
			trafficController();
		}
		
		// First run after 0.5 s, then every 10 s.
		InvokeRepeating("checkCenterDistance",0.5f,10f);
	}
	
	void changeCity()
	{
		// Clears all streamed roads and intersections and frees Harita's six side-object slots. It
		// then restarts on the first road connected to node sehirDegistir (g steps forward, t
		// back).
		if(Input.GetKeyDown("g") || Input.GetKeyDown("t"))
		{
			oyunHaritasi.road1ID=-1;
			oyunHaritasi.road2ID=-1;
			oyunHaritasi.road3ID=-1;
			oyunHaritasi.road4ID=-1;
			oyunHaritasi.road5ID=-1;
			oyunHaritasi.road6ID=-1;
			// Yollari silme
			GameObject[] Yollar;
			Yollar=GameObject.FindGameObjectsWithTag("Roads");
			foreach (GameObject yol in Yollar){
            	Destroy(yol);
         	}

         	GameObject[] Kavsaklar;
			Kavsaklar=GameObject.FindGameObjectsWithTag("Kavsak");
			foreach (GameObject Kavsak in Kavsaklar){
            	Destroy(Kavsak);
         	}
         	if(Input.GetKeyDown("g"))
         	{
         		sehirDegistir++;
         	}else{
         		sehirDegistir--;
         	}
         	Debug.Log(""+sehirDegistir);
			closeToInter=-1;
			// Column 1 of connections holds a road id.
			currentRoadID=oyunHaritasi.nodeList[sehirDegistir].connections[0,1];
			int temp;
			int temp2=oyunHaritasi.roadList[currentRoadID].pos.Length;
			// Starts near whichever end of the road touches the node: with 30 points and the node
			// nearest the last point, temp = 23; otherwise temp = 5.
			if((oyunHaritasi.roadList[currentRoadID].pos[0]-oyunHaritasi.nodeList[sehirDegistir].pos).magnitude>
				(oyunHaritasi.roadList[currentRoadID].pos[temp2-1]-oyunHaritasi.nodeList[sehirDegistir].pos).magnitude)
			{
				temp=temp2-7;
			}else{
				temp=5;
			}
			initEndPoints(temp);
			// Placed at height 20 and shifted by the offset so the car lands in the current world
			// frame.
			car.parent.position=new Vector3(oyunHaritasi.roadList[currentRoadID].pos[temp].x,
				20,oyunHaritasi.roadList[currentRoadID].pos[temp].y)+merkezlemeOffseti;
			// Etraftaki yerel objeler
			oyunHaritasi.loadSideObjects(currentRoadID);
			addRoadSegment(currentRoadID, temp-1);
			addRoadSegment(currentRoadID, temp);
			addRoadSegment(currentRoadID, temp+1);
		}
	}
	
	void initEndPoints(int currentRoadSegment)
	{
		endPoint1 = currentRoadSegment-1;
		endPoint2 = currentRoadSegment+1;
	}

	public Vector3 getOffset()
	{
		return merkezlemeOffseti;
	}

	/// <summary>
	/// Places the car on a quadratic Bezier built from the midpoint between the previous and
	/// current points, the current point, and the midpoint between the current and next points. Its
	/// t = 0.5 point therefore lies on the drawn curve of that segment.
	/// </summary>
	void initPosition (int currentRoadSegment, int kamyonAngle) //KARAKTERIN POZISYONU YOLUN TAM ORTASI OLMAMALI
	{
		car = GameObject.Find("car").transform; //Controllu obje
		
		Vector2 a;
		Vector2 b;
		Vector2 c;
		if (currentRoadSegment==1)
		{
			a=oyunHaritasi.roadList[currentRoadID].pos[0];
			b=oyunHaritasi.roadList[currentRoadID].pos[1];
			c=(oyunHaritasi.roadList[currentRoadID].pos[1]+oyunHaritasi.roadList[currentRoadID].pos[2])/2f;
		}else if (currentRoadSegment==oyunHaritasi.roadList[currentRoadID].pos.Length-1)
		{
			a=(oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment-1]+oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment])/2f;
			b=oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
			c=oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment+1];
		}else{
			a=(oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment-1]+oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment])/2f;
			b=oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
			c=(oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment]+oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment+1])/2f;
		}
		Vector2 point=Bezier(0.5f, a, b, c);
		// The tangent is approximated by the difference between the points at t = 0.53 and t =
		// 0.47.
		Vector2 direction=Bezier(0.53f, a, b, c)-Bezier(0.47f, a, b, c);
		// Turns the saved Unity yaw (clockwise from +z) into a 2D heading: yaw 0 rotates (1,0) by
		// 90° to (0,1), which is +z because map y maps to world z.
		Vector2 kamyonVektoru=rotateVector(Vector2.right,90-kamyonAngle);
		float dotProductKV=Vector2.Dot(direction, kamyonVektoru);
		car.position=new Vector3(point.x,0,point.y);
		// The sign of the dot product picks whichever of the two road directions agrees with the
		// saved heading.
		if(dotProductKV>0)
		{
			car.LookAt(new Vector3(car.position.x+direction.x,car.position.y,car.position.z+direction.y));
		}else{
			car.LookAt(new Vector3(car.position.x-direction.x,car.position.y,car.position.z-direction.y));
		}
		
		car.position+=2f*car.right;
		GameObject.Find("AracOrganize").GetComponent<MenuYonet>().KapanisGibiAc();
	}

	Vector2 rotateVector(Vector2 v, float angle)
    {
		// Counter-clockwise rotation by an angle in degrees.
		return new Vector2(v.x*cos(angle)-v.y*sin(angle),v.x*sin(angle)+v.y*cos(angle));
    }

	float sin(float a)
	{
		return Mathf.Sin(a*Mathf.Deg2Rad);
	}

	float cos(float a)
	{
		return Mathf.Cos(a*Mathf.Deg2Rad);
	}

	/// <summary>
	/// De Casteljau evaluation: two lerps, then a lerp between their results.
	/// </summary>
	Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c)
    {	
		var ab = Vector2.Lerp(a, b, t);
		var bc = Vector2.Lerp(b, c, t);
		return Vector2.Lerp(ab, bc, t);
    }

	void Update ()//Sadece arabanin mevcut yolu uzerindeki pozisyonunu guncelliyor.
	{
		// updateRoads runs first because it sets closeToInter, which checkCurrentRoad reads in the
		// same frame.
		updateRoads();
		checkCurrentRoad();
	}

	void checkCenterDistance()
	{
		Vector3 pos=car.position;
		// Offset is the car position negated and rounded to multiples of 12 on x and 16 on z:
		// (730,0,100) gives (−732,0,−96).
		if(pos.magnitude>700)
		{
			float carX=-Mathf.Round(pos.x/12)*12;
			float carZ=-Mathf.Round(pos.z/16)*16;
			Vector3 offset=new Vector3(carX,0,carZ);
			// Accumulated so every later map lookup can subtract the total shift.
			merkezlemeOffseti+=offset;
			GameObject[] arabalar;
			arabalar=GameObject.FindGameObjectsWithTag("Cars");
			foreach (GameObject araba in arabalar)
			{
				araba.transform.position+=offset;
				carIntelligence tempCI=araba.GetComponent<carIntelligence>();
				if(tempCI!=null)
				{
					// The target waypoint is shifted along with the car so that its path stays
					// valid.
					tempCI.targetWaypoint+=offset;
				}
            }
			GameObject[] Yollar;
			Yollar=GameObject.FindGameObjectsWithTag("Roads");
			foreach (GameObject yol in Yollar)
			{
				yol.transform.position+=offset;
				
			}
			GameObject[] Kavsaklar;
			Kavsaklar=GameObject.FindGameObjectsWithTag("Kavsak");
			// Segments owned by an intersection are its children, so they move with it.
			foreach (GameObject Kavsak in Kavsaklar)
			{
				Kavsak.transform.position+=offset;
				
			}
			Camera.main.GetComponent<KameraKontrol>().v3+=offset;
		}
	}

	void checkCurrentRoad() //Istenirse kavsak alanindaki erimeye hazirlanan yollarin silinmesi buradan yapilabilir
	{
		// closeToInter is set only when an end index has reached point 0 or the last point of the
		// road.
		if(closeToInter!=-1)
		{
			Vector2 pos=new Vector2(car.position.x-merkezlemeOffseti.x,car.position.z-merkezlemeOffseti.z);
			// Within 30 units of the node, this picks the connected road whose second (or
			// second-to-last) point is nearest; roads 1000 or more units away never win.
			if((pos-oyunHaritasi.nodeList[closeToInter].pos).magnitude<30)
			{
				float minDistance=1000,distance;
				int b;
				int newRoad=currentRoadID;
				for(int i=0;i<oyunHaritasi.nodeList[closeToInter].connections.GetLength(0);i++)
				{	
					b=oyunHaritasi.nodeList[closeToInter].connections[i,1];
					if(oyunHaritasi.roadList[b].endNode1==closeToInter)
					{
						distance=(oyunHaritasi.roadList[b].pos[1]-pos).magnitude;
					}else{
						distance=(oyunHaritasi.roadList[b].pos[oyunHaritasi.roadList[b].pos.Length-2]-pos).magnitude;
					}
					if(distance<minDistance)
					{
						minDistance=distance;
						newRoad=b;
					}
				}
				// All "Roads"-tagged segments are destroyed; intersection segments are Untagged,
				// so they survive. The intersection at the old road's far end is removed.
				if(newRoad!=currentRoadID) //Yeni bir yola girildi
				{
					GameObject[] tm;
					tm = GameObject.FindGameObjectsWithTag("Roads");
					if(tm!=null)
					{
                    	for(int i=0;i<tm.Length;i++)
						{
							Destroy(tm[i]);
						}
                	}
					GameObject tempKavsak;
					int tempKavsakID;
					// The far node is whichever end of the old road is not closeToInter.
					if(closeToInter==oyunHaritasi.roadList[currentRoadID].endNode1)
					{
						tempKavsakID=oyunHaritasi.roadList[currentRoadID].endNode2;
					}else{
						tempKavsakID=oyunHaritasi.roadList[currentRoadID].endNode1;
					}
					tempKavsak = GameObject.Find( "Kavsak"+tempKavsakID);
					if(tempKavsak!=null)
					{
						deleteIntersection(tempKavsakID);
						clearSideObjects(tempKavsakID);
					}
					// The end indices are reset to span the entered end: a 20-point road entered
					// at endNode2 gives endPoint1 = 19 and endPoint2 = 16.
					currentRoadID=newRoad;
					// currentRoadID'ye göre endpoint'ler baştan hesaplas 
					if(oyunHaritasi.roadList[currentRoadID].endNode1==closeToInter)
					{
						endPoint1=0;
						endPoint2=3;
					}else{
						endPoint1=oyunHaritasi.roadList[currentRoadID].pos.Length-1;
						endPoint2=endPoint1-3;
					}
				}
			}
		}
	}

	/// <summary>
	/// Saves only when an index moved and the midpoint lies in 5..Length−6, so a reload never
	/// starts among intersection segments; for example, indices 9 and 11 give a midpoint of 10.
	/// </summary>
	void updateRoads()
	{
		int tempEndPoint1=endPoint1;
		int tempEndPoint2=endPoint2;
		endPoint1 = updateEndPoint(endPoint1);
		endPoint2 = updateEndPoint(endPoint2);
		int temp=Mathf.RoundToInt((endPoint1+endPoint2)/2f);
		if(tempEndPoint1!=endPoint1 || tempEndPoint2!=endPoint2)
		{
			if (temp>4 && temp<oyunHaritasi.roadList[currentRoadID].pos.Length-5)
			{
				kaydet(1,currentRoadID);
				kaydet(2,temp);
				// Yaw is stored in whole degrees and read back as tempAngle.
				kaydet(3,(int)car.eulerAngles.y);
			}
		}
	}

	/// <summary>
	/// Builds the intersection at the node's map position plus the offset and tags it "Kavsak". For
	/// each connected road, it loads side objects unless that road is the current one, and builds
	/// the three segments nearest the node. Those segments are Untagged and parented to the
	/// intersection, so road cleanup by tag skips them and they are destroyed along with it.
	/// </summary>
	void addIntersection(int nodeID)
	{
		yolyap.kavsakEkle(""+nodeID,oyunHaritasi.nodeList[nodeID].pos + new Vector2(merkezlemeOffseti.x,merkezlemeOffseti.z),
		oyunHaritasi.nodeList[nodeID].type, oyunHaritasi.nodeList[nodeID].angle);
		GameObject.Find("AracOrganize").GetComponent<MenuYonet>().kavsakOlusturuldu(nodeID);

		GameObject tempKavsak = GameObject.Find( "Kavsak"+nodeID);
		tempKavsak.tag="Kavsak";
        for(int i=0;i<oyunHaritasi.nodeList[nodeID].connections.GetLength(0);i++)
        {
			int tempRoadID=oyunHaritasi.nodeList[nodeID].connections[i,1];
			if(tempRoadID!=currentRoadID)
			{
				oyunHaritasi.loadSideObjects(tempRoadID);
			}
			if(oyunHaritasi.roadList[tempRoadID].endNode1==nodeID)
			{
				for(int j=1; j<4; j++)
				{
					addRoadSegment(tempRoadID,j);
					// Segment objects are named Yol + roadID·1000 + index: road 18, segment 2 is
					// "Yol18002".
					GameObject temp = GameObject.Find( "Yol"+(tempRoadID*1000+j));
            		temp.tag="Untagged";
					temp.transform.parent=tempKavsak.transform;
				}
			}else{
				for(int j=1;j<4;j++)
				{
					// With 20 points this builds segments 18, 17 and 16.
					int temp = oyunHaritasi.roadList[tempRoadID].pos.Length-j-1;
					addRoadSegment(tempRoadID,temp);
					GameObject temp2 = GameObject.Find( "Yol"+(tempRoadID*1000+temp));
            		temp2.tag="Untagged";
            		temp2.transform.parent=tempKavsak.transform;
				}
			}
        }
	}

	void deleteIntersection(int nodeID)
	{
       GameObject temp = GameObject.Find( "Kavsak"+nodeID);
       Destroy(temp);
	}

	private void log(string str)
	{
		Debug.Log(str);
	}

	/// <summary>
	/// Moves one end index by one step. Segments 1..3 and Length−4..Length−2 belong to
	/// intersections; the rest are streamed one at a time.
	/// </summary>
	int updateEndPoint(int endPoint)
	{
		Vector2 pos=new Vector2(car.position.x-merkezlemeOffseti.x,car.position.z-merkezlemeOffseti.z);
		int numOfSegments=oyunHaritasi.roadList[currentRoadID].pos.Length;
		float distanceToEndPoint = (oyunHaritasi.roadList[currentRoadID].pos[endPoint]-pos).magnitude;
		// +1 for the higher index, −1 for the lower. endPoint1 is updated first, so endPoint2's
		// midpoint uses the new endPoint1.
		int tempa=System.Math.Sign(endPoint-(endPoint1+endPoint2)/2f);
		//Global noktaya yaklasinca segment ekleme
		if(distanceToEndPoint<yakinMesafe)
		{
			// With 20 points, stepping to 3 builds endNode1's intersection, and stepping to 16
			// (Length−4) builds endNode2's.
			if(endPoint+tempa==3 ) //baslangica deyiyor mu ?
			{
				addIntersection(oyunHaritasi.roadList[currentRoadID].endNode1);
				endPoint+=tempa;
			}else if(endPoint+tempa==numOfSegments-4) //sona deyiyor mu ?
			{
				addIntersection(oyunHaritasi.roadList[currentRoadID].endNode2);
				endPoint+=tempa;
			}else if(endPoint+tempa>3 && endPoint+tempa<numOfSegments-4)
			{
				// A normal interior step adds a single segment.
				addRoadSegment(currentRoadID, endPoint+tempa);
				endPoint+=tempa;
			}else if(endPoint>0 && endPoint<numOfSegments-1) //1-numOfSegments-2
			{
				// These indices are already covered by the intersection, so the index just
				// advances.
				endPoint+=tempa;
			}else if(endPoint==0)
			{
				// At point 0 or the last point, the index stops and the node is flagged for
				// checkCurrentRoad.
				closeToInter=oyunHaritasi.roadList[currentRoadID].endNode1;
			}else{
				closeToInter=oyunHaritasi.roadList[currentRoadID].endNode2;
			}
		}else if ((oyunHaritasi.roadList[currentRoadID].pos[endPoint-tempa]-pos).magnitude>yakinMesafe)
		{
			// Eger sondan/baslangictan iki sonraki segmente uzaklasirsa artik silelim
			if(endPoint-tempa==4 && tempa==-1)
			{	
				// An intersection is kept while it is the one flagged for a road switch, and the
				// index then stays put.
				if(closeToInter!=oyunHaritasi.roadList[currentRoadID].endNode1)
				{
					deleteIntersection(oyunHaritasi.roadList[currentRoadID].endNode1);
					clearSideObjects(oyunHaritasi.roadList[currentRoadID].endNode1);
					endPoint-=tempa;
				}
			
			}else if(endPoint-tempa==numOfSegments-5 && tempa==1)
			{
				if(closeToInter!=oyunHaritasi.roadList[currentRoadID].endNode2)
				{
					deleteIntersection(oyunHaritasi.roadList[currentRoadID].endNode2);
					clearSideObjects(oyunHaritasi.roadList[currentRoadID].endNode2);
					endPoint-=tempa;
				}
			}else if(endPoint-tempa>4 && endPoint-tempa<numOfSegments-5)
			{
				// The segment at the old end index is destroyed before the index retreats one step
				// inward.
				deleteRoadSegment(currentRoadID, endPoint);
				endPoint-=tempa;
			}else{
				// Retreating from an intersection's points clears the flag.
				closeToInter=-1;
				endPoint-=tempa;
			}
			
		}
		return endPoint;
	}

	/// <summary>
	/// Frees every Harita slot that holds a road at this node other than the current one, so
	/// addRoadSegment stops matching that road to a side-object list.
	/// </summary>
	void clearSideObjects(int nodeID)
	{
		for(int i=0;i<oyunHaritasi.nodeList[nodeID].connections.GetLength(0);i++)
        {
			int tempRoadID=oyunHaritasi.nodeList[nodeID].connections[i,1];
			if(tempRoadID!=currentRoadID)
			{
				if(oyunHaritasi.road1ID==tempRoadID)
				{
					oyunHaritasi.road1ID=-1;
				}
				if(oyunHaritasi.road2ID==tempRoadID)
				{
					oyunHaritasi.road2ID=-1;
				}
				if(oyunHaritasi.road3ID==tempRoadID)
				{
					oyunHaritasi.road3ID=-1;
				}
				if(oyunHaritasi.road4ID==tempRoadID)
				{
					oyunHaritasi.road4ID=-1;
				}
				if(oyunHaritasi.road5ID==tempRoadID)
				{
					oyunHaritasi.road5ID=-1;
				}
				if(oyunHaritasi.road6ID==tempRoadID)
				{
					oyunHaritasi.road6ID=-1;
				}
			}
        }
	}

	void deleteRoadSegment(int roadID, int merkezID)
	{
       GameObject temp = GameObject.Find( "Yol"+(roadID*1000+merkezID));
       Destroy(temp);
	}

	/// <summary>
	/// merkezID must lie in 1..Length−2 because the points on both sides are read. Side objects are
	/// placed only when the road occupies one of Harita's six slots.
	/// </summary>
	void addRoadSegment(int roadID, int merkezID)//Merkezdeki noktanin roaddaki sirasi
	{
		int tempReplaceType=1;
		Transform res = yolyap.yolParcasiIlklendir(roadID*1000+merkezID);
		int mevcutFlip=1;
		if(roadID==oyunHaritasi.road1ID)
		{
			mevcutFlip=addObjectsFromList(oyunHaritasi.road1ObjectList, roadID, merkezID, res); //Mevcut ve degismis flip
		}else if(roadID==oyunHaritasi.road2ID)
		{
			mevcutFlip=addObjectsFromList(oyunHaritasi.road2ObjectList, roadID, merkezID, res);
		}else if(roadID==oyunHaritasi.road3ID)
		{
			mevcutFlip=addObjectsFromList(oyunHaritasi.road3ObjectList, roadID, merkezID, res);
		}else if(roadID==oyunHaritasi.road4ID)
		{
			mevcutFlip=addObjectsFromList(oyunHaritasi.road4ObjectList, roadID, merkezID, res);
		}else if(roadID==oyunHaritasi.road5ID)
		{
			mevcutFlip=addObjectsFromList(oyunHaritasi.road5ObjectList, roadID, merkezID, res);
		}else if(roadID==oyunHaritasi.road6ID)
		{
			mevcutFlip=addObjectsFromList(oyunHaritasi.road6ObjectList, roadID, merkezID, res);
		}
		

		// addObjectsFromList returns only 1..5, so this copies its result.
		if(mevcutFlip==2)
		{
			tempReplaceType=2;
		}else if(mevcutFlip==3)
		{
			tempReplaceType=3;
		}else if(mevcutFlip==4)
		{
			tempReplaceType=4;
		}else if(mevcutFlip==5)
		{
			tempReplaceType=5;
		}

		// A 3-point road uses type 4; otherwise, index 1 gives 1, index Length−2 gives 3, and any
		// other index gives 2.
		int Descreminator = -1; // 1: Girildigi Yon ,2: Ortadaysa, 3: Cikildigi Yon, 4: Duz Devam
		int roadLength=oyunHaritasi.roadList[roadID].pos.Length;
		if(roadLength==3) //Iki sertli yolun ortadaki parcasi
		{
			Descreminator = 4;
			yolyap.yolParcasiOlustur(roadID*1000+merkezID, tempReplaceType, Descreminator, 
				oyunHaritasi.roadList[roadID].pos[0],
				oyunHaritasi.roadList[roadID].pos[1],
				oyunHaritasi.roadList[roadID].pos[2]);
		}else
		{
			if(merkezID==1)//Ilk Segment 1
			{
				Descreminator = 1;	
			}else if(merkezID==roadLength-2) //Son Segment
			{
				Descreminator = 3;	
			}else //Tam ortadaki segmentler
			{
				Descreminator = 2;
			}
			yolyap.yolParcasiOlustur(roadID*1000+merkezID, tempReplaceType, Descreminator, 
				oyunHaritasi.roadList[roadID].pos[merkezID-1],
				oyunHaritasi.roadList[roadID].pos[merkezID],
				oyunHaritasi.roadList[roadID].pos[merkezID+1]);
		}
		// Built in map coordinates, then moved into the shifted world frame.
		res.position+=merkezlemeOffseti;
	}

	/// <summary>
	/// Slot merkezID−1 of the list holds the objects for segment merkezID.
	/// </summary>
	int addObjectsFromList(Harita.sideObjectList[] curList,
		int roadID, int merkezID, Transform yeniYolParcasi)
	{
		int mevcutFlip=1; //Flip edilip edilmemesi gerektigini belirten degiskenler
		int objID=0;
		// A null objID means the segment has no objects, and the flip stays 1.
		if(curList[merkezID-1].objID!=null)
		{
			for(int i=0;i<curList[merkezID-1].objID.Length;i++)
			{
				objID=curList[merkezID-1].objID[i];
				
				yolyap.objeEkle(
					yeniYolParcasi,
					objID,
					curList[merkezID-1].angle[i],
					curList[merkezID-1].pos[i], 
					curList[merkezID-1].extraInfo[i]
				);
				// 20-31,69: isim etiketine sahip ve sola konulanlar
				// 70-91: isim etiketine sahip ama saga konulanlar
				//sola
				if((objID>20 && objID <31) || objID==69)
				{
					if(isLeft(oyunHaritasi.roadList[roadID].pos[merkezID-1],
						oyunHaritasi.roadList[roadID].pos[merkezID],
						curList[merkezID-1].pos[i])) //eger secilen obje soldaysa
						{
							mevcutFlip=3; //dogru
						}else{
							mevcutFlip=2; //ters
						}
				//sa
				}else if(objID>70 && objID<91)
				{
					if(isLeft(oyunHaritasi.roadList[roadID].pos[merkezID-1],
						oyunHaritasi.roadList[roadID].pos[merkezID],
						curList[merkezID-1].pos[i])) //eger secilen obje soldaysa
						{
							mevcutFlip=5; //dogru
						}else{
							mevcutFlip=4; //ters
						}
				}
			}
		}
		return mevcutFlip;
	}

	/// <summary>
	/// Sign of the 2D cross product: p1 (0,0), p2 (1,0), p3 (0,1) gives 1 &gt; 0, so true;
	/// collinear points give false.
	/// </summary>
	bool isLeft(Vector2 p1, Vector2 p2, Vector2 p3)
	{
		return (p2.x-p1.x)*(p3.y-p1.y)-(p2.y-p1.y)*(p3.x-p1.x) > 0;
	}

	/// <summary>
	/// Reschedules itself through Invoke. The delay runs from treshold/2 to treshold·2: 2.5–10 s at
	/// level 1, 0.5–2 s at level 2 and 0.25–1 s at level 3.
	/// </summary>
	void trafficController() 
	{
			int maxNumCars = 30;
			float treshold = 1;
			if(trafikYogunlugu==1)
			{
				maxNumCars=20;
				treshold=5;
			}
			if(trafikYogunlugu==3)
			{
				maxNumCars=50;
				treshold=0.5f;
			}
			// totalNumCars is lowered only through decrementNumCars.
			if (totalNumCars < maxNumCars)
			{
				generateNewCar();
			}
			Invoke("trafficController", Random.Range(treshold/2, treshold*2));
	}
	
	void generateNewCar()
	{
		int roadLength=oyunHaritasi.roadList[currentRoadID].pos.Length;
		// Each row holds a road id and a point index.
		int[,] possibleOptions=new int[6,2]; //roadID, point,
		int numOfRoads=0;
		//-------------------------1------------
		if (endPoint1>3 && endPoint1<roadLength-4)
		{
			// An end index inside the streamed interior becomes a spawn point on the current road.
			possibleOptions[numOfRoads,0]=currentRoadID;
			possibleOptions[numOfRoads,1]=endPoint1;
			numOfRoads++;
		}else if (endPoint1<4)
		{
			// Otherwise, every other road at the nearby node is added; when both ends sit at the
			// same node, such roads appear twice and are picked more often.
			int tempNumber=0;
			for(int nodeID=oyunHaritasi.roadList[currentRoadID].endNode1;
				tempNumber<oyunHaritasi.nodeList[nodeID].connections.GetLength(0);
                tempNumber++)
        	{
				// Yol ID'si
				int tempRoadID=oyunHaritasi.nodeList[nodeID].connections[tempNumber,1];
				//Baslangic veya koni noktasi
				if(tempRoadID!=currentRoadID)
				{
					possibleOptions[numOfRoads,0]=tempRoadID;
					if(oyunHaritasi.roadList[tempRoadID].endNode1==nodeID)
					{
						// Point 4 (or Length−5) is the first streamed segment past the
						// intersection's three.
						possibleOptions[numOfRoads,1]=4;
					}else{
						possibleOptions[numOfRoads,1]=(oyunHaritasi.roadList[tempRoadID].pos.Length)-5;
					}
					numOfRoads++;
				}
        	}
		}else{
			int tempNumber=0;
			for(int nodeID=oyunHaritasi.roadList[currentRoadID].endNode2;
				tempNumber<oyunHaritasi.nodeList[nodeID].connections.GetLength(0);
                tempNumber++)
        	{
				// Yol ID'si
				int tempRoadID=oyunHaritasi.nodeList[nodeID].connections[tempNumber,1];
				//Baslangic veya koni noktasi
				if(tempRoadID!=currentRoadID)
				{
					possibleOptions[numOfRoads,0]=tempRoadID;
					if(oyunHaritasi.roadList[tempRoadID].endNode1==nodeID)
					{
						possibleOptions[numOfRoads,1]=4;
					}else{
						possibleOptions[numOfRoads,1]=(oyunHaritasi.roadList[tempRoadID].pos.Length)-5;
					}
					numOfRoads++;
				}
        	}
		}
		//-------------------------2-------------
		if (endPoint2>3 && endPoint2<roadLength-4)
		{
			possibleOptions[numOfRoads,0]=currentRoadID;
			possibleOptions[numOfRoads,1]=endPoint2;
			numOfRoads++;
		}else if (endPoint2<4)
		{
			int tempNumber=0;
			for(int nodeID=oyunHaritasi.roadList[currentRoadID].endNode1;
				tempNumber<oyunHaritasi.nodeList[nodeID].connections.GetLength(0);
                tempNumber++)
        	{
				// Yol ID'si
				int tempRoadID=oyunHaritasi.nodeList[nodeID].connections[tempNumber,1];
				//Baslangic veya koni noktasi
				if(tempRoadID!=currentRoadID)
				{
					possibleOptions[numOfRoads,0]=tempRoadID;
					if(oyunHaritasi.roadList[tempRoadID].endNode1==nodeID)
					{
						possibleOptions[numOfRoads,1]=4;
					}else{
						possibleOptions[numOfRoads,1]=(oyunHaritasi.roadList[tempRoadID].pos.Length)-5;
					}
					numOfRoads++;
				}
        	}
		}else{
			int tempNumber=0;
			for(int nodeID=oyunHaritasi.roadList[currentRoadID].endNode2;
				tempNumber<oyunHaritasi.nodeList[nodeID].connections.GetLength(0);
                tempNumber++)
        	{
				// Yol ID'si
				int tempRoadID=oyunHaritasi.nodeList[nodeID].connections[tempNumber,1];
				//Baslangic veya koni noktasi
				if(tempRoadID!=currentRoadID)
				{
					possibleOptions[numOfRoads,0]=tempRoadID;
					if(oyunHaritasi.roadList[tempRoadID].endNode1==nodeID)
					{
						possibleOptions[numOfRoads,1]=4;
					}else{
						possibleOptions[numOfRoads,1]=(oyunHaritasi.roadList[tempRoadID].pos.Length)-5;
					}
					numOfRoads++;
				}
        	}
		}
		// With no candidates this is 0, and row 0 holds zeros.
		int tempRand=UnityEngine.Random.Range(0,numOfRoads);

		// Spawned 30 units below the origin; initCarPos receives the road, the point, a random −1
		// or +1, a float in 16..33 and an int of 1 or 2.
		Transform car1=UnityEngine.MonoBehaviour.Instantiate(
					carPrefabs[UnityEngine.Random.Range(0,carPrefabs.Length)],
					Vector3.zero-30*Vector3.up,
					Quaternion.identity
					);
		car1.gameObject.GetComponent<carIntelligence>().initCarPos(
			possibleOptions[tempRand,0],possibleOptions[tempRand,1],
			UnityEngine.Random.Range(0,2)*2-1, 
			UnityEngine.Random.Range(16f,33f), UnityEngine.Random.Range(1,3)
		);
		car1.gameObject.tag="Cars";
		// The "Cars" tag is what checkCenterDistance uses to shift traffic.
		totalNumCars++;
		
	}
	
	public void decrementNumCars()
	{
		totalNumCars--;
	}
	
	/// <summary>
	/// Keys are Pos1 to Pos3, and Save writes PlayerPrefs on every call.
	/// </summary>
	void kaydet(int n, int z) {
		PlayerPrefs.SetInt("Pos" + n, z);
		PlayerPrefs.Save();
	}
	
	int oku(int n) {
		return PlayerPrefs.GetInt("Pos" + n);
	}
}
