/*
 * Holds the scene's UI pages and switches them between the in-game, pause, save-me and reward
 * states. It also keeps the score list that UIInGamePage sorts into its leaderboard. Awake claims
 * the singleton, loads saved player data and creates a ConfigList from Resources, and Update lets
 * PlayerData check for a save every frame. Most page methods skip a page left unassigned, and
 * hiding the in-game page also hides easyTouch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIManager : MonoBehaviour {
    private static UIManager _instance;
    /// <summary>
    /// Awake sets the instance. Before Awake has run this finds the scene's component, or adds
    /// one to a new GameObject when the scene has none.
    /// </summary>
    public static UIManager Instance {
        get {
            if (null == _instance) {
                _instance = FindObjectOfType<UIManager>();
                if (null == _instance)
                    _instance = new GameObject("UIManager").AddComponent<UIManager>();
            }
            return _instance;
        }
    }

    public GameObject zhandanren_logo2;

    public GameObject easyTouch;
    public GameObject startPage;
    public GameObject ingamePage;
    public GameObject bullseye;
    public GameObject bloodStripsPage;
    public GameObject rewardPage;
    public GameObject onevonerewardPage;
    public GameObject savemePage;
    public GameObject optionPage;

    public UITrainWindow trainWindow;

    public ConfigList confList;

    public SceneIDType sceneType;

    public bool IsTrainStop;

    /// <summary>
    /// Awake assigns a new empty list only when ingamePage is set.
    /// </summary>
    [SerializeField]
    public List<ScoreRankSort> scoreRankSorts;

    /// <summary>
    /// One leaderboard entry; UIInGamePage reads the entry with idx 0 as the player's.
    /// </summary>
    public class ScoreRankSort {
        public int idx;
        public string name;
        public int score;

        public ScoreRankSort(int idx, string name, int score) {
            this.idx = idx;
            this.name = name;
            this.score = score;
        }

        public string toString() {
            return "idx = " + idx + " ,name = " + name + " ,score = " + score;
        }
    }

    private void Awake() {
        // The instance is claimed before anything else, so Instance calls made during the rest of
        // Awake return this component.
        _instance = this;
        PlayerData.Load("Bomberman");
        UserInfo.ReadPlayerData();//加载人物数据
        GetPages();
        if (ingamePage) {
            scoreRankSorts = new List<ScoreRankSort>();
        }

        GameObject configListGO = (GameObject)Instantiate(Resources.Load("ConfigList"));
        confList = configListGO.GetComponent<ConfigList>();
    }

    private void GetPages() {
        
    }

	void Start () {
        // Time.timeScale is global and survives scene loads, so this undoes a pause left over from
        // the previous scene.
        Time.timeScale = 1f;
        if (zhandanren_logo2) {
            zhandanren_logo2.SetActive(true);
        }
        UserInfo.ReadPlayerData();
        UserInfo.OnBuyRole(1);
        BulletPool.dict.Clear();
    }

	void Update () {
        PlayerData.CheckSave();//检查本地记录保存方法
	}

    private void SetActiveIngamePage(bool flag) {
        if (ingamePage) {
            ingamePage.SetActive(flag);
        }
        if (easyTouch) {
            easyTouch.SetActive(flag);
        }
    }

    public void ShowRewardPage() {
        if (rewardPage) {
            rewardPage.SetActive(true);
        }
        this.SetActiveIngamePage(false);

        if (savemePage) {
            savemePage.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike ShowRewardPage, this also stops time.
    /// </summary>
    public void ShowOnevONeRewardPage() {
        if (onevonerewardPage) {
            onevonerewardPage.SetActive(true);
        }
        this.SetActiveIngamePage(false);

        if (savemePage) {
            savemePage.SetActive(false);
        }
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Ad 9 is requested only when a save-me page is assigned, but the in-game page is hidden
    /// either way.
    /// </summary>
    public void ShowSavemePage() {
        if (savemePage) {


            Debug.LogError("插屏广告.........9");
            PayControl.Instance.ShowAD(9);
            savemePage.SetActive(true);
        }
        this.SetActiveIngamePage(false);
    }

    public void HideSavePage() {
        savemePage.SetActive(false);

        SetActiveIngamePage(true);
    }

    public void ShowIngamePage() {
        if (savemePage) {
            savemePage.SetActive(false);
        }
        if (rewardPage) {
            rewardPage.SetActive(false);
        }
        
        SetActiveIngamePage(true);
    }

    /// <summary>
    /// UIInGamePage.PauseGame stops time before calling this; here only ad 10 is requested and the
    /// pages are swapped.
    /// </summary>
    public void PauseGame() {
        if (optionPage) {

            Debug.LogError("插屏广告.........10");

            PayControl.Instance.ShowAD(10);

            optionPage.SetActive(true);
        }

        SetActiveIngamePage(false);
    }

    /// <summary>
    /// Restores the HUD, then lets UIInGamePage set the time scale back to 1.
    /// </summary>
    public void ResumeGame() {
        if (optionPage) {
            
            optionPage.SetActive(false);
        }
        SetActiveIngamePage(true);

        if (ingamePage) {
            ingamePage.GetComponent<UIInGamePage>().ResumeGame();
        }
    }

    /// <summary>
    /// Shows bullseye for one second of scaled time, so a pause keeps it on screen longer.
    /// </summary>
    public void OnShowShengjila() {
        bullseye.gameObject.SetActive(true);
        StartCoroutine(OnHideShengjila());
    }

    IEnumerator OnHideShengjila() {
        yield return new WaitForSeconds(1f);
        bullseye.gameObject.SetActive(false);
    }
}
