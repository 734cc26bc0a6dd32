/*
 * Keeps one dialog container per scene that parents dialog objects under itself and shows them by
 * id, loading a prefab the first time an unmounted id is shown. Awake stores the instance in a
 * static field, so the static Mount, ShowDlg and UnMount calls only work after Awake has run. Each
 * id maps to at most one mounted dialog, and sDlgs maps each known id to its Resources path.
 */
using System.Collections.Generic;
using Debugger = JyMsgHandlerClient.Debugger;

public class UIDlgMount : AbstractUIMount
{
    private static UIDlgMount _instance;

    /// <summary>
    /// Holds mounted dialogs by id; an entry stays until UnMountDlg removes it.
    /// </summary>
    Dictionary<UIDlagId, UINewDlg> mDlags = new Dictionary<UIDlagId, UINewDlg>();

    private readonly static Dictionary<UIDlagId, string> sDlgs = new Dictionary<UIDlagId, string>()
    {
        { UIDlagId.GiftGuideFree1,"Prefabs/Dlags/FreeGiftGuideDlag" },
        { UIDlagId.GiftGuideNew,"Prefabs/Dlags/NewGiftGuideDlag" },
        { UIDlagId.GiftGuideProfusion, "Prefabs/Dlags/ProfusionGiftGuideDlag" },
        { UIDlagId.GiftGuideRevive, "Prefabs/Dlags/ReviveGiftGuideDlag" },
        { UIDlagId.GiftGuideLuxury,"Prefabs/Dlags/LuxuryGiftGuideDlag" },
        { UIDlagId.GiftBagDlg,"Prefabs/Dlags/GiftBagDlag" },
    };

    void Awake()
    {
        _instance = this;
    }

    public static void Mount(UIDlagId dlg,UINewDlg uidlg)
    {
        _instance.MountDlg(dlg,uidlg);
    }

    public void MountDlg(UIDlagId d,UINewDlg dlg)
    {
        // A second mount under the same id is logged and ignored, so the first dialog stays
        // registered.
        if (mDlags.ContainsKey(d))
        {
            Debugger.LogError("must not mount repeat : " + d);
            return;
        }
        mDlags.Add(d, dlg);
        var tf = dlg.GetGameObject.transform;
        // Reparenting and then resetting the local position, scale and rotation places the dialog
        // at this mount's origin with its own scale.
        tf.parent = this.transform;
        tf.localPosition = UnityEngine.Vector3.zero;
        tf.localScale = UnityEngine.Vector3.one;
        tf.localEulerAngles = UnityEngine.Vector3.zero;
    }

    public static void ShowDlg(UIDlagId dlg)
    {
        _instance._showDlg(dlg);
    }

    private void _showDlg(UIDlagId dlg)
    {
        UINewDlg ui = null;
        if (mDlags.TryGetValue(dlg,out ui))
        {
            ui.Show();
        }
        else
        {
            // Create registers the new dialog through Mount under the id serialized on the prefab,
            // so later calls find it only when that id matches; an id with no entry in sDlgs
            // throws KeyNotFoundException.
            ui = UINewDlg.Create(sDlgs[dlg]);
            ui.Show();
        }
    }

    public static void UnMount(UIDlagId dlg)
    {
        _instance.UnMountDlg(dlg);
    }

    public void UnMountDlg(UIDlagId d)
    {
        if (mDlags.ContainsKey(d))
        {
            var dlg = mDlags[d];
            mDlags.Remove(d);
            // Detaching only moves the object to the scene root; it is neither destroyed nor
            // hidden.
            dlg.GetGameObject.transform.parent = null;
        }
    }
}
