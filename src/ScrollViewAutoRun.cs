/*
 * Plays a short automatic scroll of an NGUI scroll view. Every 0.05 s it scrolls by −0.2×speed,
 * and speed falls to 1 after one second. After 2.3 s it stops and snaps the drag amount to (1,1).
 */
using UnityEngine;

public class ScrollViewAutoRun : MonoBehaviour {
    public float speed = 2f;
    public UIScrollView uiscrollview;
    private UIGrid uigrid;
    public float timer;
    public float timer_all;
    public bool CanScrollView;
	// Use this for initialization
	void Start () {
        uiscrollview = this.GetComponent<UIScrollView>();
        // Starts from drag amount (0,0), the end opposite the final snap.
        uiscrollview.SetDragAmount(0,0,false);
        uigrid = this.GetComponentInChildren<UIGrid>();
        CanScrollView = true;
        timer = 0;
        timer_all = 0;
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        timer_all += Time.deltaTime;
        if (CanScrollView)
        {
            if (timer >= 0.05f)
            {
                timer = 0;
                uiscrollview.Scroll(-0.2f * speed);
                if (timer_all >= 1.0f)
                {
                    speed = 1;
                }
            }
            if (timer_all >= 2.3f)
            {
                CanScrollView = false;
                uiscrollview.SetDragAmount(1, 1, false);
            }
        }
 
	}
}
