/*
 * Drives an AI traffic car along the road graph in Harita as a chain of quadratic Bezier curves
 * offset into one of two lanes. updatePos moves the car kinematically toward targetWaypoint each
 * frame, while objectControl in FixedUpdate casts rays ahead to set the target speed hedefHiz.
 * getNextPoint walks each curve and moves to the next segment; at a road end getTurnPoint picks a
 * connected road. A collision hands the car to physics until TekrarHareketEt restores driving.
 * Start reads the road fields, so initCarPos must run before Start for its values to count.
 */
using UnityEngine;

public class carIntelligence : MonoBehaviour
{
    private Transform[] wheelList;
    private Transform carBody;
    /// <summary>
    /// carSize, colliderOffset and carHalfWidth come from the BoxCollider in Start and place the
    /// forward rays at the front bumper.
    /// </summary>
    private float normalHiz = 30f, carSize, colliderOffset, carHalfWidth;
    public int currentRoadID = 2, currentRoadSegment = 4;
    /// <summary>
    /// Direction of travel along a road's pos array, +1 or -1; getTurnPoint resets it for each new
    /// road.
    /// </summary>
    private int yon = -1;
    Vector2 n1, n2, n3;
    private float bodyAngle, anlikHiz;
    private bool beklemeBasladi;
    /// <summary>
    /// curSerit is lane 1 or 2, and the lane centre lies (curSerit - 0.5) × seritWidth from the
    /// road line: 1.85 for lane 1 and 5.55 for lane 2. targetPos is the curve parameter from 0 to 1
    /// and advances by stepSize per waypoint.
    /// </summary>
    private float curSerit = 1f, updateWaypointDistance = 5f, targetPos = .5f, stepSize = 0.05f, seritWidth = 3.7f;
    private float hedefHiz;
    public bool carpti;
    private Rigidbody carRB;
    private Transform userCar;
    //directions are done from current corner to target corner over bezier path
    public Vector3 targetWaypoint;
    private Vector3 curDirection;
    public GameObject[] colorChangingParts;
    public Color[] colorArray;
    private int layerMask;
    /// <summary>
    /// curSegmentDir is the lane offset vector, perpendicular to travel; nextP_back and nextP are
    /// curve points 0.01 apart, and their difference gives the heading.
    /// </summary>
    Vector2 curSegmentDir, nextP_back, nextP;
    Harita oyunHaritasi;
    mapManager mapYonet;
    qq qq;
    private bool gamePaused;
    public GameObject stopLight, farHalo, farYuzey;
    private GameTimeController timeController;
    private bool stopYaniyor, farYaniyor = true;

    // Start is called before the first frame update
    void Start()
    {
        stopuSondur();
        timeController = GameObject.Find("YonetimMerkezi").GetComponent<GameTimeController>();
        farKontrol();
        // Raycasts ignore layers 8, 9 and 11; after a crash recovery, TekrarHareketEt stops
        // excluding layer 11.
        layerMask = ~((1 << 8) | (1 << 9) | (1 << 11));
        if (colorChangingParts.Length > 0)
        {
            Color rndColor = colorArray[Random.Range(0, colorArray.Length)];
            for (int i = 0; i < colorChangingParts.Length; i++)
            {
                colorChangingParts[i].GetComponent<Renderer>().material.color = rndColor;
            }
        }
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();
        wheelList = new Transform[4];
        wheelList[0] = transform.Find("WFL");
        wheelList[1] = transform.Find("WFR");
        wheelList[2] = transform.Find("WRL");
        wheelList[3] = transform.Find("WRR");
        carBody = transform.Find("Body");
        userCar = GameObject.Find("car").transform;

        carSize = gameObject.GetComponent<BoxCollider>().size.z;
        colliderOffset = gameObject.GetComponent<BoxCollider>().center.z / 2 + 0.1f;
        carHalfWidth = gameObject.GetComponent<BoxCollider>().size.x / 2;
        // The body is kinematic and has no gravity while driving, so only the transform moves the
        // car. Mass is 100 × box volume: a 2 × 1.5 × 4 box gives 1200.
        carRB = gameObject.AddComponent<Rigidbody>();
        carRB.mass = 100 * gameObject.GetComponent<BoxCollider>().size.x * gameObject.GetComponent<BoxCollider>().size.y * gameObject.GetComponent<BoxCollider>().size.z;
        carRB.isKinematic = true;
        carRB.useGravity = false;
        carRB.interpolation = RigidbodyInterpolation.None;
        carRB.drag = 0.5f;
        carRB.angularDrag = 0.5f;
        carRB.collisionDetectionMode = CollisionDetectionMode.ContinuousSpeculative;
        hedefHiz = normalHiz;
        oyunHaritasi = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        mapYonet = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();
        updateCurrentPoints();
        getNextPoint();

        // Rotating the offset vector back by 90 degrees recovers the travel direction, which the
        // car then faces.
        Vector2 temp = rotateVector(curSegmentDir, 90f);
        transform.rotation = Quaternion.LookRotation(new Vector3(temp.x, 0, temp.y));
        float desAngle = Mathf.DeltaAngle(userCar.eulerAngles.y, transform.eulerAngles.y);
        // A car heading within 60 degrees of the user car's heading is turned round half the time;
        // this reverses yon and rebuilds the curve for the same segment.
        if (Mathf.Abs(desAngle) < 60 && Random.Range(0f, 1f) < 0.5f)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 180, transform.eulerAngles.z);
            yon = -yon;
            updateCurrentPoints();
            getNextPoint();
        }
        RaycastHit hit;
        // The ray starts 5 units above a point one unit behind the waypoint and stops half a unit
        // above the waypoint's height. Any collider hit there means the spot is taken, and the car
        // is removed.
        Vector3 origin = targetWaypoint - transform.forward + 5 * Vector3.up;
        Ray ray = new Ray(origin, -Vector3.up);
        if (Physics.Raycast(ray, out hit, 4.5f))
        {
            mapYonet.decrementNumCars();
            Destroy(gameObject);
            return;
        }
        else {
            transform.position = targetWaypoint - transform.forward;
        }
        if (qq.ekrNo < 12 || qq.ekrNo == 19)
        {
            mapYonet.decrementNumCars();
            Destroy(gameObject);
        }
        
    }

    private void stopuSondur() {
        stopLight.SetActive(false);
        stopYaniyor = false;
    }

    private void stopuYak() {
        stopLight.SetActive(true);
        stopYaniyor = true;
        
    }

    private void stopKontrol() {
        // The brake light turns on only when the current speed exceeds the target by a margin: at
        // anlikHiz 20, the target must be below 19.55.
        if (anlikHiz * 0.98f - 0.05f > hedefHiz) {
            if (!stopYaniyor) stopuYak();
        }
        else
        {
            if (stopYaniyor) stopuSondur();
        }
    }

    private void fariSondur() {
        farHalo.SetActive(false);
        farYuzey.SetActive(false);
        farYaniyor = false;
    }

    private void fariYak() {
        farHalo.SetActive(true);
        farYuzey.SetActive(true);
        farYaniyor = true;
    }
    private void farKontrol() {
        // Headlights are on when readGameTime() / 60 is above 17 or below 6. The method re-invokes
        // itself every 10 seconds, and each light is switched only when its state changes.
        if (timeController.readGameTime() / 60 > 17 || timeController.readGameTime() / 60 < 6)
        {
            if (!farYaniyor) fariYak();
        }
        else
        {
            if (farYaniyor) fariSondur();
        }
        Invoke("farKontrol", 10f);
    }
    public void activateCar()
    {
        gamePaused = false;
    }
    
    /// <summary>
    /// Pausing stops only updatePos; FixedUpdate still runs objectControl and keeps adjusting
    /// hedefHiz.
    /// </summary>
    public void deactivateCar()
    {
        gamePaused = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (!carpti)
        {
            if (!gamePaused) updatePos();
        }
        else {
            // While crashed, the body's pitch is cleared and the waypoint keeps advancing as
            // physics moves the car, so driving resumes on the right curve. The 10-second recovery
            // check is scheduled once per wait.
            carBody.localEulerAngles = new Vector3(0, carBody.localEulerAngles.y, carBody.localEulerAngles.z);
            curDirection = targetWaypoint - transform.position;
            if (curDirection.magnitude < updateWaypointDistance)
            {
                getNextPoint();
            }
            if (!beklemeBasladi)
            {
                beklemeBasladi = true;
                Invoke("TekrarHareketEt", 10f);
            }
        }
    }

    /// <summary>
    /// Runs 10 seconds after a wait starts. If the check fails, only beklemeBasladi is cleared, so
    /// Update schedules another try.
    /// </summary>
    void TekrarHareketEt()
    {
        // Recovers only when nearly still and roughly upright; Euler x and z are 0..360, so they
        // are read as signed tilts (359 as -1).
        if (carRB.velocity.magnitude < 0.1f  && Mathf.Abs(Mathf.DeltaAngle(0, transform.eulerAngles.x)) + Mathf.Abs(Mathf.DeltaAngle(0, transform.eulerAngles.z)) < 30)
        {
            // On recovery the car returns to kinematic motion from standstill. With hedefHiz at 0
            // it stays put until objectControl eases the target up again.
            layerMask = ~((1 << 8) | (1 << 9));
            carpti = false;
            carRB.isKinematic = true;
            carRB.useGravity = false;
            carRB.interpolation = RigidbodyInterpolation.None;
            carRB.velocity = Vector3.zero;
            anlikHiz = 0;
            hedefHiz = 0;
            beklemeBasladi = false;
        }
        else
            beklemeBasladi = false;
    }

    void FixedUpdate()
    {
        if (!carpti) objectControl();
    }

    public void initCarPos(int initRoadID,int initRoadSegment,int initYon,float initHiz,int initSerit) {
        currentRoadID = initRoadID;
        currentRoadSegment = initRoadSegment;
        yon = initYon;
        normalHiz = initHiz;
        curSerit = initSerit;
        // Also starts a distance check after 2 seconds and then every 5 seconds; curSerit stores
        // the lane as a float.
        InvokeRepeating("checkDistanceToUserCar", 2f, 5f);
    }
    void updatePos() {
        // A target at or below 0.1 counts as stopped: speed drops to 0 at once and the body pitch
        // eases back.
        if (hedefHiz > 0.1f)
        {
            // Body pitch follows half the gap between target and current speed: a target of 30 at
            // speed 10 tilts the body to -10 degrees around x.
            bodyAngle = Mathf.Lerp(bodyAngle, (hedefHiz - anlikHiz) / 2, Time.deltaTime * 5f);
            anlikHiz = Mathf.Lerp(anlikHiz, hedefHiz, Time.deltaTime * 3f);
            curDirection = targetWaypoint - transform.position;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(curDirection), Time.deltaTime * 3);
            // Movement per frame is capped at 5 units, and the wheels turn 150 degrees per unit
            // moved.
            float m = Mathf.Min(Time.deltaTime * anlikHiz, 5);
            transform.position += transform.forward * m;
            for (int i = 0; i < 4; i++)
            {
                wheelList[i].Rotate(new Vector3(m * 500 * 0.3f, 0, 0));
            }
            // If this step reaches the waypoint zone, stepSize is scaled up for one call so a long
            // step skips further along the curve. For example, m 5 with distance 2 gives ceil(2.5)
            // = 3, so the step is 0.15 instead of 0.05.
            if (curDirection.magnitude - m < updateWaypointDistance)
            {
                float tempStepSize = stepSize;
                stepSize *= Mathf.Ceil(Mathf.Abs(m) / updateWaypointDistance);
                getNextPoint();
                stepSize = tempStepSize;
            }
        }
        else
        {
            anlikHiz = 0;
            bodyAngle = Mathf.Lerp(bodyAngle, 0, Time.deltaTime * 5f);
        }
        stopKontrol();
        carBody.localEulerAngles = new Vector3(-bodyAngle, carBody.localEulerAngles.y, carBody.localEulerAngles.z);
    }

    public void getNextPoint()
    {
        // targetPos is clamped to 1 and restarts at 0.01 once it reaches the end; with stepSize
        // 0.05, a curve yields about 20 waypoints.
        targetPos = Mathf.Min(1f, targetPos + stepSize);
        if (targetPos > 0.999f)
        {
            targetPos = 0.01f;
            // The next segment is used only when its index stays strictly inside the pos array.
            // Otherwise the road ends, and a turn curve through the node is built with the tighter
            // 2-unit waypoint distance.
            if (currentRoadSegment + yon > 0 && currentRoadSegment + yon < oyunHaritasi.roadList[currentRoadID].pos.Length - 1)
            {
                updateWaypointDistance = 5f;
                currentRoadSegment = currentRoadSegment + yon;
                updateCurrentPoints();
            }
            else
            {
                updateWaypointDistance = 2f;
                getTurnPoint();
            }
        }
        nextP_back = Bezier((targetPos - 0.01f), n1, n2, n3);
        nextP = Bezier(targetPos, n1, n2, n3);
        // The unit tangent is scaled to the lane offset and rotated -90 degrees to the side. The
        // waypoint sits at height 0 plus the map offset.
        curSegmentDir = rotateVector((nextP - nextP_back).normalized * (curSerit - 0.5f) * seritWidth, -90f);
        targetWaypoint = new Vector3(nextP.x + curSegmentDir.x, 0, nextP.y + curSegmentDir.y) + mapYonet.getOffset();
    }

    void updateCurrentPoints() {
        // Each curve uses pos[currentRoadSegment] as its control point and the midpoints of the
        // adjacent edges as its ends, so consecutive curves meet at midpoints; at a road end, the
        // real end vertex is used. For pos A, B, C, D with segment 1 and yon 1, this gives n1 = A,
        // n2 = B and n3 = (B + C) / 2.
        if (currentRoadSegment - yon == 0 || currentRoadSegment - yon == oyunHaritasi.roadList[currentRoadID].pos.Length - 1)
        {
            n1 = oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment - yon)];
            n2 = oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment)];
            n3 = (oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment)] + oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment + yon)]) / 2;
        }
        else if (currentRoadSegment + yon == 0 || currentRoadSegment + yon == oyunHaritasi.roadList[currentRoadID].pos.Length - 1)
        {
            n1 = (oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment - yon)] + oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment)]) / 2;
            n2 = oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment)];
            n3 = oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment + yon)];
        }
        else
        {
            n1 = (oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment - yon)] + oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment)]) / 2;
            n2 = oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment)];
            n3 = (oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment)] + oyunHaritasi.roadList[currentRoadID].pos[(currentRoadSegment + yon)]) / 2;
        }
    }

    void getTurnPoint()
    {
        int connectionIndex;
        // Picks the node at the end being reached: endNode1 when heading toward index 0, endNode2
        // otherwise.
        if (currentRoadSegment + yon == 0)
        {
            connectionIndex = oyunHaritasi.roadList[currentRoadID].endNode1;
        }
        else
        {
            connectionIndex = oyunHaritasi.roadList[currentRoadID].endNode2;
        }
        int ileriRoad1 = -1;
        int ileriRoad1_index = -1;
        int sagRoad1 = -1;
        int sagRoad1_index = -1;
        int solRoad1 = -1;
        int solRoad1_index = -1;
        int geriRoad1 = -1;
        int geriRoad1_index = -1;
        int index;
        // Each connection's second column is a road ID. The road's leaving direction runs from its
        // vertex at this node to the neighbouring vertex, and index records that entry vertex (0
        // or the last).
        for (int i = 0; i < oyunHaritasi.nodeList[connectionIndex].connections.GetLength(0); i++)
        {
            float turnAngle;
            Vector2 cD;
            if (oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionIndex].connections[i, 1]].endNode1 == connectionIndex)
            {
                cD = oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionIndex].connections[i, 1]].pos[1] - oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionIndex].connections[i, 1]].pos[0];
                index = 0;
            }
            else
            {
                int tempLength = oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionIndex].connections[i, 1]].pos.Length;
                cD = oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionIndex].connections[i, 1]].pos[tempLength - 2] - oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionIndex].connections[i, 1]].pos[tempLength - 1];
                index = tempLength - 1;
            }
            // Angles are measured from curSegmentDir and sorted into four buckets; a later road in
            // the same bucket overwrites an earlier one.
            turnAngle = Vector2.SignedAngle(curSegmentDir, cD);
            if (Mathf.Abs(turnAngle) < 45f)
            {
                ileriRoad1 = oyunHaritasi.nodeList[connectionIndex].connections[i, 1];
                ileriRoad1_index = index;
            }
            else if (turnAngle > 135f || turnAngle < -135f)
            {
                geriRoad1 = oyunHaritasi.nodeList[connectionIndex].connections[i, 1];
                geriRoad1_index = index;
            }
            else if (turnAngle < 135f && turnAngle > 45f)
            {
                sagRoad1 = oyunHaritasi.nodeList[connectionIndex].connections[i, 1];
                sagRoad1_index = index;
            }
            else
            {
                solRoad1 = oyunHaritasi.nodeList[connectionIndex].connections[i, 1];
                solRoad1_index = index;
            }

        }

        // The turn curve runs from the old road's end vertex, through a control point 8 units
        // further along the last heading, to the entry vertex of the chosen road.
        n1 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment + yon];
        n2 = n1 + (nextP - nextP_back).normalized * 8f;

        if (curSerit == 1f)//sol serit
        {
            // Lane 1 takes geriRoad1 30% of the time, then falls back in the order sagRoad1,
            // geriRoad1, ileriRoad1, solRoad1. Lane 2 takes ileriRoad1 60% of the time, then
            // sagRoad1, ileriRoad1, geriRoad1, solRoad1.
            if (Random.Range(0f, 1f) > 0.7 && geriRoad1 != -1)
            {
                currentRoadID = geriRoad1;
                currentRoadSegment = geriRoad1_index;
            }
            else if (sagRoad1 != -1)
            {
                currentRoadID = sagRoad1;
                currentRoadSegment = sagRoad1_index;
            }
            else if (geriRoad1 != -1)
            {
                currentRoadID = geriRoad1;
                currentRoadSegment = geriRoad1_index;
            }
            else if (ileriRoad1 != -1)
            {
                currentRoadID = ileriRoad1;
                currentRoadSegment = ileriRoad1_index;
            }
            else {
                currentRoadID = solRoad1;
                currentRoadSegment = solRoad1_index;
            }
        }
        else //sag serit
        {
            if (Random.Range(0f, 1f) > 0.4 && ileriRoad1 != -1)
            {
                currentRoadID = ileriRoad1;
                currentRoadSegment = ileriRoad1_index;
            }
            else if (sagRoad1 != -1)
            {
                currentRoadID = sagRoad1;
                currentRoadSegment = sagRoad1_index;
            }
            else if (ileriRoad1 != -1)
            {
                currentRoadID = ileriRoad1;
                currentRoadSegment = ileriRoad1_index;
            }
            else if (geriRoad1 != -1)
            {
                currentRoadID = geriRoad1;
                currentRoadSegment = geriRoad1_index;
            }
            else
            {
                currentRoadID = solRoad1;
                currentRoadSegment = solRoad1_index;
            }
        }


        // Any choice other than sagRoad1 sets the target speed to 0, so updatePos stops the car
        // until objectControl eases hedefHiz back toward normalHiz.
        if (currentRoadID != sagRoad1) {
            hedefHiz = 0;
        }
        // Entering at the last vertex means travelling toward index 0. On a road of only two
        // points, the next curve end leads straight into another turn.
        if (currentRoadSegment > 0)
        {
            yon = -1;
        }
        else
        {
            yon = 1;
        }
        n3 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
    }

    void seritDegistir()
    {
        // Toggles between lanes 1 and 2 (3 - 1 = 2, 3 - 2 = 1) and reschedules itself after 5 to
        // 20 seconds.
        curSerit = 3f - curSerit;
        Invoke("seritDegistir", Random.Range(5f, 20f));
    }

    Vector2 rotateVector(Vector2 v, float angle)
    {
        return new Vector2(v.x * cos(angle) - v.y * sin(angle), v.x * sin(angle) + v.y * cos(angle));
    }
    float sin(float a)
    {
        return Mathf.Sin(a * Mathf.Deg2Rad);
    }

    float cos(float a)
    {
        return Mathf.Cos(a * Mathf.Deg2Rad);
    }

    Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c)
    {
        // Computes a quadratic Bezier by repeated interpolation: t = 0 gives a, t = 1 gives c, and
        // t = 0.5 gives (a + 2b + c) / 4.
        var ab = Vector2.Lerp(a, b, t);
        var bc = Vector2.Lerp(b, c, t);
        return Vector2.Lerp(ab, bc, t);
    }
    
    void objectControl() // raycastlarla icerde var mı kontrolu yapılıyor. Varsa hedefHiz ona göre azaltılıyor. Tekrar hedefHiz ayarlanmadıysa deafult hıza geri dönüyor
    {
        float casting_distance = 30f, dist1, dist2, dist3, final_dist;
        RaycastHit hit1, hit2, hit3;
        // Three rays start at the front bumper, one unit up, at the left edge, the centre and the
        // right edge. All three aim at one point 30 units ahead of the front.
        Vector3 rayOrigin1 = transform.position + transform.up - (carHalfWidth) * transform.right + transform.forward * (carSize / 2 + colliderOffset), rayOrigin2 = transform.position + transform.up + transform.forward * (carSize / 2 + colliderOffset), rayOrigin3 = transform.position + transform.up + (carHalfWidth) * transform.right + transform.forward * (carSize / 2 + colliderOffset);
        Vector3 target = transform.position + transform.forward * (carSize / 2 + casting_distance);
        Ray ray1 = new Ray(rayOrigin1, target - rayOrigin1);
        Ray ray2 = new Ray(rayOrigin3, target - rayOrigin3);
        Ray ray3 = new Ray(rayOrigin2, target - rayOrigin2);
        dist1 = casting_distance;
        dist2 = casting_distance;
        dist3 = casting_distance;
        if (Physics.Raycast(ray1, out hit1, casting_distance, layerMask))
        {
            dist1 = hit1.distance;
        }
        if (Physics.Raycast(ray2, out hit2, casting_distance, layerMask))
        {
            dist2 = hit2.distance;
        }
        if (Physics.Raycast(ray3, out hit3, casting_distance, layerMask))
        {
            dist3 = hit3.distance;
        }
        final_dist = Mathf.Min(Mathf.Min(dist1, dist2), dist3);
        
        // The nearest hit sets the target speed to 0.7 × (distance - 1.3): a hit at 11.3 allows 7,
        // and below 1.3 the value turns negative, which updatePos treats as stopped. A limit lower
        // than the current speed applies at once; a higher one, or a clear road, is eased in
        // slowly.
        if (final_dist < casting_distance) //Arkadaki aracın tamponuna denk gelen yere raycast ile önde engel varmı bakılıyor. 
        {
            float temp = 0.7f * (final_dist - 1.3f);
            if (temp < anlikHiz)
            {
                hedefHiz = temp;
            }
            else
            {
                hedefHiz = Mathf.Lerp(hedefHiz, temp, 0.3f * Time.deltaTime);
            }
        }
        else
        {
            hedefHiz = Mathf.Lerp(hedefHiz, normalHiz, 0.2f * Time.deltaTime);
        }

    }
    void checkDistanceToUserCar()
    {
        // Cars more than 400 units from the user car are destroyed, and mapYonet.decrementNumCars
        // is called first.
        if ((userCar.position - transform.position).magnitude > 400)
        {
            mapYonet.decrementNumCars();
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Only the first contact counts. The car becomes a dynamic body carrying its current
        // speed, and the other body's velocity is set to its own forward direction times qq.hiz /
        // 3.6.
        if (!carpti) {
            carpti = true;
            carRB.isKinematic = false;
            carRB.useGravity = true;
            carRB.interpolation = RigidbodyInterpolation.Interpolate;
            carRB.velocity = transform.forward * anlikHiz;
            collision.rigidbody.velocity = collision.transform.forward * qq.hiz / 3.6f;
        }
    }
}
