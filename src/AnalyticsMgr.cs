/*
 * Keeps one analytics component alive across scene loads: Start opens a TalkingData session and
 * registers an account keyed by the device id, Event forwards named events with an argument
 * dictionary, and OnDestroy ends the session. Instance returns the component Awake registered,
 * else finds one in the scene, else creates a new GameObject for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnalyticsMgr : MonoBehaviour
{
    public static TDGAAccount Account;

    public AnalyticsMgr(){}

    private static AnalyticsMgr _instance = null;

    public static AnalyticsMgr Instance {
        get {
            if(_instance == null){
                _instance = FindObjectOfType<AnalyticsMgr>();
                if(_instance == null)
                    _instance = new GameObject("AnalyticsMgr").AddComponent<AnalyticsMgr>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        _instance = this;
    }

	// Use this for initialization
	void Start () {
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID",   "1");
		Account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	//触发销毁的方法
    void OnDestroy()
    {
        TalkingDataGA.OnEnd();
    }

    public  void Event(string eventID,Dictionary<string,object> args = null)
    {
        if (args == null)
            args = new Dictionary<string, object>();
        TalkingDataGA.OnEvent(eventID, args);
    }

    public Dictionary<string, object> DictParse(params object[] p)
    {
        if (p.Length%2 != 0)
        {
            Debug.LogError("Param should be pair!");
        }

        Dictionary<string, object> dic = new Dictionary<string, object>();
        // Odd-length input only logs an error, and the loop stops before the unpaired last value,
        // so five items give two entries; a repeated key makes Add throw.
        for (int i = 0; i + 1 < p.Length; i+=2)
        {
            dic.Add(p[i].ToString(), p[i+1]);
        }
        return dic;
    }
}
