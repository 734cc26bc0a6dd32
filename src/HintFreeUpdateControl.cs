/*
 * Hides its own GameObject when OnSetActiveFalse is called; its other callbacks do nothing.
 */
using UnityEngine;

public class HintFreeUpdateControl : MonoBehaviour {
    void Start () {
	}
    void Update() {
	}
    void OnEnable(){
    }
    void OnSetActiveFalse() {
        this.gameObject.SetActive(false);
    }
}
