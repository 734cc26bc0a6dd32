/*
 * Runs the daily sign-in: on start it loads saved player data, builds the sign-in records, loads
 * the award table and opens the daily login window when progress flags allow and a sign-in is due.
 * The helper records share one ServerNow and one LastTimeRecord, so the time set in CheckSign is
 * what lets the server-time checks report anything but the same day. getAward turns the next day's
 * table entry into granted items, saves the new streak and stamps the sign-in time. GetParams and
 * AwardList feed the window, and DailySignInParam carries its list and streak.
 */
using NSDailySignInSystem;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Built only through Create, and it holds the given award list itself rather than a copy.
/// </summary>
public class DailySignInParam
{
    protected DailySignInParam(){}
    public List<ConfigAward.Item> awardList { get; protected set; }
    public int continueDay { get; protected set; }
    public static DailySignInParam Create(List<ConfigAward.Item> list, int days)
    {
        return new DailySignInParam {
            awardList = list, 
            continueDay = days,
        };
    }
}

public class DailySignInSystem : MonoBehaviour {
    protected DailySignInSystem() {
    }

	/// <summary>
	/// Order matters. Init loads PlayerData and builds the records. LoadAwards loads the award
	/// table. CheckSign sets connectSuccess, which getAward requires.
	/// </summary>
	void Start () {
        Init();
        LoadAwards();
        CheckSign();
        // The flag that gates the popup depends on kill counts: under 5 online and under 3 offline
        // needs the first-enter flag, under 5 online with 3 or more offline needs online unlocked,
        // and 5 or more online needs one-vs-one unlocked; e.g. 2 online and 4 offline checks
        // Key_UnlockOnline.
        if (PlayerData.GetInt(MapMgr.Key_OnlineKillnum,0)<5)
        {
            if (PlayerData.GetInt(MapMgr.Key_OfflineKillnum, 0) < 3)
            {
                if (PlayerData.GetBool(MapMgr.Key_FirstEnterStart, false))
                {
                    ShowDaily();
                }
            }
            else
            {
                if (PlayerData.GetBool(MapMgr.Key_UnlockOnline, false))
                {
                    ShowDaily();
                }
            }
        }
        else
        {
            if (PlayerData.GetBool(MapMgr.Key_UnlockOnevone, false))
            {
                ShowDaily();
            }
        }
	}

    private void ShowDaily()
    {
        if (CanSign())
        {
            UIWindowMount.ChangeWindow(WindowID.DailyLogin, 
                Params.Factory.Create(CanSign()));
        }
    }

    void OnDisable() {
		Purge();
	}

    /// <summary>
    /// Set in Awake and cleared by Purge on disable, so a later Instance call finds or creates a
    /// fresh component.
    /// </summary>
    static DailySignInSystem _instance;

    void Awake () {    
        _instance = this;
    }

    public bool connectSuccess {
        get;protected set;
    }

    public static DailySignInSystem Instance {
        get {
            if (null == _instance) {
                _instance = FindObjectOfType<DailySignInSystem>();
                if (null == _instance)
                    _instance = new GameObject("DailySignInSystem").AddComponent<DailySignInSystem>();
            }

            return _instance;
        }
    }

    public System.Action<bool> OnNotifySignIn;

    /// <summary>
    /// PlayerData must be loaded before the records read their keys; lastRecord holds serverTime,
    /// and consecutiveDay and canSignIn hold lastRecord, so all of them read one clock.
    /// </summary>
    public void Init () {
        PlayerData.CheckSave();
        PlayerData.Load("Bomberman");
        serverTime = new ServerNow();
        lastRecord = LastTimeRecord.Create(serverTime);
        consecutiveDay = ConsecutiveDays.Create(lastRecord);
        canSignIn = CanSignIn.Create(lastRecord);
        awardContainer = AwardContainer.Create();
    }

    public void Purge () {
        _instance = null;
    }

    public void LoadAwards () {
        awardContainer.Reset();
    }

    private ConsecutiveDays consecutiveDay;
    private LastTimeRecord lastRecord;
    private CanSignIn canSignIn;
    private AwardContainer awardContainer;
    private ServerNow serverTime;

    void Update(){
	}
        
    public List<ConfigAward.Item> AwardList(){
        return awardContainer.list;
    }

    public int GetContinueDays()
    {
        return consecutiveDay.days;
    }

    public List<BaseItem> getAward () {
        if (!connectSuccess) {
            return null;
        }

        State state = lastRecord.CalcuSignInState();

        if (state == State.SameDay) {
            return null;
        }
        // A broken streak restarts at day 1, otherwise it grows by one; e.g. stored 3 with
        // ContinueDay gives day 4 and table index 3, and days past the table's end take its last
        // entry.
        int days = state == State.DeContinueDay ?
            1 : consecutiveDay.days + 1;

        var item = awardContainer.getAward(days - 1).item;

        // do award.
        var awards = DispatchAward(item); 

        // Items are granted before the streak and time are saved, and the time stamped is
        // serverTime.Time.
        consecutiveDay.handleOnSignIn(days);
        lastRecord.RecordSignIn();

        return awards;
    }

    public DailySignInParam GetParams () {
        State state = lastRecord.CalcuSignInState();
        int days = consecutiveDay.days;
        // Shows 0 for a broken streak without writing it, because the stored count is replaced
        // only when getAward runs.
        if (state == State.DeContinueDay) {
            days = 0;
        }

        return DailySignInParam.Create(awardContainer.list, days);
    }

    public bool CanSign () {
        return canSignIn.canSignIn;
    }
    #region NetCheck
    CheckState checkState = CheckState.NotChecking;
    enum CheckState
    {
        Checking,
        NotChecking,
    }
    public void CheckSign () {
        // unsafeCheck uses the device clock; if it says already signed today, listeners get false
        // and serverTime stays unset.
        if (!canSignIn.unsafeCheck) {
            connectSuccess = true;
            if (null != OnNotifySignIn) {
                OnNotifySignIn.Invoke(false);
            }
            return;
        }

        connectSuccess = true;

        if (checkState== CheckState.Checking) { 
            return;
        }
        checkState = CheckState.Checking; 

        // StartCoroutine runs CheckCanSign up to its first yield before returning, so serverTime
        // is already set when the listener below is invoked.
        StartCoroutine(CheckCanSign());
        if (null != OnNotifySignIn)
        {
            OnNotifySignIn.Invoke(canSignIn.canSignIn);
        }
    }

    IEnumerator CheckCanSign () {
        connectSuccess = true;

        serverTime.Time = System.DateTime.Now;

        if (null != OnNotifySignIn)
        {
            OnNotifySignIn.Invoke(canSignIn.canSignIn);
        }
        yield return null;
    }
    #endregion
    public void PrePurge () {
    }

    #region Award DispatchAward APIs
    /// <summary>
    /// Grants Gold, Role and Jewel items and returns them; other types are neither granted nor
    /// returned, so the list can be empty. A null item throws on item.type.
    /// </summary>
    public static List<BaseItem> DispatchAward (BaseItem item) {
        var retList = new List<BaseItem>();
        switch (item.type) {
            case ItemType.Gold:
                retList.Add(item);
                GoldMgr.Instance.AddCoins(item.num);
                break;
            case ItemType.Role:
                retList.Add(item);
                UserInfo.OnBuyRole(item.id);
                break;
            case ItemType.Jewel:
                retList.Add(item);
                JewelMgr.Instance.AddJewel(item.num);
                break;
            default:
                break;
        }

        return retList;
    }

    /// <summary>
    /// Flattens the per-item results in input order.
    /// </summary>
    public static List<BaseItem> DispatchAward (BaseItem[] items) {
        var retList = new List<BaseItem>();
        foreach (var it in items) {
            retList.AddRange(DispatchAward(it));
        }
        return retList;
    }

    public static List<BaseItem> DispatchAward (List<BaseItem> items) {
        var retList = new List<BaseItem>();
        foreach (var it in items) {
            retList.AddRange(DispatchAward(it));
        }
        return retList;
    }
    #endregion
}
