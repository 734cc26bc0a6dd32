/*
 * Match-found popup that requests ad 12 when enabled; confirming waits half a second, resets the
 * map index to 0 and switches to the loading window.
 */
using UnityEngine;
using System.Collections;

public class UIHintMatchingComplete : MonoBehaviour {
    void OnEnable() {
        Debug.LogError("插屏广告.........12");
        PayControl.Instance.ShowAD(12);
    }

    void Start () {
	}
	void Update () {
	}
    public void OnSureButton() {
        // Started by name, so the string must match the method, and StopCoroutine can cancel it by
        // that name.
        StartCoroutine("EnterGame", 0.5f);
    }

    IEnumerator EnterGame(float time) {
        yield return new WaitForSeconds(time);
        MapMgr.Instance.index = 0;
        UIWindowMount.ChangeWindow(WindowID.LoadingWindow,
			Params.Factory.Create("1")
			);
    }
}
