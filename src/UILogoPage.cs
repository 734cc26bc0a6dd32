/*
 * Shows the logo for four seconds after being enabled, then routes the player. Once the tutorial
 * flag is saved, it goes straight to the start scene; otherwise it enters the tutorial through the
 * loading window.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UILogoPage : MonoBehaviour {
    public GameObject qianghuo;

    void OnEnable()
    {
        StartCoroutine(DelayTime());
    }
    void Start () {
	
	}
	
	void Update () {
	
	}

    private IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(4f);
        NextScene();
    }

    public void NextScene()
    {

        Debug.LogError("Key_TrainFlag======="+ PlayerData.GetString(MapMgr.Key_TrainFlag, ""));
        PlayerData.SetBool(MapMgr.Key_TheFirstEnterGame, true);

        if (PlayerData.GetBool(MapMgr.Key_TrainFlag, false)) {
            
            SceneManager.LoadScene("startScene");
            Debug.LogError("新手教程已通过................." );

        }
        else
        {
            Debug.LogError("新手教程未通过，现在进入首次新手教程................." );
            // Index 4 is the map index that UIInGamePage treats as the tutorial. The flag is saved
            // at once, so every later launch goes to the start scene.
            MapMgr.Instance.index = 4;
            UIWindowMount.ChangeWindow(WindowID.LoadingWindow, Params.Factory.Create("" + 1+""));
            PlayerData.SetBool(MapMgr.Key_TrainFlag, true);
        }
    }

    public void ShowLighting()
    {
        qianghuo.SetActive(true);
    }

    public void HideLighting()
    {
        qianghuo.SetActive(false);
    }
    
}
