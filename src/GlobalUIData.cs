/*
 * Converts screen pixel coordinates into a fixed 1365 by 768 reference space centred on the
 * screen, reached through a singleton that is found or created on first use.
 */
using UnityEngine;

public class GlobalUIData : MonoBehaviour {

    private const float Screen_w = 1365;
    private const float Screen_h = 768;

    public GlobalUIData()
    { 
    }

    private static GlobalUIData _instance;
    public static GlobalUIData Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType<GlobalUIData>();
                if (null == _instance)
                    _instance = new GameObject("GlobalUIData").AddComponent<GlobalUIData>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {

    }
	// Update is called once per frame
	void Update () {
	
	}

    public float GetScreenW()
    {
        return Screen_w;
    }
    public float GetScreenH()
    {
        return Screen_h;
    }
    public float SetScreenWByX(float x)
    {
        // Scales x to the reference width, then shifts it by half that width. On a 1920-pixel
        // screen, x 960 maps to 0 and x 0 to -682.5.
        return x * Screen_w / Screen.width - Screen_w * 0.5f;
    }

    public float SetScreenHByY(float y)
    {
        return y * Screen_h / Screen.height - Screen_h * 0.5f;
    }
}
