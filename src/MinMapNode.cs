/*
 * Sets a minimap marker's NGUI sprite and pixel size from a type code: 0 to 2 pick the rank 1–3
 * icons, 3 the local player and 4 an enemy.
 */
using UnityEngine;

public class MinMapNode : MonoBehaviour {
    public UISprite mSprite;
	// Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// Any code other than 0 to 4 leaves the sprite and its size unchanged.
    /// </summary>
    public void SetSpriteType(int type)
    { 
        //排名1
        if (type == 0)
        {
            mSprite.spriteName = "paiming_1";
            mSprite.width = 26;
            mSprite.height = 20;
        }
        //2
        else if (type == 1)
        {
            mSprite.spriteName = "paiming_2";
            mSprite.width = 23;
            mSprite.height = 17;
        }
        //3
        else if (type == 2)
        {
            mSprite.spriteName = "paiming_3";
            mSprite.width = 23;
            mSprite.height = 17;
        }
        //本人
        else if (type==3)
        {
            mSprite.spriteName = "map_benren";
            mSprite.width = 26;
            mSprite.height = 25;
        }
        //敌人
        else if (type == 4)
        {
            mSprite.spriteName = "map_diren";
            mSprite.width = 15;
            mSprite.height = 16;
        }
    }
}
