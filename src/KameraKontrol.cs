/*
 * Moves its own transform to follow KTObjesi, an object it creates in Awake that AraclariYap later
 * attaches to a vehicle. Update reads touch input when qq.telefon is set; otherwise it reads the
 * mouse and the qq.cr8 button codes. Both paths change the orbit yaw camAngle, the pitch dikeyAci,
 * the distance and the height. FixedUpdate reacts to qq.gorNo codes by switching qq.camModu, and
 * camPosTut/camPosAl save and restore the orbit values across switches. LateUpdate then places the
 * transform for each mode: 1 inside the cab, 5 following the rotation of kto, and all others
 * orbiting.
 */
using UnityEngine;

public class KameraKontrol : MonoBehaviour {
	private int naviTcId;
	private bool naviBegin;

	private int zoomTcId;
	private bool zoomBegin;
	private float zoomTmpDeg;


	/// <summary>
	/// Interpolation factor for each frame; each mode sets its own value.
	/// </summary>
	float damping = .1f;

	Vector2 tp1, tp2, tp;
	Vector2 naviM;

	/// <summary>
	/// camR is the orbit radius, √(distance²+height²); the fields ending in M are the saved copies
	/// used by camPosTut and camPosAl.
	/// </summary>
	private float camR, height, distance, camAngle, caTemp, dikeyAci, heightM, distanceM, camAngleM, dikeyAciM;
   [HideInInspector]
   public Vector3 v3;
   Transform kto;
	qq qq;

   void Awake() {
      // Created in Awake so that GameObject.Find("KTObjesi") in AraclariYap can locate it.
      GameObject obj = new GameObject("KTObjesi");
      kto = obj.transform;

   }

	void Start() {
		// touchSet recomputes dikeyAci from these values: 90 − atan(5/14) ≈ 70.3°.
		height = 5; distance = 14; camAngle = 0; dikeyAci = 70;
      qq = GameObject.Find("AracOrganize").GetComponent<qq>();
      qq.camModu = 2;

      touchSet();
      camPosTut();
   }

	void Update () {
		if (qq.camTac) {
			if (qq.telefon) {
				touchKontrol();
			}
			else
				gelistirici();
		}
 	}

 	void FixedUpdate() {
    // Each handler overwrites qq.gorNo, so a request runs only once.
    if (qq.gorNo == 104) {
       camModDegis();
    }
    if (qq.gorNo == 107) {
       camModuOzel();
    }
 	}

 	void camModDegis() {
      qq.camTac = true;
      naviBegin = false;

 		// Entering the cab saves the orbit values and snaps the transform to kto.
 		if (qq.camModu == 2) {
 			qq.camModu = 1;
            camPosTut();
         damping = .5f;
         qq.gorNo = 105;
   		   dikeyAci = 7; camAngle = 0;
         transform.position = kto.position;
         transform.eulerAngles = kto.eulerAngles;

 		}
      else {
         qq.camModu = 2;
         damping = .1f;
         qq.gorNo = 106;
         camPosAl();
 		}

 	}

   void camModuOzel() {
      qq.gorNo = 0;
      damping = .05f;

      if (qq.ekrNo == 13)
         camModu3();

      if (qq.ekrNo == 18)
         camModu3();

      if (qq.ekrNo == 19)
         camModu4();

         // v3 starts from kto's local position; outside mode 2, KameraHedefTakibi eases it toward
         // kto.position.
         v3 = kto.localPosition;
 	}

   void camModu3() {
      if (qq.camModu == 2)
	      camPosTut();

      distance = 7;
      qq.camModu = 3; damping = .03f;
      qq.camTac = false;
   }

 	void camModu4() {
      qq.camModu = 4;
      camPosTut();
      camAngle = 150f;
      dikeyAci = 75f;
      damping = 0.2f;
      camR = 10;
      camDikeySet();

 	}

   void camPosTut() {
      heightM = height; distanceM = distance; camAngleM = camAngle; dikeyAciM = dikeyAci;
   }

   void camPosAl() {
      height = heightM; distance = distanceM; camAngle = camAngleM; dikeyAci = dikeyAciM;
      camYaricap();
   }

 	void LateUpdate () {
      if (qq.camModu == 3) {
         // Mode 3 sways the view: the yaw swings ±30° and the height moves between 1.2 and 1.8.
         camAngle = 30f*Mathf.Sin(0.2f*Time.time);
         height = 1.5f+0.3f*Mathf.Sin(0.5f*Time.time);
      }
      
      if (qq.camModu == 1)
         camKabinde();
      else if (qq.camModu == 5) {
         camCustom();
      } else {
         KameraHedefTakibi();
      }
 	}

   void camCustom() {
      damping = 0.03f;
      transform.position = Vector3.Lerp(transform.position, kto.position, damping);
   
      float yA = Mathf.LerpAngle(transform.eulerAngles.y, kto.eulerAngles.y, damping);
   
      float pA = Mathf.LerpAngle(transform.eulerAngles.x, kto.eulerAngles.x, damping);
      
      transform.eulerAngles = new Vector3(pA, yA, 0);
   }
   
   void camKabinde() {
      // From 0.5, damping jumps to 1.13 on the first frame. Mathf.LerpAngle clamps t to 1, so from
      // then on the rotation snaps to its target.
      damping = Mathf.LerpUnclamped(damping, 2.6f, 0.3f);
      camAngle = Mathf.Clamp(camAngle, -90f, 110f);

      caTemp = Mathf.LerpAngle(caTemp, camAngle*0.004f, damping);

      // The eye moves forward by |camAngle|×0.004 as the view turns; at 90° that is 0.36 units.
      transform.position = Vector3.Lerp(transform.position, kto.position+kto.forward*Mathf.Abs(caTemp), 1f);

      float yA = Mathf.LerpAngle(transform.eulerAngles.y, kto.eulerAngles.y - camAngle, damping);

      float pA = Mathf.LerpAngle(transform.eulerAngles.x, kto.eulerAngles.x + dikeyAci, damping);
      
      transform.eulerAngles = new Vector3(pA, yA, 0);

      // When no drag is active, the yaw decays by 10% per frame and the pitch eases back to 7°.
      if (! naviBegin) {
         camAngle *= .9f;
         dikeyAci = Mathf.Lerp(dikeyAci, 7f, 0.16f);
      }
   }

   void KameraHedefTakibi() {
      float yA = Mathf.LerpAngle(transform.eulerAngles.y, kto.eulerAngles.y + camAngle, damping);
      if (qq.camModu == 2) {
			v3 = kto.position;
         // In mode 2 the target is followed exactly, and damping creeps 2% per frame toward 0.6.
         damping = Mathf.LerpUnclamped(damping, 0.6f, 0.02f);
      }
      else
	      v3 = Vector3.Lerp(v3, kto.position, Time.deltaTime);

      // The position is set distance units behind the target along the smoothed yaw, and only the
      // height is smoothed.
      Vector3 pos = v3 - Quaternion.Euler(0, yA, 0)*Vector3.forward*distance;
      float he = Mathf.Lerp(transform.position.y, v3.y+height, damping);
      pos.y = he;
      transform.position = pos;

      transform.LookAt(v3);
   }

   void setAngle(float derece) {
      camAngle += derece;
   }

   void zoomIn() {
      // Each step shrinks distance and height by 6%, but only while they are above 3 and 1.2.
      if (distance > 3f) {
         distance *= 0.94f;
      }
      if (height > 1.2) {
         height *= 0.94f;
      }
      camYaricap();
   }

   void zoomOut() {
      distance *= 1.1f; height *= 1.1f; camYaricap();
   }

   void gelistirici() {
      // The codes are 1 = −7° yaw, 2 = +7° yaw, 3 = zoom in and 4 = zoom out; resetting to 0 makes
      // each code act once.
      if (qq.cr8 > 0) {
         if (qq.cr8 == 1) {
            setAngle(-7);
         }
         else if (qq.cr8 == 2) {
            setAngle(+7);
         }
         else if (qq.cr8 == 3) {
            zoomIn();
         }
         else if (qq.cr8 == 4) {
            zoomOut();
         }
         qq.cr8 = 0;
      }
      mouseKontrol();
   }

	void mouseKontrol() {
      if (Input.GetMouseButtonDown(0)) {
         tp = tcPos(Input.mousePosition);
         if (icindeyse()) {
            naviBasla();
         }
      }

      if (Input.GetMouseButtonUp(0)) {
         naviBegin = false;
      }

      if (Input.GetMouseButton(0)) {
         tp = tcPos(Input.mousePosition);
         if (naviBegin) {
            naviYap();
         }
         tp1 = tp;
      }
   }


   void touchKontrol() {
   	foreach (Touch tc1 in Input.touches) {
         tp = tcPos(tc1.position);

         // The first touch inside the region starts an orbit. A second touch while orbiting starts
         // a pinch and stores the starting gap between the fingers.
         if (tc1.phase == TouchPhase.Began) {
            if (!naviBegin) {
               if (icindeyse()) {
                  naviBasla();
						naviTcId = tc1.fingerId;
               }
            }
            else {
               if (icindeyse()) {
                  zoomBegin = true;
		            tp2 = tp;
		            zoomTcId = tc1.fingerId;
		            zoomTmpDeg = Vector2.Distance(tp1, tp2);
               }
            }
         }
         else {
            if (naviBegin) {
            	// The orbiting finger drives a pinch when zoom is active; otherwise it drives the
            	// orbit. tp1 then follows it.
            	if (tc1.fingerId == naviTcId) {
            		naviBegin = tcDevam(tc1);
            		if (zoomBegin) {
            			zoomYap();
            		}
            		else {
            			naviYap();
            		}
            		tp1 = tp;
            	}
            }

            if (zoomBegin) {
            	if (tc1.fingerId == zoomTcId) {
            		zoomBegin = tcDevam(tc1);
                  tp2 = tp;
            		if (naviBegin) {
            			zoomYap();
            		}
            	}
            }

         }
   	}
	}

 	/// <summary>
 	/// Returns false once the touch has ended or been cancelled, which ends that gesture.
 	/// </summary>
 	bool tcDevam(Touch t) {
      if (t.phase == TouchPhase.Canceled)
         return false;
      if (t.phase == TouchPhase.Ended)
         return false;

      return true;
   }

   void camYaricap() {
      camR = Mathf.Pow(distance, 2);
      camR += Mathf.Pow(height, 2);
      camR = Mathf.Pow(camR, 0.5f);
   }

   bool icindeyse() {
      float uzklk = Vector2.Distance(tp, naviM);
      // Coordinates come from tcPos with y measured from the top. A drag therefore starts within
      // 0.56 screen heights of naviM and outside the top 10% of the screen.
      if (uzklk < Screen.height*0.56f && tp.y > Screen.height*0.1f) {
         return true;
      }
      return false;
   }

   void naviBasla() {
      tp1 = tp;
      naviBegin = true;
      damping = .1f;
   }

   void naviYap() {
   	float naviKts = 6f;
      if (qq.camModu > 1)
         naviKts = 8f;

      // Drags are scaled to a 1280×800 reference and by frame time. A 100 px drag on a 1280-wide
      // screen at speed 6 and dt 0.02 turns the view 12°.
      camAngle += (tp.x - tp1.x) * (1280f/Screen.width) * naviKts * Time.deltaTime;
      dikeyAci -= (tp.y - tp1.y) * (800f/Screen.height) * naviKts * Time.deltaTime;
      if (qq.camModu == 1) {
         // The cab view limits pitch to −12°..34°; orbit modes go through camDikeySet instead.
         dikeyAci = Mathf.Clamp(dikeyAci, -12f, 34f);
      }
      else {
         camDikeySet();
      }
		
		zoomTmpDeg = 0;
		damping = .1f;
	}

   void camDikeySet() {
      dikeyAci = Mathf.Clamp(dikeyAci, 1f, 89f);

      // Pitch moves the view along an arc of fixed radius: at 70° with camR 10, height ≈ 3.42 and
      // distance ≈ 9.40.
      height = Mathf.Cos(dikeyAci * Mathf.Deg2Rad)*camR;
      distance = Mathf.Sin(dikeyAci * Mathf.Deg2Rad)*camR;
   }

   void zoomYap() {
   	// zoomTmpDeg holds the previous finger gap, so z = 1 + (previous − current)/400. Spreading the
   	// fingers by 20 px gives 0.95, which moves the view closer.
   	float zoomAm = Vector2.Distance(tp1, tp2);
      zoomTmpDeg -= zoomAm;

      camZoom(1f+zoomTmpDeg/400f);
      zoomTmpDeg = zoomAm;
   }

   void camZoom(float z) {
      // The zoom stops at an orbit radius below 3 or above 24.
      if (z < 1f && camR < 3f)
         return;
      else if (z > 1.0f && camR > 24f)
         return;

      height *= z;
      distance *= z;
      camYaricap();
   }

   	
   void touchSet() {
   	camYaricap();
      naviBegin = false;
   	dikeyAci = 90f - Mathf.Atan(height/distance)*Mathf.Rad2Deg;
      naviM = tcPos(new Vector2(0.5f*Screen.width, 0.28f*Screen.height));
	}

	Vector2 tcPos(Vector2 n) {
		// Turns screen coordinates so that y counts down from the top.
		return new Vector2(n.x, Screen.height-n.y);
	}

}
