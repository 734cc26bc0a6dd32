/*
 * Dialog component created from a Resources prefab and registered with UIDlgMount under its
 * serialized id.
 */
using Debugger = JyMsgHandlerClient.Debugger;
using UnityEngine;

public class UINewDlg : AbstractUIDlg
{
    [SerializeField]
    public UIDlagId dlg;

    public static UINewDlg Create(string path)
    {
        // The copy is made inactive right away, so it stays hidden until Show is called.
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(path));
        go.SetActive(false);
        var newDlg = go.GetComponent<UINewDlg>();
        UIDlgMount.Mount(newDlg.dlg, newDlg);
        return newDlg;
    }

    public override void Show()
    {
        base.Show();
    }

    void OnDestroy()
    {

    }
}
