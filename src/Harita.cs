/*
 * Loads a map from tab-separated text assets under Resources/MapData into arrays of value structs.
 * Start builds nodeList from NodeData and roadList from RoadData. Side objects are loaded per road
 * on request through loadSideObjects, which fills up to six fixed slots. Each slot pairs an object
 * list with the road ID it was read for. Every non-empty line of a file becomes one array entry in
 * file order, so an entry's index is its position among the non-empty lines.
 */
using UnityEngine;

public class Harita : MonoBehaviour {

    /// <summary>
    /// Filled by loadRoads, one entry per RoadData line.
    /// </summary>
    public road[] roadList;

    /// <summary>
    /// Filled by loadNodes, one entry per NodeData line.
    /// </summary>
    public node[] nodeList;

    public sideObjectList[] road1ObjectList;
    public sideObjectList[] road2ObjectList;
    public sideObjectList[] road3ObjectList;
    public sideObjectList[] road4ObjectList;
    public sideObjectList[] road5ObjectList;
    public sideObjectList[] road6ObjectList;

    public int road1ID;
    public int road2ID;
    public int road3ID;
    public int road4ID;
    public int road5ID;
    public int road6ID;

    private void Start() {

        // The value -1 marks a free slot; loadSideObjects takes the first one it finds.
        road1ID = -1;
        road2ID = -1;
        road3ID = -1;
        road4ID = -1;
        road5ID = -1;
        road6ID = -1;

        loadNodes();
        loadRoads();

    }

    /// <summary>
    /// Fills the first free slot of the six. If the asset for roadID is missing, the slot stays
    /// free. Once all six slots hold a road, the call does nothing. No check is made for a road
    /// already held, so loading the same ID twice takes two slots.
    /// </summary>
    public void loadSideObjects(int roadID) {
        if (road1ID == -1) {
            road1ObjectList = getObjectList(roadID);
            if (road1ObjectList != null) { road1ID = roadID; }
        } else if (road2ID == -1) {
            road2ObjectList = getObjectList(roadID);
            if (road2ObjectList != null) { road2ID = roadID;}
        } else if (road3ID == -1) {
            road3ObjectList = getObjectList(roadID);
            if (road3ObjectList != null) { road3ID = roadID;}
        } else if (road4ID == -1) {
            road4ObjectList = getObjectList(roadID);
            if (road4ObjectList != null) { road4ID = roadID;}
        } else if (road5ID == -1) {
            road5ObjectList = getObjectList(roadID);
            if (road5ObjectList != null) { road5ID = roadID;}
        } else if (road6ID == -1) {
            road6ObjectList = getObjectList(roadID);
            if (road6ObjectList != null) { road6ID = roadID;}
        }
    }

    private sideObjectList[] getObjectList(int roadID) {

        // Resources.Load gives null for a missing asset, and this method then returns null.
        TextAsset txt = Resources.Load("MapData/SideObjectList"+roadID) as TextAsset;
        if (txt != null) {

            // Splitting on both CR and LF and dropping empty pieces handles either line ending and
            // skips blank lines.
            string[] lines = txt.text.Split(new char[]{'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
            int length = lines.Length;
            sideObjectList[] filledObjectList = new sideObjectList[length];

            for (int i = 0; i < length; i++) {

                string[] infoPack = lines[i].Split('\t');

                // Each object takes five tab-separated fields: ID, angle, x, y and a free text.
                // Example: 12 fields give 12/5 = 2 objects, and the last 2 fields are ignored.
                int objSay = infoPack.Length / 5;

                // A line with fewer than five fields leaves its entry as the default struct, whose
                // arrays are null.
                if (objSay > 0) {

                    int[] objID = new int[objSay];
                    float[] angle = new float[objSay];
                    Vector2[] pos = new Vector2[objSay];
                    string[] extraInfo = new string[objSay];

                    for (int j = 0; j < objSay; j++) {
                        // int.Parse and float.Parse use the current culture, so number formats in
                        // the assets must match it.
                        objID[j] = int.Parse(infoPack[5*j]);
                        angle[j] = float.Parse(infoPack[(5*j)+1]);
                        pos[j] = new Vector2(float.Parse(infoPack[(5*j)+2]), float.Parse(infoPack[(5*j)+3]));
                        extraInfo[j] = infoPack[(5*j)+4];

                    }

                    filledObjectList[i] = new sideObjectList(objID, angle, pos, extraInfo);

                }
            }
            return filledObjectList;
        }
        return null;
    }

    private void loadNodes() {

        TextAsset txt = Resources.Load("MapData/NodeData") as TextAsset;
        // NodeData must exist; if the asset is null, this line throws.
        string[] lines = txt.text.Split(new char[]{'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
        int length = lines.Length;
        nodeList = new node[length];

        for (int i = 0; i < length; i++) {

            // Fields 0 and 1 are the position, field 2 is the type and field 3 is the angle,
            // followed by integer pairs stored as connections.
            string[] infoPack = lines[i].Split('\t');

            // Lines with 4, 6, 8 or 10 fields give zero, one, two or three pairs. Any other count
            // is read as four pairs, so such a line needs at least 12 fields, and any fields past
            // the twelfth are dropped.
            if (infoPack.Length == 4) {
                nodeList[i] = new node(
                    new Vector2(float.Parse(infoPack[0]), float.Parse(infoPack[1])),
                    int.Parse(infoPack[2]),
                    float.Parse(infoPack[3]),
                    null
                );
            } else if (infoPack.Length == 6) {
                nodeList[i] = new node(
                    new Vector2(float.Parse(infoPack[0]), float.Parse(infoPack[1])),
                    int.Parse(infoPack[2]),
                    float.Parse(infoPack[3]),
                    new int[,]{ { int.Parse(infoPack[4]), int.Parse(infoPack[5]) }}
                );
            } else if (infoPack.Length == 8) {
                nodeList[i] = new node(
                    new Vector2(float.Parse(infoPack[0]), float.Parse(infoPack[1])),
                    int.Parse(infoPack[2]),
                    float.Parse(infoPack[3]),
                    new int[,]{ { int.Parse(infoPack[4]), int.Parse(infoPack[5]) },
                                { int.Parse(infoPack[6]), int.Parse(infoPack[7]) }}
                );
            } else if (infoPack.Length == 10) {
                nodeList[i] = new node(
                    new Vector2(float.Parse(infoPack[0]), float.Parse(infoPack[1])),
                    int.Parse(infoPack[2]),
                    float.Parse(infoPack[3]),
                    new int[,]{ { int.Parse(infoPack[4]), int.Parse(infoPack[5]) },
                                { int.Parse(infoPack[6]), int.Parse(infoPack[7]) },
                                { int.Parse(infoPack[8]), int.Parse(infoPack[9]) }}
                );
            } else {
                nodeList[i] = new node(
                    new Vector2(float.Parse(infoPack[0]), float.Parse(infoPack[1])),
                    int.Parse(infoPack[2]),
                    float.Parse(infoPack[3]),
                    new int[,]{ { int.Parse(infoPack[4]), int.Parse(infoPack[5]) },
                                { int.Parse(infoPack[6]), int.Parse(infoPack[7]) },
                                { int.Parse(infoPack[8]), int.Parse(infoPack[9]) },
                                { int.Parse(infoPack[10]), int.Parse(infoPack[11]) }}
                );
            }

        }

    }

    /// <summary>
    /// Each RoadData line holds the values for endNode1 and endNode2, followed by x/y pairs for the
    /// road's points.
    /// </summary>
    private void loadRoads() {

        TextAsset txt = Resources.Load("MapData/RoadData") as TextAsset;
        string[] lines = txt.text.Split(new char[]{'\r','\n'}, System.StringSplitOptions.RemoveEmptyEntries);
        int length = lines.Length;
        roadList = new road[length];

        for (int i = 0; i < length; i++) {

            string[] infoPack = lines[i].Split('\t');

            // Example: a line with 8 fields gives (8 - 2) / 2 = 3 points, and a trailing odd field
            // is ignored.
            Vector2[] pos = new Vector2[(infoPack.Length - 2) / 2];
            for (int j = 0; j < pos.Length; j++) {
                pos[j] = new Vector2(float.Parse(infoPack[(2*j)+2]), float.Parse(infoPack[(2*j)+3]));
            }

            roadList[i] = new road(int.Parse(infoPack[0]), int.Parse(infoPack[1]), pos);

        }

    }

    private void Update() {

    }

    /// <summary>
    /// The constructor copies the point array element by element, so later changes to the caller's
    /// array do not reach the road.
    /// </summary>
    public struct road {

        public int endNode1;
        public int endNode2;
        public Vector2[] pos;

        public road(int endNode1, int endNode2, Vector2[] pos) {
            this.endNode1 = endNode1;
            this.endNode2 = endNode2;
            this.pos = new Vector2[pos.Length];
            for (int i = 0; i < pos.Length; i++) {
                this.pos[i] = pos[i];
            }
        }

    }

    /// <summary>
    /// Four parallel arrays in which index i of each one describes the same object. The constructor
    /// takes its length from objID, so the other three inputs must be at least that long.
    /// </summary>
    public struct sideObjectList {

        public int[] objID;
        public float[] angle;
        public Vector2[] pos;
        public string[] extraInfo;

        public sideObjectList(int[] objID, float[] angle, Vector2[] pos, string[] extraInfo) {

            int length = objID.Length;

            this.objID = new int[length];
            this.angle = new float[length];
            this.pos = new Vector2[length];
            this.extraInfo = new string[length];

            for (int i = 0; i < length; i++) {

                this.objID[i] = objID[i];
                this.angle[i] = angle[i];
                this.pos[i] = pos[i];
                this.extraInfo[i] = extraInfo[i];

            }
        }

    }

    public struct node {

        public Vector2 pos;
        public int type;
        public float angle;
        /// <summary>
        /// An n-by-2 array of integer pairs, or null when the line had only four fields.
        /// </summary>
        public int[,] connections;

        /// <summary>
        /// Copies connections row by row, so the node does not share the array built during
        /// parsing.
        /// </summary>
        public node(Vector2 pos, int type, float angle, int[,] connections) {
            this.pos = pos;
            this.type = type;
            this.angle = angle;
            if (connections != null) {
                this.connections = new int[connections.GetLength(0), 2];
                for (int i = 0; i < connections.GetLength(0); i++) {
                    this.connections[i,0] = connections[i,0];
                    this.connections[i,1] = connections[i,1];
                }
            } else {
                this.connections = null;
            }
        }
    }

}
