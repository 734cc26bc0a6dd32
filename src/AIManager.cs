/*
 * Keeps one scene-wide AI spawner, reached through Instance, that spawns one AI per spawn point
 * half a second after start, unless the map index is 4. After that first spawn it tops up every 10
 * seconds, adding as many AIs as AIList is short of the spawn-point count. The prefab index is
 * random, except on map index 0, which uses one fixed model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AIManager : MonoBehaviour {
    static private AIManager _instance;
    public static int id = 1;
    static public AIManager Instance {
        get {
            if (_instance == null) {
                // Uses a spawner already in the scene if there is one; otherwise it builds a new
                // GameObject to hold it. Awake then makes the newest spawner the instance.
                _instance = FindObjectOfType<AIManager>();
                if (_instance == null)
                    _instance = new GameObject("AIManager").AddComponent<AIManager>();
            }
            return _instance;
        }
    }

    [SerializeField]
    public List<GameObject> AiPlayerList;


    [SerializeField]
    public List<Transform> Pos;

    [SerializeField]
    public List<GameObject> AIList;


    [SerializeField]
    public List<Transform> PlayerPos;

    public List<GameObject> AIDieList;
    void Awake() {
        _instance = this;
    }



    IEnumerator Start() {
        yield return new WaitForSeconds(0.5f);
        id = 1;
        if (MapMgr.Instance.index == 4)
        {

        }
        else
        {
            for (int i = 0; i < Pos.Count; i++)
            {
                // The int overload of Random.Range excludes its upper bound, so index is 0 to 10.
                // AiPlayerList needs at least 11 prefabs unless map index is 0.
                var index = UnityEngine.Random.Range(0, 11);
                if (MapMgr.Instance.index == 0)//如果是神庙
                {
                    index = MapMgr.Instance.oneaimodel;
                }
                var go = Instantiate(AiPlayerList[index], Pos[i].position, Quaternion.identity);
                Debug.LogError(go.transform.position + "GenerateAi");
                go.GetComponent<AIPlayer>().InitAIPlayer(1);
                go.name = "AIPlayer";
            }
            // The first refill runs 10 seconds after the initial spawn. The method is found by its
            // name string, so renaming GenerateAi stops the refills.
            InvokeRepeating("GenerateAi", 10f, 10f);
        }
    }

    void Update() {

    }
    void Create(int lv) {
    }
    //获取ai数
    public int GetAICount() {
        return AIList.Count;
    }
    //by index 获取ai
    public GameObject GetAIByIdx(int idx) {
        GameObject aiplayer = null;
        // Any index at or past the end of AIList gives null instead of throwing.
        if (AIList.Count > idx) {
            aiplayer = AIList[idx];
        }
        return aiplayer;
    }
    /// <summary>
    /// AI生成
    /// </summary>
    private void GenerateAi() {
        if (AIList.Count < Pos.Count)
        {
            // AIList.Count is read again on every pass. If it stays at 3 with 5 spawn points, two
            // AIs spawn.
            for (int i = 0; i < Pos.Count - AIList.Count; i++)
            {
                // Each refill picks a random spawn point, so two AIs can share one. This local id
                // hides the static id field.
                int id = UnityEngine.Random.Range(0, Pos.Count);
                var index = UnityEngine.Random.Range(0, 11);                          if (MapMgr.Instance.index == 0)//如果是神庙
                {
                    index = MapMgr.Instance.oneaimodel;
                }
                var go = Instantiate(AiPlayerList[index], Pos[id].position, Quaternion.identity);
                // Refills in OneVOne and Scrimmage take the matched bot's level; in any other scene
                // type they are set up as the first spawn is.
                if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
                {
                    // An id of 0 falls back to level 1.
                    if (MapMgr.Instance.OneAIId == 0)
                    {
                        go.GetComponent<AIPlayer>().InitAIPlayer(1);
                    }
                    else
                    {
                        go.GetComponent<AIPlayer>().InitAIPlayer(MapMgr.Instance.OneAILV);
                    }
                    go.name = "AIPlayer";
                }
                else if (UIManager.Instance.sceneType == SceneIDType.Scrimmage)
                {
                    if (MapMgr.Instance.zaixianAIId == 0)
                    {
                        go.GetComponent<AIPlayer>().InitAIPlayer(1);
                    }
                    else
                    {
                        go.GetComponent<AIPlayer>().InitAIPlayer(MapMgr.Instance.zaixianAILV);
                    }
                    go.name = "AIPlayer";
                } 
                else
                {
                    go.GetComponent<AIPlayer>().InitAIPlayer(1);
                    go.name = "AIPlayer";
                }
            }
        }
    }
}
