/*
 * Builds road geometry at runtime from 2D layout points, mapping (x, y) to world (x, h1, y). For a
 * road piece, yolParcasiIlklendir creates the named parent, then yolParcasiOlustur picks three
 * curve points, samples a quadratic Bezier into the shared vert buffer with maSay as cursor, and
 * turns that buffer into barrier walls and the road surface mesh. kavsakEkle builds junctions with
 * traffic lights and corner walls; objeEkle places roadside prefabs and fills sign text. Every
 * mesh comes from meshh, which leaves the new object in obj, and is parented to whatever Yollar
 * last held. Start must run before any build call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RoadGenerator : MonoBehaviour
{      
    /// <summary>
    /// Index into yRenderi of the prefab used for road surfaces; yolParcasiIlklendir sets it to 1.
    /// </summary>
    private int renNo = 0; 
    /// <summary>
    /// Write cursor into vert, advanced by 2 per sample; once a piece is sampled it holds the index
    /// of the last left-edge vertex, which the barrier code reads as vert[maSay].
    /// </summary>
    private int maSay = 0;
    private int mesNo = 0;

    /// <summary>
    /// Parent for every mesh object built next; yolParcasiOlustur points it at the road's parent
    /// and kavsakEkle at the new junction object, so it stays on whichever was set last.
    /// </summary>
    private Transform Yollar;
    /// <summary>
    /// Object created by the latest meshh call; callers set its layer right after building, before
    /// another meshh call replaces it.
    /// </summary>
    private Transform obj;
    /// <summary>
    /// Mesh prefabs by index: renNo (1) for road surfaces, 3 and 2 for the two junction types, 5
    /// for walls, 6 for the wide strip.
    /// </summary>
    public Transform[] yRenderi;
    public Transform[] TrafficLights;
    public Transform[] SideObjects;

    /// <summary>
    /// Start, control and end point of the current quadratic Bezier piece.
    /// </summary>
    private Vector2[] yol3Nokta;
    /// <summary>
    /// Edge vertices of the sampled road, two per sample: even indices on the minus-offset side,
    /// odd indices on the plus side.
    /// </summary>
    private Vector3[] vert;
    private Vector2 yMer;
    /// <summary>
    /// Heading in degrees from yon180: 0 points along +y of the layout (world +z), 90 along +x.
    /// </summary>
    private float yon;

    /// <summary>
    /// Height given to every generated road and junction vertex; yukseklik keeps it at 0.
    /// </summary>
    private float h1;
    private float[] tpH;
    private int tpSys;
    /// <summary>
    /// Perpendicular offset from the centre line to each road edge, set by dxz90.
    /// </summary>
    private float dx, dz;

    private float yGen;  //yol genişliği 
    private Vector2 dN;  //yolun her adımında bir önceki adıma göre eklenecek miktar

    private int yolParcaSayisi = 0;

    void Start()
    {
        initParams();
    }

    private void initParams()
    { 
        yol3Nokta = new Vector2[3];
        yGen = 4.0f;                //BaseRoad: 5.0f, YolOlusturucu: 4.0f, KonumBulucu: 3.0f 
        maSay = 0;
        vert = new Vector3[10000];      //10000 //Yolun çok uzun olacağı düşünülerek vector sınırı belirli bir yüksek değere set edilir       
    }

    void Update()
    {
    }

    /***************************YOLLARINI İLKLENDİRİLMESİ********************************/
    public Transform yolParcasiIlklendir(int id)
    {
        renNo = 1;
        // yolParcasiOlustur looks the parent up by this exact name, so ids need to be unique for
        // Find to return the right object.
        GameObject yol = new GameObject("Yol"+id);
        yol.tag = "Roads";
        
        return yol.transform;
    }

    /***************************YOLLARIN OLUŞTURULMASI********************************/

    //Json dan gelen en son adım 3 tane vektor değerinden oluşmaktadır
    //Bu 3 vektor ile yol 3 parçaya bölünmüş olarak oluşturulmaktadır

    //3 matematiksel parçanın motor açısından gereksiz olduğu fark edilmiş ve 
    //evre değerleri ve haricinden 2 ek vektor kullanarak 3 yol değil, 2 yol oluşturularak
    //motor işlemciden kazanacağı çok miktarlı kolaylık kazandırılmıştır
    public void yolParcasiOlustur(int id, int yolTipi, int evre, Vector2 n1, Vector2 n2, Vector2 n3)
    {
        // Needs yolParcasiIlklendir to have run with the same id; Find returns null otherwise and
        // reading .transform fails.
        Yollar = GameObject.Find("Yol" + id).transform;

        // With overlapping triples such as (n1,n2,n3) then (n2,n3,n4), middle pieces run from
        // midpoint to midpoint with the shared point as control, so neighbours meet at the same
        // point with the same heading; evre 1 keeps the true start n1 and evre 3 the true end n3.
        // Any other value uses the three points as given.
        if (evre == 1)
        {
            yol3Nokta[0] = n1;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = (n2 + n3) / 2;
        }
        else if (evre == 2)
        {
            yol3Nokta[0] = (n1 + n2) / 2;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = (n2 + n3) / 2;
        }
        else if (evre == 3)
        {
            yol3Nokta[0] = (n1 + n2) / 2;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = n3;
        }
        else
        {
            yol3Nokta[0] = n1;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = n3;
        }


        // One step per 8 units of control-polygon length, truncated: legs of 40 and 24 give 64 / 8
        // = 8 steps and 9 samples. Under 8 units still gives 1 step.
        yolParcaSayisi = Mathf.Max(1, (int)(((yol3Nokta[0] - yol3Nokta[1]).magnitude + (yol3Nokta[1] - yol3Nokta[2]).magnitude)/8));

        yolProsesiniCalistir(yolTipi);
    }

    private void yolProsesiniCalistir(int yolTipi)
    {
        // Each piece restarts at index 0, so vert only ever holds the piece being built.
        maSay = 0;

        // Upper bound on passes, not the sample count: the loop ends at i == yolParcaSayisi + 1,
        // so a mesh is built only while yolParcaSayisi stays under 2999.
        int point_count = 3000;         //3000
        float deltaStep = 1f / yolParcaSayisi;

        for (int i = 0; i < point_count; i++)
        {
            // t runs 0, 1/N, ..., 1 for N = yolParcaSayisi; the extra pass at i = N + 1 computes t
            // > 1 but exits before writing.
            yMer = Bezier(i * deltaStep, yol3Nokta[0], yol3Nokta[1], yol3Nokta[2]);

            // Kavsak icin degisecek baslangic ve bitis noktalarinda yon 

            if (i == 0)
            {
                // End samples take the direction of the first or last control leg, which is the
                // exact Bezier tangent there, so the end edges lie square to the curve.
                yon = yon180(yol3Nokta[0], yol3Nokta[1]);
            }
            else if (i == yolParcaSayisi)
            {
                yon = yon180(yol3Nokta[1], yol3Nokta[2]);
            }
            else
            {
                // Interior samples aim at the next sample, a forward-difference approximation of
                // the tangent.
                yon = yon180(yMer, Bezier(i * deltaStep + deltaStep, yol3Nokta[0], yol3Nokta[1], yol3Nokta[2]));
            }

            if (i == yolParcaSayisi + 1)
            {
                // N + 1 samples wrote 2(N + 1) vertices; subtracting 2 leaves maSay on the last
                // sample's left vertex. With N = 8: 18 vertices, maSay = 16, last pair vert[16]
                // and vert[17].
                maSay -=2;
                // Walls are built before the surface; both read vert and maSay, and each leaves
                // its own object in obj.
                revizeYap(yolTipi);
                yoluOlustur();
                return;
            }

            yukseklik(yMer);             
            meshBirSetIlerle(2);          
        }
    }

    private void meshBirSetIlerle(int adim)
    {
        // Offset length is yGen * 2 = 8 on each side, so the road is 16 units across.
        dxz90(yGen * 2f);      //yolGenisligi 2f      
        mesSet(maSay);          //normali doğru 90' farkla bulma     
        maSay += adim;
    }

    private void dxz90(float l)
    {

        // The heading direction is (sin yon, cos yon); adding 90 degrees gives the perpendicular
        // (cos yon, -sin yon) scaled by l. For yon = 0 this is (l, 0).
        dx = l * sin(yon + 90);//yoldaki araysın
        dz = l * cos(yon + 90);
        dN = new Vector2(dx, dz);
    }


    private float sin(float a)
    {
        return Mathf.Sin(a * Mathf.Deg2Rad);
    }

    private float cos(float a)
    {
        return Mathf.Cos(a * Mathf.Deg2Rad);
    }

    private void mesSet(int n)
    { 
        // The barrier and road builders rely on this even/odd split between the two edges.
        vert[n] = new Vector3(yMer.x - dx, h1, yMer.y - dz); //sol taraf yol
        vert[n + 1] = new Vector3(yMer.x + dx, h1, yMer.y + dz); //sağ taraf yol
    }

    private void yukseklik(Vector2 n)
    {
        h1 = 0; //h1 değeri olmadığı, oyunun grafiklerini yormamak için bilerek aşağıdaki method gelmiyor
    }


    //Quad. bezier eğrilerrinin hangi lerp'lerle yapıldıgını gösterir
    public Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c)
    {
        // Two rounds of Lerp (de Casteljau). At t = 0.5 with a = (0,0), b = (10,0), c = (10,10): d
        // = (5,0), e = (10,5), result (7.5, 2.5).
        Vector2 d = Vector2.Lerp(a, b, t);
        Vector2 e = Vector2.Lerp(b, c, t);
        return Vector2.Lerp(d, e, t);
    }


    private float yon180(Vector2 n1, Vector2 n2)
    {
        Vector2 v = n2 - n1;
        // Atan2(x, y) rather than (y, x) measures the angle from +y toward +x: v = (1, 0) gives
        // 90, v = (0, -1) gives 180.
        return Mathf.Atan2(v.x, v.y) * Mathf.Rad2Deg;
    }

    /**************************YOLLARIN PROSESLENMESI******************************/
    private void revizeYap(int yolTipi)
    {
        yolBariyeri(yolTipi);
    }

    private void yolBariyeri(int yolTipi)
    {
        //Sol taraftaki bariyerler

        int meshX = 1;     //Yolun eninden bariyer
        // One wall row per sample: N + 1 rows of two vertices (top, bottom), giving N quads.
        int meshY = maSay / 2; //Yutalığı boyunca bariyer
        int vVert = (meshX + 1) * (meshY + 1);                  

        Vector3[] vertB = new Vector3[vVert];
        vVert = 0;
        // Visits even indices 0..maSay, the left edge; the barrier vertex index equals the road
        // vertex index because both advance by 2.
        for (; vVert < maSay + 1; vVert += 2)       //Tüm vertlerde gez
        {
            // The top copy is raised and the bottom copy stays at road height, forming a vertical
            // wall along the edge.
            vertB[vVert] = vert[vVert];
            vertB[vVert].y += 3.5f;            //Bariyerlerin boyu 

            vertB[vVert + 1] = vert[vVert];

            //Viraj kesmek
            if (yolTipi == 3)
            {
                // _l is 70 units as a fraction of the straight distance between the first and last
                // left vertex; rows strictly between _d and maSay - _d are sunk well under the
                // road, opening a gap in the middle. Example: distance 140 and maSay 16 give _l =
                // 0.5 and _d = 4, so rows at indices 6, 8 and 10 sink.
                float _l = 70f / (vert[maSay] - vert[0]).magnitude; //19 cm 0.003731343

                // When the distance is under 70, _l exceeds 1 and _d clamps to 0, so every row
                // except the first and last sinks.
                int _d = Mathf.Max(Mathf.RoundToInt((0.5f - _l/2) * maSay), 0);
                if (vVert > _d && vVert < maSay-_d)
                {
                    vertB[vVert].y -= 15.9f;
                    vertB[vVert + 1].y -= 15.9f;
                }
            }
            else if (yolTipi == 5)       //Viraj bittikten sonra bariyernin kısa mesafe de olsa devam etmesi
            {                                       //20 metre dk 20 saniye da 50 km 
                // Same cut with 25 units and a 10.9 drop; the smaller _l gives a larger _d and so
                // a narrower gap than type 3.
                float _l = 25f / (vert[maSay] - vert[0]).magnitude; //19 cm 0.003731343

                int _d = Mathf.Max(Mathf.RoundToInt((0.5f - _l / 2) * maSay),0);
                if (vVert > _d && vVert < maSay - _d)
                {
                    vertB[vVert].y -= 10.9f;
                    vertB[vVert + 1].y -= 10.9f;
                }
            }
        }

        // The left wall uses prefab 5, one quad across and meshY quads along.
        yolAksess("BariyerSol", meshX, meshY, 5, vertB);
        obj.gameObject.layer = 11;

        //Sag taraftaki bariyerler

        vVert = (meshX + 1) * (meshY + 1);
        vertB = new Vector3[vVert];
        int j = 0;
        vVert = 0;
        for (; vVert < maSay + 1; vVert += 2)       //Tüm vertlerde gez
        {
            // j walks the odd, right-edge vertices backward: vVert = 0 reads vert[maSay + 1] and
            // vVert = maSay reads vert[1]. The reversed order flips the triangle winding relative
            // to the left wall, so this wall faces the opposite way.
            j = maSay - vVert + 1;
            vertB[vVert] = vert[j];
            vertB[vVert].y += 3.5f;            //Bariyerlerin boyu 

            vertB[vVert + 1] = vert[j];

            //Viraj kesmek
            if (yolTipi == 2)
            {
                // Types 2 and 4 cut the right wall and types 3 and 5 the left, with the same 70/25
                // rules; the window is centred, so the reversed index gives the same span.
                float _l = 70f / (vert[maSay] - vert[0]).magnitude; //19 cm 0.003731343

                int _d = Mathf.Max(Mathf.RoundToInt((0.5f - _l / 2) * maSay), 0);
                if (vVert > _d && vVert < maSay - _d)
                {
                    vertB[vVert].y -= 15.9f;
                    vertB[vVert + 1].y -= 15.9f;
                }
            }
            else if (yolTipi == 4)          //Virajlardaki caps
            {                                  //36 km da 20 sn
                float _l = 25f / (vert[maSay] - vert[0]).magnitude; //19 cm 0.003731343

                int _d = Mathf.Max(Mathf.RoundToInt((0.5f - _l / 2) * maSay), 0);
                if (vVert > _d && vVert < maSay - _d) 
                {
                    vertB[vVert].y -= 10.9f;
                    vertB[vVert + 1].y -= 10.9f;
                }
            }
        }

        yolAksess("BariyerSag", meshX, meshY, 5, vertB);
        obj.gameObject.layer = 11;

    }

    private void yolSahanligi()
    {
        int meshX = 8;          //her bir sahanlığın eni, 6 tane dik yapısı üst üste gelecek
        int meshY = 1;          //tek veya çift olmalı
        // One strip row per 16 vertex indices, which is every eighth sample. For maSay = 40:
        // mesafe = 2, and rows use road indices 0, 16 and, through the last-row override below,
        // 40.
        int mesafe = maSay / (2 * meshX);
        int vVert = (meshY + 1) * (mesafe + 1);

        Vector3[] vertB = new Vector3[vVert];
        for (int i = 0; i < vVert; i += 2)
        {
            // Row i/2 takes road index i * 8, an even (left-edge) index that steps by 16 per row.
            birAdimSahanlik(i, i * meshX, -0.4f, vertB);
        }

        // Puts the last row on the final sample, so the strip reaches the road end even when maSay
        // is not a multiple of 16.
        birAdimSahanlik(vertB.Length - 2, maSay, -0.4f, vertB);      //eksik kalan verti eksiklkten söküyor

        yolAksess("YolSahanlık", meshY, mesafe, 6, vertB);
    }

    private void birAdimSahanlik(int b,int a, float h, Vector3[] vertB)
    {
        // _v1 spans the road from the right edge to the left edge, 16 units.
        Vector3 _v1 = vert[a] - vert[a + 1];

        // Pushing each edge out by 7 road widths makes the strip 15 road widths across (240
        // units), set 0.4 below the road.
        vertB[b] = vert[a] + (_v1)*7;
        vertB[b + 1] = vert[a + 1] - (_v1) * 7;

        vertB[b].y += h;
        vertB[b + 1].y += h;
    }

    /***********************KAVSAK EKLENMESI******************************/

    public void kavsakEkle(string ad, Vector2 kPos, int type, float angle)
    {
        GameObject kavsak = new GameObject("Kavsak" + ad);

        // New meshes are parented to the junction until yolParcasiOlustur next resets Yollar.
        Yollar = kavsak.transform;

        yukseklik(yMer);

        Vector3 vKP = new Vector3(kPos.x, h1, kPos.y);
        // A local array, separate from the vert field, so the road sample data is untouched.
        Vector3[] vert = new Vector3[4];
        float l = 10f;

        // Any type other than 1 or 2 creates only the empty junction object.
        if (type == 1)
        {
            // The corner order gives the two rows (l,-l),(l,l) and (-l,-l),(-l,l) that yolAksess's
            // 1x1 grid expects; the square is 20 units wide, turned by angle and moved to kPos.
            Vector2[] corners = new Vector2[] { new Vector2(l,-l), new Vector2(l,l),new Vector2(-l,-l), new Vector2(-l,l)};

            for (int i = 0; i < corners.Length; i++)
            {
                Vector2 rotVec = rotateVector(corners[i], angle);
                vert[i] = new Vector3(kPos.x + rotVec.x, h1, kPos.y + rotVec.y);
            }

            yolAksess("Kavsak" + ad, 1, 1, 3, vert);
            // Same layer 8 as the road surface.
            obj.gameObject.layer = 8;

            Transform TL = Instantiate(TrafficLights[0], vKP - 0.26f * Vector3.up, Quaternion.identity);
            // A yaw of -angle matches rotateVector's counter-clockwise turn, because a positive
            // Unity yaw turns +x toward -z; 90 is a fixed offset on top.
            TL.eulerAngles = new Vector3(0, 90-angle, 0);
            TL.parent = Yollar;
                  
            // Each corner gets a short wall cutting it diagonally: for corner (10,-10) it runs
            // from (8,-10) to (10,-8), 2 units along each edge, leaving every side open.
            Vector2 corner = rotateVector(corners[0] + new Vector2(-2, 0), angle);
            Vector2 localCorner = rotateVector(corners[0] + new Vector2(0, 2), angle);
            birParcaBariyer(kPos, corner, localCorner);

            corner = rotateVector(corners[1] + new Vector2(-2, 0), angle);
            localCorner = rotateVector(corners[1] + new Vector2(0, -2), angle);
            birParcaBariyer(kPos, corner, localCorner);

            corner = rotateVector(corners[2] + new Vector2(2, 0), angle);
            localCorner = rotateVector(corners[2] + new Vector2(0, 2), angle);
            birParcaBariyer(kPos, corner, localCorner);

            corner = rotateVector(corners[3] + new Vector2(2, 0), angle);
            localCorner = rotateVector(corners[3] + new Vector2(0, -2), angle);
            birParcaBariyer(kPos, corner, localCorner);
        }
        else if (type == 2)
        {
            // A square narrowed by 2 on the -x side (x from -8 to 10), built with prefab 2 and
            // named without ad.
            Vector2[] corners = new Vector2[] { new Vector2(-l+2, -l), new Vector2(l, -l), new Vector2(-l+2, l), new Vector2(l, l) };

            for (int i = 0; i < corners.Length; i++)
            {
                Vector2 rotVec = rotateVector(corners[i], angle);
                vert[i] = new Vector3(kPos.x + rotVec.x, h1, kPos.y + rotVec.y);
            }

            yolAksess("Kavsak", 1, 1, 2, vert);
            obj.gameObject.layer = 8;

            Transform TL = Instantiate(TrafficLights[1], vKP - 0.26f * Vector3.up, Quaternion.identity);
            TL.eulerAngles = new Vector3(0,90-angle,0);
            TL.parent = Yollar;

            // The -x side is closed by a full wall from (-8,10) to (-8,-10), built as two halves
            // meeting at (-8,0); the +x corners get the same diagonal walls as type 1.
            Vector2 corner = rotateVector(corners[2], angle);
            Vector2 localCorner = rotateVector(corners[0], angle);
            Vector2 midPoint = (localCorner + corner) / 2f;
            birParcaBariyer(kPos, corner, midPoint);           
            birParcaBariyer(kPos, midPoint, localCorner);

            corner = rotateVector(corners[1] + new Vector2(-2, 0), angle);
            localCorner = rotateVector(corners[1] + new Vector2(0, 2), angle);
            birParcaBariyer(kPos, corner, localCorner);

            corner = rotateVector(corners[3] + new Vector2(-2, 0), angle);
            localCorner = rotateVector(corners[3] + new Vector2(0, -2), angle);
            birParcaBariyer(kPos, corner, localCorner);
        }
    }

    private void birParcaBariyer(Vector2 merkezPos, Vector2 p1, Vector2 p2)
    {
        // Top and bottom at each end, the order yolAksess's 1x1 grid expects; swapping p1 and p2
        // swaps the rows and turns the quad to face the other way.
        Vector3[] vert = new Vector3[] { 
            new Vector3(merkezPos.x + p1.x, 3.5f, merkezPos.y + p1.y), 
            new Vector3(merkezPos.x + p1.x, 0f, merkezPos.y + p1.y),
            new Vector3(merkezPos.x + p2.x, 3.5f, merkezPos.y + p2.y),
            new Vector3(merkezPos.x + p2.x, 0f, merkezPos.y + p2.y)
        };

        // The layer keeps the prefab's value, unlike road walls, which are set to 11.
        yolAksess("KavsakBariyer", 1, 1, 5, vert);
    }

    /******************************OBJECT EKLENMESI****************************/

    public void objeEkle(Transform parentObj,int objID, float angle, Vector2 pos, string extraInfo)
    {
        yukseklik(pos);
        Vector3 objPos = new Vector3(pos.x, h1, pos.y);

        // objID indexes SideObjects directly, and the same id selects the extra handling below.
        Transform sideObj = Instantiate(SideObjects[objID], objPos, Quaternion.identity);
        // Yaw is angle as given, with no offset, unlike the junction traffic lights.
        sideObj.eulerAngles = new Vector3(0, angle, 0);
        sideObj.parent = parentObj;

        objeExtralariUygula(objID, sideObj,extraInfo);
    }

    private void objeExtralariUygula(int objID, Transform sideObj, string extraInfo)
    {
        // Applied before any parsing, so sign text and station numbers both pass through it.
        extraInfo = turkceKaraktereCevir(extraInfo);

        if (objID > 70 && objID < 91) //İstasyonlar için
        {
            // For ids 71 to 90, extraInfo must be a plain integer, or int.Parse throws; the
            // 1-based number is passed on as 0-based.
            GameObject.Find("AracOrganize").GetComponent<MenuYonet>().istasyonOlusturuldu(int.Parse(extraInfo) - 1);
        }

        if (objID == 91)        //Üç yönlü tabela
        {
            // 'x' separates direction groups and ',' separates lines within a group, shown one per
            // line. An empty group leaves its sign blank, and a lowercase x can't appear in a name.
            // One group fills only the straight sign; otherwise left, straight and right are read.
            string[] yonler = extraInfo.Split(new char[] { 'x' }, StringSplitOptions.None);
            if (yonler.Length == 1)
            {
                sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", yonler[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            else
            {
                // This branch needs at least three groups; any groups beyond the third are
                // ignored.
                string[] solYon = yonler[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] duzYon = yonler[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] sagYon = yonler[2].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                sideObj.Find("SolYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", solYon);
                sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", duzYon);
                sideObj.Find("SagYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", sagYon);
            }
        }
        else if (objID == 92)       //Çift yönlü tabela
        {
            // Needs at least two groups: left, then right.
            string[] yonler = extraInfo.Split(new char[] { 'x' }, StringSplitOptions.None);

            string[] solYon = yonler[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] sagYon = yonler[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            sideObj.Find("SolYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", solYon);
            sideObj.Find("SagYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", sagYon);
        }
        else if (objID == 93)       //Düzgit - Sağgit tabelası
        {
            string[] yonler = extraInfo.Split(new char[] { 'x' }, StringSplitOptions.None);

            string[] duzYon = yonler[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] sagYon = yonler[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", duzYon);
            sideObj.Find("SagYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", sagYon);
        }
        else if (objID == 94)       //Solgit - Düzgit tabelası
        {
            string[] yonler = extraInfo.Split(new char[] { 'x' }, StringSplitOptions.None);

            string[] solYon = yonler[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] duzYon = yonler[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            sideObj.Find("SolYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", solYon);
            sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", duzYon);
        }
        else if (objID == 95)       //Şehirlerarası bilgi levhası
        {
            string[] bilgiler = extraInfo.Split(new char[] { 'x' }, StringSplitOptions.None);
            string[] sehir = bilgiler[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] mesafe = bilgiler[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            sideObj.Find("Sehir").GetComponentInChildren<TextMesh>().text = string.Join("\n", sehir);
            sideObj.Find("Mesafe").GetComponentInChildren<TextMesh>().text = string.Join("\n", mesafe);
        }
        else if (objID == 96)       //Şehir Adı ve Nüfus
        {
            string[] bilgiler = extraInfo.Split(new char[] { 'x' }, StringSplitOptions.None);
            string[] nufus = bilgiler[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // The whole first group, commas included, becomes the upper-cased city name; ToUpper
            // follows the current culture.
            sideObj.Find("Sehir").GetComponentInChildren<TextMesh>().text = bilgiler[0].ToUpper();
            sideObj.Find("Nufus").GetComponentInChildren<TextMesh>().text = string.Join("\n", nufus);
        }      
    }

    /***************************YOLUN MESHLERININ OLUSTURULMASI********************************/

    private Vector2 rotateVector(Vector2 v, float angle)
    {
        // Counter-clockwise rotation by angle degrees: (10, 0) at 90 gives about (0, 10).
        return new Vector2(v.x * cos(angle) - v.y * sin(angle), v.x * sin(angle) + v.y * cos(angle));
    }

    private string turkceKaraktereCevir(string s)
    {
        // A letter followed by '.' marks a Turkish letter: "Ag.ac." becomes "Ağaç".
        s = s.Replace("s.", "ş");
        s = s.Replace("S.", "Ş");
        s = s.Replace("c.", "ç");
        s = s.Replace("C.", "Ç");
        s = s.Replace("o.", "ö");
        s = s.Replace("O.", "Ö");
        s = s.Replace("u.", "ü");
        s = s.Replace("U.", "Ü");
        // "i." gives dotless ı and "I." gives dotted İ, the counterparts of plain i and I.
        s = s.Replace("i.", "ı");
        s = s.Replace("I.", "İ");
        s = s.Replace("g.", "ğ");
        s = s.Replace("G.", "Ğ");

        return s;
    }

    /// <summary>
    /// Builds a (meshX + 1) by (meshY + 1) vertex grid, stored row by row, from vertB as given;
    /// vertB needs at least that many entries for the uv and triangle indices to fit.
    /// </summary>
    private void yolAksess(string nm, int meshX, int meshY, int rn, Vector3[] vertB)
    {
        Mesh mesh = meshh(nm, rn);
        var i = 0;
        Vector2[] uv = new Vector2[vertB.Length];
        for (var y = 0; y < meshY + 1; y++)
        {
            for (var x = 0; x < meshX + 1; x++)
            {
                // u runs 0..1 across a row while v grows by 1 per row, so a repeating texture
                // spans one row per length.
                uv[i] = new Vector2((1f * x) / meshX, y);  //x'i doldur, sonra yı doldur
                i++;
            }
        }

        var k = 0;
        var j = 0;

        // Two triangles per cell: with meshX = 1, row 0 gives (0,2,1) and (1,2,3), and row 1 gives
        // (2,4,3) and (3,4,5).
        int[] tri = new int[(meshX * meshY) * 6];
        for (var y = 0; y < meshY; y++)
        {
            for (var x = 0; x < meshX; x++)
            {
                tri[j] = k;
                tri[j + 1] = k + meshX + 1;
                tri[j + 2] = k + 1;
                tri[j + 3] = k + 1;
                tri[j + 4] = k + meshX + 1;
                tri[j + 5] = k + meshX + 2;
                j += 6;
                k++;
            }
            // Skips the last vertex of the row, which starts no cell.
            k++;
        }

        mesh.vertices = vertB;
        mesh.triangles = tri;
        mesh.uv = uv;
        mesh.RecalculateNormals();              //Vertlere yeni normaller atama

        // The collider is added once vertices and triangles are set, then the object joins the
        // current Yollar parent.
        obj.gameObject.AddComponent(typeof(MeshCollider));
        obj.parent = Yollar;
    }

    private void yoluOlustur()
    {
        
        int meshX = 1;          //meshin eni
        int meshY = maSay / 2;  //meshin boyu
        Mesh mesh = meshh("YolPar", renNo);

        int vVert = (meshX + 1) * (meshY + 1);
        Vector2[] uv = new Vector2[vVert];      //Uzunluk: Meshin uzunluğu kesişme anları +1
        Vector3[] vertB = new Vector3[vVert];
        // vVert is even, so stepping by 2 copies every left/right pair from vert.
        for (int i = 0; i < vVert - 1; i += 2)       //Tüm vertleri x ben tekte y ben ciftte atıyorum
        {
            vertB[i] = vert[i];
            vertB[i + 1] = vert[i + 1];
            // v alternates 0, 1, 0 row by row, so the texture runs forward and then mirrored
            // between samples instead of stretching over the whole piece.
            uv[i] = new Vector2(0, ((i / 2) % 2));
            uv[i + 1] = new Vector2(1, ((i / 2) % 2));
        }

        int vertIndex = 0;
        int index = 0;

        int[] tri = new int[(meshX * meshY) * 6];           //iterasyoda triangle eklendiği için
        for (int meshYAkit = 0; meshYAkit < meshY; meshYAkit++)
        {
            for (int meshXAkit = 0; meshXAkit < meshX; meshXAkit++)
            {
                tri[index] = vertIndex;
                tri[index + 1] = vertIndex + meshX + 1;  //çizgi(vert) + 1 ama bir sonraki çizgide(meshX + 1); iki çizginin uçlarını bağladık
                tri[index + 2] = vertIndex + 1;  //tırnak başını(vert) bir kaydır ama sonrakini benim kendi tepemde
                tri[index + 3] = vertIndex + 1;
                tri[index + 4] = vertIndex + meshX + 1;
                tri[index + 5] = vertIndex + meshX + 2;
                index += 6;
                vertIndex++;
            }
            vertIndex++;
        }

        mesh.vertices = vertB;
        mesh.triangles = tri;
        mesh.uv = uv;
        mesh.RecalculateNormals();

        obj.gameObject.AddComponent(typeof(MeshCollider));
        obj.parent = Yollar;
        // Layer 8, shared with junction surfaces; the walls use 11.
        obj.gameObject.layer = 8;
    }

    private Mesh meshh(string ad, int rn)
    {
        // Placed at the origin with no rotation, so the world-space vertices appear where they
        // were computed; setting the parent later keeps that world placement.
        obj = Instantiate(yRenderi[rn], Vector3.zero, Quaternion.identity);
        obj.name = ad;
        Mesh objMesh = new Mesh();
        objMesh.name = "Procedural Grid"; 
        MeshFilter objMeshFilter = obj.gameObject.AddComponent<MeshFilter>();
        objMeshFilter.mesh = objMesh;

        // The mesh is already on a new MeshFilter of obj; callers fill it and then set obj's
        // parent and layer.
        return objMesh;
    }
}
