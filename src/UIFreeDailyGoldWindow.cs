/*
 * Window whose close button destroys its whole GameObject; its other callbacks are empty.
 */
using UnityEngine;

public class UIFreeDailyGoldWindow : MonoBehaviour {
    void Start () {
	}
	void Update () {
	}
    public void OnCloseButton() {
        Destroy(this.gameObject);
    }
}
