/*
 * Runs a three-second countdown in which a radial sprite drains and a label shows whole seconds
 * left, then hides the object; OnEnable restarts it.
 */
using UnityEngine;

public class OnevoneRecevive : MonoBehaviour {

    [SerializeField]
    private UISprite quan;
    [SerializeField]
    private UILabel daojishi;
    private float Timer = 3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Timer -= Time.deltaTime;
        if (Timer <= 0)
        {
            Timer = 0;
            OnHide();
        }
        quan.fillAmount = Timer / 3;
        // CeilToInt rounds up, so 2.1 s left shows 3 and only 0 shows 0.
        daojishi.text = Mathf.CeilToInt(Timer).ToString();
	}
    void OnEnable()
    {
        Timer = 3f;
        quan.fillAmount = 1;
    }
    private void OnHide()
    {
        gameObject.SetActive(false);
    }
	
}
