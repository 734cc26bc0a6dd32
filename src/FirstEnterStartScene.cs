/*
 * Drives one unlock prompt, chosen by the serialized type, which decides in Start whether to show
 * itself and, from its back button, records the unlock and moves to the next window. Start first
 * sets the first-enter, training, online and one-versus-one flags to true, so the visibility
 * checks below read those just-written values.
 */
using UnityEngine;

public class FirstEnterStartScene : MonoBehaviour {
    [SerializeField]
    private UnLockType type;
    void Start ()
    {
        PlayerData.SetBool(MapMgr.Key_FirstEnterStart, true);
        PlayerData.SetBool(MapMgr.Key_TrainFlag, true);
        PlayerData.SetBool(MapMgr.Key_UnlockOnline, true);
        PlayerData.SetBool(MapMgr.Key_UnlockOnevone, true);
        switch (type)
        {
            case UnLockType.UnlockOffline:
                PlayerData.SetBool(MapMgr.Key_TrainFlag, true);
                gameObject.SetActive(!PlayerData.GetBool(MapMgr.Key_FirstEnterStart,false));
                break;
            case UnLockType.UnlockOnline:
                // The visibility rule here needs at least 3 offline kills and online not yet
                // unlocked; the one-versus-one case below needs 5 online kills instead.
                gameObject.SetActive(PlayerData.GetInt(MapMgr.Key_OfflineKillnum, 0) >= 3 && !PlayerData.GetBool(MapMgr.Key_UnlockOnline, false));
                break;
            case UnLockType.UnlockOnevone:
                gameObject.SetActive(PlayerData.GetInt(MapMgr.Key_OnlineKillnum, 0) >= 5 && !PlayerData.GetBool(MapMgr.Key_UnlockOnevone,false));
                break;
            default:
                break;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
    }
    /// <summary>
    /// Each case stores its unlock flag before switching windows. The offline and online cases set
    /// MapMgr's index to 2 and 1 and open the loading window with the parameter string "1". The
    /// one-versus-one case opens its type selection window with no parameters, and any other type
    /// does nothing.
    /// </summary>
    public void OnBackClick()
    {
        switch (type)
        {
            case UnLockType.UnlockOffline:
                MapMgr.Instance.index = 2;
                PlayerData.SetBool(MapMgr.Key_FirstEnterStart, true);
                PlayerData.SetBool(MapMgr.Key_TrainFlag, true);
                UIWindowMount.ChangeWindow(WindowID.LoadingWindow, Params.Factory.Create(1 + string.Empty));
                gameObject.SetActive(false);
                break;
            case UnLockType.UnlockOnline:
                MapMgr.Instance.index = 1;
                PlayerData.SetBool(MapMgr.Key_UnlockOnline, true);
                UIWindowMount.ChangeWindow(WindowID.LoadingWindow, Params.Factory.Create(1 + string.Empty));
                gameObject.SetActive(false);
                break;
            case UnLockType.UnlockOnevone:
                PlayerData.SetBool(MapMgr.Key_UnlockOnevone, true);
                UIWindowMount.ChangeWindow(WindowID.OneVOneSelectType, null);
                gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
}
