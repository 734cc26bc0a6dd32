/*
 * Draws a minimap with one marker for the player and one for each AI, placing each by its world x
 * and z. Awake works out the world extent and insets the drawing area. Start picks the sprite and
 * world bounds from MapMgr's map index, or turns the map off. Update then moves every marker each
 * frame through createMapPosFromVec3. Markers are minMapNode instances parented under this object;
 * they are created on first need and then kept.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UIInGameMap : MonoBehaviour {
    /// <summary>
    /// Each corner is a world position on the ground plane: x is world x and the Vector2's y holds
    /// world z, matching how createMapPosFromVec3 reads pos.z.
    /// </summary>
    [Header("大地图左下角")]
    public Vector2 bottomLeft;
    [Header("大地图右下角")]
    public Vector2 bottomRight;
    [Header("大地图左上角")]
    public Vector2 topLeft;
    [Header("大地图右上角")]
    public Vector2 topRight;

    [Header("小地图尺寸")]
    public Vector2 mapSize;
    [Header("小地图边界厚度")]
    public float mapThickness;

    [SerializeField]
    private UISprite ditu;
    [SerializeField]
    private GameObject ditu2qiang;

    public GameObject minMapNode;

    protected GameObject node_Player;
    protected List<GameObject> node_AI;

    protected float fWidth;
    protected float fHeight;

    private float extra;

    private void Awake() {
        fWidth = bottomRight.x - bottomLeft.x;
        fHeight = topLeft.y - bottomLeft.y;

        //为了创建出来的点更好看，所以缩小一些在中心显示
        mapSize.x -= 2 * mapThickness;
        mapSize.y -= 2 * mapThickness;

        node_AI = new List<GameObject>();
    }
	private void Start () {
        ditu2qiang.SetActive(false);

        // Index 2 replaces the inspector corners with a fixed rectangle and recomputes fWidth and
        // fHeight, because Awake already derived them from the old corners. Index 1 keeps the
        // inspector values, and any other index hides the map.
        if (MapMgr.Instance.index == 2)
        {
            extra = 192;
            ditu.spriteName = "ditu2_";
            topLeft = new Vector2(-27f, 225f);
            bottomLeft = new Vector2(-27f, 172f);
            topRight = new Vector2(27f, 225f);
            bottomRight = new Vector2(27f, 172f);
            fWidth = bottomRight.x - bottomLeft.x;
            fHeight = topLeft.y - bottomLeft.y;

            ditu2qiang.SetActive(true);
        }
        else if (MapMgr.Instance.index == 1) {
            extra = 0;
            ditu.spriteName = "ditu1";
        }
        else if (MapMgr.Instance.index == 3)
        {
            ditu.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else
        {
            ditu.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
        
	}
	private void Update () {
        for (int i =0; i < AIManager.Instance.GetAICount(); i++) {
            GameObject tempAI = AIManager.Instance.GetAIByIdx(i);
            if (null != tempAI) {
                // Markers are created lazily by index, so node_AI[i] always tracks AI index i; the
                // markers of null AIs at lower indices are created here too.
                while (node_AI.Count <= i) {
                    node_AI.Add(createNode());
                    node_AI[node_AI.Count - 1].name = "node_AI" + (node_AI.Count - 1);
                    node_AI[node_AI.Count - 1].GetComponent<MinMapNode>().SetSpriteType(4);
                }
                
                // Positions and visibility are refreshed every frame; a marker whose AI is
                // inactive is hidden, not destroyed.
                node_AI[i].transform.localPosition = createMapPosFromVec3(tempAI.transform.position);
                node_AI[i].SetActive(tempAI.activeSelf);
            }
        }


        // The player marker is built on the first Update and then only moved.
        if (null == node_Player) {
            node_Player = createNode();
            node_Player.name = "node_player";

            node_Player.GetComponent<MinMapNode>().SetSpriteType(3);
        }
        node_Player.transform.localPosition = createMapPosFromVec3(Player.Instance.gameObject.transform.position);
	}

    /// <summary>
    /// The position is clamped into the rectangle, scaled into the inset map and shifted by the
    /// border. For example, with bottomLeft (-27,172), width 54, an inset map 100 wide and
    /// thickness 5, world x 0 gives 27/54*100+5 = 55. Points outside the bounds stick to the edge.
    /// </summary>
    private Vector3 createMapPosFromVec3(Vector3 pos) {
        float posX = Mathf.Clamp(pos.x - bottomLeft.x, 0, fWidth);
        float posY = Mathf.Clamp(pos.z - bottomLeft.y, 0, fHeight);

        return new Vector3(mapThickness + posX / fWidth * mapSize.x, mapThickness + posY / fHeight * mapSize.y, 0);
    }

    private GameObject createNode() {
        GameObject newNode = GameObject.Instantiate(minMapNode);
        newNode.transform.parent = this.transform;
        newNode.transform.localScale = Vector3.one;

        return newNode;
    }
}
