using System.Collections.Generic;
using UnityEngine;

public class UIDailyMissionWindow : MonoBehaviour
{
    /// <summary>
    /// 列表
    /// </summary>
    public List<UIDailyMissionItem> itemList;

    /// <summary>
    /// label列表
    /// </summary>
    public List<UILabel> labelList;

	void Start ()
	{
	    // The labels are indexed in a fixed order matching the mission keys. The denominators
	    // repeat the targets in UIDailyMissionItem, and the text is set only once, in Start.
	    labelList[0].text = "（" + PlayerData.GetInt(UIDailyMissionMgr.Key5, 0) + "/3）" ;
        labelList[1].text = "（" + PlayerData.GetInt(UIDailyMissionMgr.Key2, 0) + "/3）" ;
        labelList[2].text = "（" + PlayerData.GetInt(UIDailyMissionMgr.Key6, 0) + "/15）" ;
        labelList[3].text = "（" + PlayerData.GetInt(UIDailyMissionMgr.Key8, 0) +"/5）" ;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    void OnEnable()
    {
        // Init reloads _recordGot first, so the items are drawn from the saved state.
        UIDailyMissionMgr.Instance.Init();
        foreach (UIDailyMissionItem item in itemList)
        {
            item.SetParam();
        }
    }

    /// <summary>
    /// 退出按钮点击
    /// </summary>
    public void OnExitBtnClick()
    {
        gameObject.SetActive(false);
    }
}
