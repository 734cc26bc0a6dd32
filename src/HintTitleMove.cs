using UnityEngine;

public class HintTitleMove : MonoBehaviour {
    UISprite hintSprit;
    Color hintColor;
    void Start () {
        hintSprit = this.gameObject.GetComponent<UISprite>();
        hintColor = hintSprit.color;
	}
	void Update () {
        this.gameObject.transform.localPosition += Vector3.up;
        // Alpha drops by 0.005 per frame from the starting colour; only alpha changes.
        hintSprit.color = new Color(hintColor.r,hintColor.g,hintColor.b,hintSprit.color.a - 0.005f);
	}

    void OnEnable() {
        // Destroyed 3 s after each enable, whatever alpha has reached by then.
        Destroy(this.gameObject, 3f);
    }
}
