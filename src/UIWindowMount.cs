/*
 * Keeps a registry of UI windows by id, parents each under this object and switches which one is
 * visible. ChangeWindow looks up the id's prefab path; if no window with that id is mounted yet,
 * UIWindowNew.Create instantiates one, and Create itself calls Mount to register it. The parameter
 * is then stored on the window and every mounted window is shown or hidden, so only the requested
 * one is shown. The Copy variants take the same path but only show the target and leave the rest
 * as they are. Every static entry point goes through the instance Awake sets, and only UnMount
 * checks it for null.
 */
using System.Collections.Generic;
using Debugger = JyMsgHandlerClient.Debugger;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class UIWindowMount : AbstractUIMount
{
    private static UIWindowMount _instance;
    /// <summary>
    /// Maps each window id to its Resources prefab path; an id not listed here makes ChangeWindow
    /// and ChangeWindowCopy log an error and return without doing anything.
    /// </summary>
    private static readonly Dictionary<WindowID, string> mWindowName = new Dictionary<WindowID, string>
	{
		{WindowID.Store, "Prefabs/Windows/StoreWindow"},
		{WindowID.OneVOneSelectType,"Prefabs/Windows/OneVOneSelectTypeWindow"},
		{WindowID.OneVOneSelectWeapon,"Prefabs/Windows/OneVOneSelectWindow"},
		{WindowID.OneVOneMatchWindow,"Prefabs/Windows/OneVOneMatchWindow"},
		{WindowID.LoadingWindow,"Prefabs/Windows/LoadingWindow"},
		{WindowID.Rank,"Prefabs/Windows/RankWindow"},
		{WindowID.SettingWindow,"Prefabs/Windows/SettingWindow"},
		{WindowID.Gamerule,"Prefabs/Windows/GameruleWindow"},
        {WindowID.DailyLogin, "Prefabs/Windows/DailyLoginWindow"},
        {WindowID.DailyMission, "Prefabs/Windows/DailyMission"},
		{WindowID.Exit,"Prefabs/Windows/ExitWindow"},
		{WindowID.BuildName,"Prefabs/Windows/BuildNameWindow"},
		{WindowID.ShoopPage,"Prefabs/Windows/ShoopWindow"},
		{WindowID.ShoopStore,"Prefabs/Windows/Shop_StoreWindow"},
        {WindowID.PropGift,"Prefabs/Windows/PropGiftShow"},
		{WindowID.BuyGoldOrDiamond,"Prefabs/Windows/BuyGoldOrDiamond"},
        {WindowID.FreeDailyGold,"Prefabs/Windows/FreeDailyGoldWindow"},
        {WindowID.FreeChallengeCoins,"Prefabs/Windows/FreeChallengeCoins"}
	};
    /// <summary>
    /// Windows currently mounted, keyed by id; filled by Mount when Create instantiates a window
    /// and emptied by UnMount when that window is destroyed.
    /// </summary>
    private Dictionary<WindowID, UIWindowNew> mWindows = new Dictionary<WindowID, UIWindowNew>();
    private void Awake()
    {
        _instance = this;
    }
    public static void Mount(WindowID s,UIWindowNew w)
    {
        _instance.MountWindow(s, w);
    }
    public static void UnMount(WindowID id)
    {
        if (_instance!= null)
        {
            _instance.UnMountWindow(id);
        } 
    }

    public void MountWindow(WindowID s,UIWindowNew w)
    {
        // A second window with an id that is already mounted is neither added nor reparented, so
        // the first one stays registered.
        if (mWindows.ContainsKey(s))
        {
            return;
        }
        mWindows.Add(s, w);
        w.GetGameObject.transform.parent = this.transform;
        ResetPos(w.GetGameObject.transform);
    }
    public void UnMountWindow(WindowID s)
    {
        if (mWindows.ContainsKey(s))
        {
            UIWindowNew window = mWindows[s];
            mWindows.Remove(s);
            window.GetGameObject.transform.parent = null;
        }
    }
    private static void ResetPos(Transform t)
    {
        // Every mounted window sits at the parent's origin with a z offset of -330, unit scale and
        // no rotation.
        t.localPosition = new Vector3(0.0f, 0.0f, -330.0f);
        t.localScale = Vector3.one;
        t.localEulerAngles = Vector3.zero;
    }

    public static void ChangeWindow(WindowID id, Params.Param param = null)
    {
        string name=null;
        if (!mWindowName.TryGetValue(id, out name))
        {
            Debug.LogError("error Window : " + id);
            return;
        }
        ChangeWindows(id, param,name);
    }
    private static void ChangeWindows(WindowID s,Params.Param param,string name)
    {
        UIWindowNew win = null;
        // Create mounts the new window through Mount, so the switch below already finds it in
        // mWindows.
        if (_instance.mWindows.TryGetValue(s, out win) == false)
        {
            win = UIWindowNew.Create(name);
        }
        win.SetParam(param);
        _instance.changeWindow(s);
    }
    private void  changeWindow(WindowID id)
    {
    	// The target is shown and every other mounted window is hidden, so the switch is
    	// exclusive.
    	foreach (WindowID target in mWindows.Keys)
    	{
    		UIWindowNew win=mWindows[target];
    		if (id == target)
    		{
    			win.Show();
    		}
    		else
    		{
    			win.Hide();
    		}
    	}
    }
	public static void ChangeWindowCopy(WindowID id, Params.Param param = null)
	{
		string name=null;
		if (!mWindowName.TryGetValue(id, out name))
		{
			Debug.LogError("error Window : " + id);
			return;
		}
		ChangeWindowsCopy(id, param,name);
	}
	private static void ChangeWindowsCopy(WindowID s,Params.Param param,string name)
	{
		UIWindowNew win = null;
		if (_instance.mWindows.TryGetValue(s, out win) == false)
		{
			win = UIWindowNew.Create(name);
		}
		win.SetParam(param);
		_instance.changeWindowCopy(s);
	}
	private void  changeWindowCopy(WindowID id)
	{
		foreach (WindowID target in mWindows.Keys)
		{
			UIWindowNew win=mWindows[target];
			if (id == target)
			{
				win.Show();
			}
		}
	}
}
