using System.Collections.Generic;
using UnityEngine;

public class UIAwardListMgr : MonoBehaviour
{
    static UIAwardListMgr _instance;

    /// <summary>
    /// Returns the instance set in Awake. Before any Awake has run it finds the scene's component,
    /// or adds one to a new GameObject when the scene has none.
    /// </summary>
    public static UIAwardListMgr Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = FindObjectOfType<UIAwardListMgr>();
                if (null == _instance)
                    _instance = new GameObject("UIAwardListMgr").AddComponent<UIAwardListMgr>();
            }
            return _instance;
        }
    }

    [SerializeField]
    private UIAwardListWindow window;

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    public void OnShow(List<BaseItem> awardList)
    {
        window.gameObject.SetActive(true);
        window.OnShow(awardList);
    }
}
