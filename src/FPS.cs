/*
 * Shows the frame rate on an NGUI label, averaged over windows of updateInterval seconds of real
 * time, so time scaling does not affect it.
 */
using UnityEngine;
public class Fps : MonoBehaviour {
    private double lastInterval;
    private int frames = 0;
    private float fps;
    public float updateInterval = 0.5f;
    public UILabel label;
	// Use this for initialization
	void Start () {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
		// The counter starts hidden and only shows once something else activates it.
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // For example, 30 frames counted over 0.5 s gives 60.
            fps = (float)(frames / (timeNow - lastInterval));
            frames=0;
            lastInterval = timeNow;
        }

        
        label.text =((int)fps).ToString();
    }
}
