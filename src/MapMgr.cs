/*
 * Lazily created singleton holding match-wide state: the spawned map, opponent AI settings, kill
 * and death tallies, and the preference keys used with PlayerData. GenerateMap picks a map prefab
 * by mode index and instantiates it at a fixed position and rotation. It also sets the UI scene
 * type and hands the map's PlayerAIPos spawn lists to AIManager, and modes 0 to 2 bump a
 * daily-mission counter. SetOfflineLv stores a level only when it beats the saved one.
 */
using UnityEngine;

public class MapMgr {
    private static MapMgr _instance;
    /// <summary>
    /// Created on first access with no arguments, and every caller afterwards shares the same
    /// instance and its fields.
    /// </summary>
    public static MapMgr Instance
    {
        get
        {
            if(_instance==null)
            {
                _instance = new MapMgr();
            }
            return _instance;
        }
    }

    /// <summary>
    /// These strings are the stored key names used with PlayerData, so changing one leaves values
    /// saved under the old text unread.
    /// </summary>
    public static readonly string Key_TheFirstEnterGame = "KeyTheFirstEnterGame";
	public static readonly string Key_BuildName = "KeyBuildName";
    public static readonly string Key_TrainFlag = "KeyTrianFlag";
    public static readonly string Key_FirstEnterStart = "Key_FirstEnterStart";
    public static readonly string Key_OfflineKillnum = "Key_OfflineKillnum";
    public static readonly string Key_OnlineKillnum = "Key_OnlineKillnum";
    public static readonly string Key_UnlockOnline = "Key_UnlockOnline";
    public static readonly string Key_UnlockOnevone = "Key_UnlockOnevone";
    public static readonly string Key_OfflineLv = "Key_OfflineLv";
    public GameObject mapGO;
    /// <summary>
    /// Gold credits currency only while this equals 1. GenerateMap takes its own parameter and does
    /// not set this field.
    /// </summary>
    public int index;
    public OneVOneType onevonetype;

    public int OneAIId;
    public int oneaimodel;
    public int oneaiicon;
    public int OneAILV;
    public string OneAIName;
    public int OneAiScore;
    public KPIFGun oneAIGun;
    public KPIFGun guntype = KPIFGun.Bullet;
    public int OnePlayerDieNum;
    public int OneAIDieNum;
    public int OfflineKillNum;
    public int OnlineKillNum;
    public int zaixianAIId;
    public int zaixianAIModel;
    public int zaixianAIIcon;
    public int zaixianAILV;
    public KPIFGun zaixianAIGun;

     

    /// <summary>
    /// Index 0 is 1V1, 1 the scrimmage map, 2 offline, 3 the 5V5 plane and 4 offline training. Any
    /// other value loads the offline prefab but labels the scene as scrimmage. Each prefab's
    /// PlayerAIPos lists become AIManager's spawn points.
    /// </summary>
    public void GenerateMap(int index)
    {
        switch (index)
        {
            case 0:
                UIManager.Instance.sceneType = SceneIDType.OneVOne;
                mapGO = Object.Instantiate(Resources.Load("Prefabs/Map/1V1")
                    , new Vector3(0f, 0f, 100f), Quaternion.Euler(new Vector3(-90f, 0f,0f))) as GameObject;
                AIManager.Instance.Pos = mapGO.GetComponent<PlayerAIPos>().AiList;
                AIManager.Instance.PlayerPos = mapGO.GetComponent<PlayerAIPos>().PlayerList;


                // Counts one more 1V1 entry under Key5, so a first play reads the default 0 and
                // stores 1.
                int onevoneNum = PlayerData.GetInt(UIDailyMissionMgr.Key5, 0);                onevoneNum++;
                PlayerData.SetInt(UIDailyMissionMgr.Key5, onevoneNum);
                break;
            case 1:
                UIManager.Instance.sceneType = SceneIDType.Scrimmage;
                mapGO = Object.Instantiate(Resources.Load("Prefabs/Map/Map")
                    , new Vector3(0f, 0f, 8f), Quaternion.identity) as GameObject;
                AIManager.Instance.Pos = mapGO.GetComponent<PlayerAIPos>().AiList;
                AIManager.Instance.PlayerPos = mapGO.GetComponent<PlayerAIPos>().PlayerList;


                // Same daily tally for mode 1, kept under Key2.
                int zaixianNum = PlayerData.GetInt(UIDailyMissionMgr.Key2, 0);
                zaixianNum++;
                PlayerData.SetInt(UIDailyMissionMgr.Key2, zaixianNum);
                break;
            case 2:
                UIManager.Instance.sceneType = SceneIDType.OffLine;
                mapGO = Object.Instantiate(Resources.Load("Prefabs/Map/Off-line")
                    , new Vector3(0f, 0f, 200f), Quaternion.Euler(new Vector3(-90f, -90f, 0f))) as GameObject;
                AIManager.Instance.Pos = mapGO.GetComponent<PlayerAIPos>().AiList;
                AIManager.Instance.PlayerPos = mapGO.GetComponent<PlayerAIPos>().PlayerList;


                // Mode 2 tallies under Key1, while modes 3 and 4 and the default case leave the
                // daily counters untouched.
                int lixianNum = PlayerData.GetInt(UIDailyMissionMgr.Key1, 0);
                lixianNum++;
                PlayerData.SetInt(UIDailyMissionMgr.Key1, lixianNum);
                break;
            case 3:
                UIManager.Instance.sceneType = SceneIDType.FiveVFive;
                mapGO = Object.Instantiate(Resources.Load("Prefabs/Map/5V5_Plane")
                    , new Vector3(0f, 0f, -200f), Quaternion.identity) as GameObject;
                AIManager.Instance.Pos = mapGO.GetComponent<PlayerAIPos>().AiList;
                AIManager.Instance.PlayerPos = mapGO.GetComponent<PlayerAIPos>().PlayerList;
                break;
            case 4:
                UIManager.Instance.sceneType = SceneIDType.OffLineTrain;
                mapGO = Object.Instantiate(Resources.Load("Prefabs/Map/Off-line-Train")
                    , new Vector3(0f, 0f, -200f), Quaternion.Euler(new Vector3(-90f, -90f, 0f))) as GameObject;
                AIManager.Instance.Pos = mapGO.GetComponent<PlayerAIPos>().AiList;
                AIManager.Instance.PlayerPos = mapGO.GetComponent<PlayerAIPos>().PlayerList;
                break;
            default:
                UIManager.Instance.sceneType = SceneIDType.Scrimmage;
                mapGO = Object.Instantiate(Resources.Load("Prefabs/Map/Off-line")
                    , new Vector3(0f, 0f, 200f), Quaternion.Euler(new Vector3(-90f, -90f, 0f))) as GameObject;
                AIManager.Instance.Pos = mapGO.GetComponent<PlayerAIPos>().AiList;
                AIManager.Instance.PlayerPos = mapGO.GetComponent<PlayerAIPos>().PlayerList;
                break;
        }
    }

    /// <summary>
    /// Keeps the highest offline level reached. With 5 saved, passing 3 changes nothing and passing
    /// 7 stores 7.
    /// </summary>
    public void SetOfflineLv(int value)
    {
        if(value>PlayerData.GetInt(Key_OfflineLv,0))
        {
            PlayerData.SetInt(Key_OfflineLv, value);
        }
    }

}
