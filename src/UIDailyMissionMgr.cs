/*
 * Keeps a per-day record of which daily mission rewards are claimed, and resets the day's mission
 * counters when the calendar date changes. The claimed ids live in the _recordGot set and are
 * saved to PlayerData as a comma list, together with the day they belong to. The set is reloaded
 * on every enable, or through Init. Update compares DateTime.Today with mDate each frame, and any
 * mismatch triggers ClearRecord, which wipes the set, the saved list and the counters Key1 to Key8
 * and refills the two free-use counts to 5.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Globalization;

public class UIDailyMissionMgr : MonoBehaviour
{
    static UIDailyMissionMgr _instance;

    /// <summary>
    /// Returns the instance set in Awake. Otherwise it finds one in the scene, or creates a
    /// GameObject carrying the component.
    /// </summary>
    public static UIDailyMissionMgr Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType<UIDailyMissionMgr>();
                if (null == _instance)
                    _instance = new GameObject("UIDailyMissionMgr").AddComponent<UIDailyMissionMgr>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 领取记录
    /// </summary>
   public HashSet<int> _recordGot;

    #region 存储相关

    private static readonly string Key_Date = "DailyActivityDate";
    private static readonly string Key_RecordGot = "DailyActivityRecordGot";

    /// <summary>
    /// Daily counters that missions compare against their targets; ClearRecord sets all eight to 0.
    /// </summary>
    public static readonly string Key1 = "Key1";

    public static readonly string Key2 = "Key2";

    public static readonly string Key3 = "Key3";

    public static readonly string Key4 = "Key4";

    public static readonly string Key5 = "Key5";

    public static readonly string Key6 = "Key6";

    public static readonly string Key7 = "Key7";

    public static readonly string Key8 = "Key8";

    public static readonly string Key_FreeGiftNum = "FreeGiftNum";
    public static readonly string Key_FreeDailyGoldNum = "FreeDailyGoldNum";

    /// <summary>
    /// The day the loaded record belongs to, compared against today in LoadRecord and in Update.
    /// </summary>
    private DateTime mDate;

    #endregion

    void Awake()
    {
        _instance = this;
    }

    void OnEnable()
    {
        // Reloading on every enable rebuilds the in-memory set from saved data, dropping anything
        // added but not saved.
        Init();
    }

    public void Init()
    {
        _recordGot =new HashSet<int>();
        LoadRecord();
    }

    public void OnDestroy()
    {
        _instance = null;
    }

    // Update is called once per frame
    public void Update()
    {
        // The check runs every frame, so a session that crosses midnight clears the record and the
        // counters on the first frame of the new day.
        DateTime date = DateTime.Today;
        if (date != mDate)
        {
            mDate = date;
            ClearRecord();
        }
    }

    public void SaveRecordGot()
    {
        // The date is stored and parsed back in the invariant culture, so a change of the
        // device's region reads the same date.
        PlayerData.SetString(Key_Date, DateTime.Today.ToString(CultureInfo.InvariantCulture));
        string val = string.Empty;
        foreach (int id in _recordGot)
        {
            // For ids 1, 2 and 5 this gives "1,2,5,". LoadRecord splits on commas and drops the
            // empty entry after the trailing comma.
            val += string.Format("{0},", id);
        }
        PlayerData.SetString(Key_RecordGot, val);
    }

    /// <summary>
    /// 加载
    /// </summary>
    private void LoadRecord()
    {
        // With no saved date, today is assumed and the saved ids are loaded as they are.
        string date = PlayerData.GetString(Key_Date, string.Empty);
        if (string.IsNullOrEmpty(date))
        {
            mDate = DateTime.Today;
        }
        else
        {
            mDate = DateTime.Parse(date, CultureInfo.InvariantCulture).Date;
        }
        // A saved date other than today clears everything before the ids are read, so the ids read
        // afterwards are empty.
        if (mDate != DateTime.Today)
        {
            mDate = DateTime.Today;
            ClearRecord();
        }

        string content = PlayerData.GetString(Key_RecordGot, string.Empty);
        if (!string.IsNullOrEmpty(content))
        {
            string[] ids = content.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < ids.Length; i++)
            {
                // int.Parse throws on an entry that is not a whole number.
                _recordGot.Add(int.Parse(ids[i]));
            }
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    private void ClearRecord()
    {
        // Stamps today's date so the next LoadRecord the same day does not clear again.
        PlayerData.SetString(Key_Date, DateTime.Today.ToString(CultureInfo.InvariantCulture));
        PlayerData.SetString(Key_RecordGot, string.Empty);
        _recordGot.Clear();
        PlayerData.SetInt(Key1, 0);
        PlayerData.SetInt(Key2, 0);
        PlayerData.SetInt(Key3, 0);
        PlayerData.SetInt(Key4, 0);
        PlayerData.SetInt(Key5, 0);
        PlayerData.SetInt(Key6, 0);
        PlayerData.SetInt(Key7, 0);
        PlayerData.SetInt(Key8, 0);
        // These two counts are written straight to PlayerPrefs, not through PlayerData.
        PlayerPrefs.SetInt(Key_FreeDailyGoldNum, 5);
        PlayerPrefs.SetInt(Key_FreeGiftNum, 5);
    }
}
