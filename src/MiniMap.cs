/*
 * Draws a quarter-size map texture in the screen's top-right corner with a 20-pixel player icon
 * over it. The icon position is recomputed from the player's world x and z at startup and on every
 * FixedUpdate. Map dimensions come from the plane's mesh bounds scaled by its local scale.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour
{
    //***********依赖于场景设计***********//
    public GameObject plane;
    //***********依赖于场景设计***********//
    public GameObject player;

    public Texture mapTexture;
    public Texture playerTexture;

    public float maxMapWidth;
    public float maxMapHeight;

    public float playerInMinMapWidth;
    public float playerInMinMapHeight;

    public float maxMapDefaultWidth;
    public float maxMapDefaultHeight;

    public float playerInMapWidth;
    public float playerInMapHeight;

    // Use this for initialization
    void Start()
    {
        maxMapWidth = plane.GetComponent<MeshFilter>().mesh.bounds.size.x;
        maxMapHeight = plane.GetComponent<MeshFilter>().mesh.bounds.size.z;

        // This gives the plane's world size, e.g. 10-unit mesh bounds at scale 10 give 100.
        maxMapDefaultWidth = maxMapWidth * plane.transform.localScale.x;

        maxMapDefaultHeight = maxMapHeight * plane.transform.localScale.z;

        Check();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        Check();
    }

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width - mapTexture.width / 4, 0, mapTexture.width / 4, mapTexture.height / 4), mapTexture);
        GUI.DrawTexture(new Rect(playerInMinMapWidth, playerInMinMapHeight, 20, 20), playerTexture);
    }

    /// <summary>
    /// 转换玩家相对于小地图钟的位置
    /// </summary>
    void Check()
    {
        // A player x of 50 on a 100-wide plane gives 20 * 50 / 100 / 2 = 5 pixels from the map
        // centre.
        playerInMapWidth = (20f * player.transform.position.x) / maxMapDefaultWidth / 2;
        playerInMapHeight = (20f * player.transform.position.z) / maxMapDefaultHeight / 2;

        // Offsets from the centre of the map drawn in the top-right corner, minus 10 to centre the
        // 20-pixel icon.
        playerInMinMapWidth = playerInMapWidth + Screen.width - mapTexture.width / 8 - 10f;
        // GUI y grows downward, so a larger world z moves the icon down the screen.
        playerInMinMapHeight = playerInMapHeight + mapTexture.height / 8 - 10f;
    }

}
