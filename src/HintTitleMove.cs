/*
 * Floats a hint sprite up one local unit and lowers its alpha by 0.005 each frame, then destroys
 * it three seconds after it is enabled.
 */
using UnityEngine;

public class HintTitleMove : MonoBehaviour {
    UISprite hintSprite;
    Color hintColor;
    void Start () {
        hintSprite = this.gameObject.GetComponent<UISprite>();
        hintColor = hintSprite.color;
	}
	void Update () {
        this.gameObject.transform.localPosition += Vector3.up;
        // Per frame, so speed follows frame rate: at 60 fps alpha drops from 1 to 0.1 before
        // destruction.
        hintSprite.color = new Color(hintColor.r,hintColor.g,hintColor.b,hintSprite.color.a - 0.005f);
	}

    void OnEnable() {
        Destroy(this.gameObject, 3f);
    }
}
