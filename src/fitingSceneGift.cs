/*
 * Keeps the gift dialogs placed in a scene, hidden until requested and indexed by each dialog's
 * id. Awake publishes the component through a static field so ShowGiftDlg can be called
 * statically. Start fills the lookup and hides every dialog, so show and hide calls must come
 * after Start.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 场景放置的礼包
/// </summary>
public class fitingSceneGift : MonoBehaviour
{
    [Header("礼包dlg")]
    public UINewDlg[] dlgs;
    Dictionary<UIDlagId, UINewDlg> dicDlgs = new Dictionary<UIDlagId, UINewDlg>();
    public static fitingSceneGift _instance;
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        for (int i = 0; i < dlgs.Length; i++)
        {
            UIDlagId uid = dlgs[i].dlg;
            // A repeated id overwrites the earlier entry, which leaves that dialog hidden and
            // unreachable.
            dicDlgs[uid] = dlgs[i];
            dicDlgs[uid].gameObject.SetActive(false);
        }
    }
    public static void ShowGiftDlg(UIDlagId dlgid)
    {
        // Throws NullReferenceException if no instance has run Awake yet.
        _instance.ShowGift(dlgid);
    }
    void ShowGift(UIDlagId dlgid)
    {
        if (giftControl.isShowGiftDlg(dlgid))
        {
            dicDlgs[dlgid].gameObject.SetActive(true);
        }
        
    }

    public void HideGiftDlg(UIDlagId dlgid)
    {
        
        // An id not registered in Start throws KeyNotFoundException.
        dicDlgs[dlgid].gameObject.SetActive(false);
    }
}
