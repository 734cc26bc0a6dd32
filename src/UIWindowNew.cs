/*
 * A window component built from a Resources prefab path: Create instantiates it inactive and
 * mounts it under its serialized window id, OnDestroy unmounts that id, and SetParam keeps the
 * parameter passed when the window is switched to.
 */
using UnityEngine;
public class UIWindowNew : AbstractUIWindow
{
    [SerializeField]
    private WindowID windowId;
    public Params.Param mParam;
    public static UIWindowNew Create(string path)
    {
        GameObject win = GameObject.Instantiate(Resources.Load<GameObject>(path));
        win.SetActive(false);
        UIWindowNew w = win.GetComponent<UIWindowNew>();
        UIWindowMount.Mount(w.windowId, w);
        return w;
    }
    public void SetParam(Params.Param param)
    {
        this.mParam = param;
    }
    void OnDestroy()
    {
        UIWindowMount.UnMount(this.windowId);
    }
}
