/*
 * Fail popup that requests ad 13 each time it is enabled. Its exit button clears the bullet pool,
 * sets time scale back to 1 and loads the start scene.
 */
using UnityEngine;

public class UIHintFailWindow : MonoBehaviour {
    public UILabel hintTitle;
    void OnEnable() {
        Debug.LogError("插屏广告.........13");
        PayControl.Instance.ShowAD(13);
    }

    void Start () {
        
	}
	void Update () {
	}
    
    public void OnSaveMeBtn() { 
        
    }
    public void OnExitBtn() {
        BulletPool.dict.Clear();
        Time.timeScale = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene("startScene");
    }
}
