/*
 * Registry of the gift dialogs placed in the start scene, reached through the static _instance set
 * in Awake. Start fills the lookup and hides every dialog, so show and hide calls must come after
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 场景放置的礼包
/// </summary>
public class startSceneGift : MonoBehaviour
{
    [Header("礼包dlg")]
    public UINewDlg[] dlgs;
    Dictionary<UIDlagId, UINewDlg> dicDlgs = new Dictionary<UIDlagId, UINewDlg>();
    public static startSceneGift _instance;

    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        for (int i = 0; i < dlgs.Length; i++)
        {
            UIDlagId uid = dlgs[i].dlg;
            dicDlgs[uid] = dlgs[i];
            dicDlgs[uid].gameObject.SetActive(false);
        }
    }
    public void ShowGiftDlg(UIDlagId dlgid)
    {
        // The dialog opens only when giftControl.isShowGiftDlg approves the id; an id missing from
        // the lookup throws KeyNotFoundException.
        if (giftControl.isShowGiftDlg(dlgid))
        {
            dicDlgs[dlgid].gameObject.SetActive(true);
        }
    }
    public void HideGiftDlg(UIDlagId dlgid)
    {
        dicDlgs[dlgid].gameObject.SetActive(false);
    }
    void Update()
    {

    }
}
