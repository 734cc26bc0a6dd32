/*
 * Draws one daily mission row and pays its reward. SetParam starts the row as grey and unfinished.
 * It turns the button on when the mission's PlayerData counter reaches its target, and marks the
 * row as claimed when UIDailyMissionMgr's _recordGot holds the mission's id. HandleOnGet redraws
 * the row first and pays only when the button came out enabled. It then shows the reward popup,
 * credits the currency, records the id and saves the record, and redraws the row once more so it
 * shows as claimed.
 */
using UnityEngine;

public class UIDailyMissionItem : MonoBehaviour
{
    /// <summary>
    /// 每日任务类型
    /// </summary>
    public missionType type;

    /// <summary>
    /// 勾到
    /// </summary>
    public UISprite gou;

    /// <summary>
    /// 领取按钮是否可以用
    /// </summary>
    public UIButton btn_enable;

    /// <summary>
    /// 领取按钮背景
    /// </summary>
    public UISprite btn;

    /// <summary>
    /// 按钮文字
    /// </summary>
    public UILabel btnLabel;





	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    /// <summary>
    /// 设置参数
    /// </summary>
    public void SetParam()
    {
        // Each redraw starts from the unfinished, disabled look, so a row that was claimable
        // before is never left enabled by a stale state.
        gou.gameObject.SetActive(false);
        btn_enable.enabled = false;
        btn.spriteName = "anniu_hui";
        btnLabel.text = "未完成";
        switch (type)
        {
            case missionType.onevone:
                // onevone pairs counter Key5, target 3, with record id 1.
                if (PlayerData.GetInt(UIDailyMissionMgr.Key5, 0) >= 3)
                {
                    gou.gameObject.SetActive(false);
                    btn_enable.enabled = true;
                    btn.spriteName = "anniu_lan_xiao";
                    btnLabel.text = "领取";
                }
                  // The claimed check runs after the target check, so a recorded id always ends
                  // with the button disabled and the tick shown, even when the counter is below
                  // target.
                  if (UIDailyMissionMgr.Instance._recordGot.Contains(1))
                  {
                      gou.gameObject.SetActive(true);
                      btn_enable.enabled = false;
                      btn.spriteName = "anniu_hui";
                      btnLabel.text = "已领";
                  }
                break;
            case missionType.zaixian:
                // zaixian pairs counter Key2, target 3, with record id 2.
                if (PlayerData.GetInt(UIDailyMissionMgr.Key2, 0) >= 3)
                {
                    gou.gameObject.SetActive(false);
                    btn_enable.enabled = true;
                    btn.spriteName = "anniu_lan_xiao";
                    btnLabel.text = "领取";
                }
                if (UIDailyMissionMgr.Instance._recordGot.Contains(2))
                {
                    gou.gameObject.SetActive(true);
                    btn_enable.enabled = false;
                    btn.spriteName = "anniu_hui";
                    btnLabel.text = "已领";
                }
                break;
            case missionType.zaixianKillNum:
                // zaixianKillNum pairs counter Key6, target 15, with record id 3.
                if (PlayerData.GetInt(UIDailyMissionMgr.Key6, 0) >= 15)
                {
                    gou.gameObject.SetActive(false);
                    btn_enable.enabled = true;
                    btn.spriteName = "anniu_lan_xiao";
                    btnLabel.text = "领取";
                }
                if (UIDailyMissionMgr.Instance._recordGot.Contains(3))
                {
                    gou.gameObject.SetActive(true);
                    btn_enable.enabled = false;
                    btn.spriteName = "anniu_hui";
                    btnLabel.text = "已领";
                }
                break;
            case missionType.onevonewin:
                // onevonewin pairs counter Key8, target 5, with record id 4.
                if (PlayerData.GetInt(UIDailyMissionMgr.Key8, 0) >= 5)
                {
                    gou.gameObject.SetActive(false);
                    btn_enable.enabled = true;
                    btn.spriteName = "anniu_lan_xiao";
                    btnLabel.text = "领取";
                }
                if (UIDailyMissionMgr.Instance._recordGot.Contains(4))
                {
                    gou.gameObject.SetActive(true);
                    btn_enable.enabled = false;
                    btn.spriteName = "anniu_hui";
                    btnLabel.text = "已领";
                }
               
                break;
            case missionType.zaixianScore:
                // zaixianScore pairs counter Key7, target 3500, with record id 5. For example, a
                // score of 3400 leaves the row grey, and 3500 enables it.
                if (PlayerData.GetInt(UIDailyMissionMgr.Key7, 0) >= 3500)
                {
                    gou.gameObject.SetActive(false);
                    btn_enable.enabled = true;
                    btn.spriteName = "anniu_lan_xiao";
                    btnLabel.text = "领取";
                }
                if (UIDailyMissionMgr.Instance._recordGot.Contains(5))
                {
                    gou.gameObject.SetActive(true);
                    btn_enable.enabled = false;
                    btn.spriteName = "anniu_hui";
                    btnLabel.text = "已领";
                }
                break;
            // A type with no case stays in the unfinished, disabled look.
            default:
                break;
        }
    }

    /// <summary>
    /// 点击领取按钮
    /// </summary>
    public void HandleOnGet()
    {
        // The ad is shown before the eligibility check, so it also appears when the press pays
        // nothing.
        Debug.LogError("插屏广告.........5");
        PayControl.Instance.ShowAD(5);
        // Redraws the cell from the counters and the claimed record; an unfinished or already
        // claimed mission leaves its button off and pays nothing.
        SetParam();
        if (!btn_enable.enabled)
        {
            return;
        }
        // Each case builds a one-item list only for the popup, pays the same amount directly and
        // then adds its id to _recordGot. Saving right after the add keeps the claim recorded
        // across restarts on the same day.
        switch (type)
        {
            case missionType.onevone:
                var itemList = new System.Collections.Generic.List<BaseItem>();
                var baseItem = new BaseItem()
                {
                    type = ItemType.Gold,
                    num = 100,
                    id = 1,
                };
                itemList.Add(baseItem);
                UIAwardListMgr.Instance.OnShow(itemList);
                // Missions 1 to 3 pay 100 gold, and missions 4 and 5 pay 5 jewels.
                GoldMgr.Instance.AddCoins(100);
                UIDailyMissionMgr.Instance._recordGot.Add(1);
                UIDailyMissionMgr.Instance.SaveRecordGot();
                break;
            case missionType.zaixian:
                var itemList1 = new System.Collections.Generic.List<BaseItem>();
                var baseItem1 = new BaseItem()
                {
                    type = ItemType.Gold,
                    num = 100,
                    id = 1,
                };
                itemList1.Add(baseItem1);
                UIAwardListMgr.Instance.OnShow(itemList1);
                GoldMgr.Instance.AddCoins(100);
                UIDailyMissionMgr.Instance._recordGot.Add(2);
                UIDailyMissionMgr.Instance.SaveRecordGot();
                break;
            case missionType.zaixianKillNum:
                var itemList2 = new System.Collections.Generic.List<BaseItem>();
                var baseItem2 = new BaseItem()
                {
                    type = ItemType.Gold,
                    num = 100,
                    id = 1,
                };
                itemList2.Add(baseItem2);
                UIAwardListMgr.Instance.OnShow(itemList2);
                GoldMgr.Instance.AddCoins(100);
                UIDailyMissionMgr.Instance._recordGot.Add(3);
                UIDailyMissionMgr.Instance.SaveRecordGot();
                break;
            case missionType.onevonewin:
                var itemList3 = new System.Collections.Generic.List<BaseItem>();
                var baseItem3 = new BaseItem()
                {
                    type = ItemType.Jewel,
                    num = 5,
                    id = 1,
                };
                itemList3.Add(baseItem3);
                UIAwardListMgr.Instance.OnShow(itemList3);
                JewelMgr.Instance.AddJewel(5);
                UIDailyMissionMgr.Instance._recordGot.Add(4);
                UIDailyMissionMgr.Instance.SaveRecordGot();
                break;
            case missionType.zaixianScore:
                var itemList4 = new System.Collections.Generic.List<BaseItem>();
                var baseItem4 = new BaseItem()
                {
                    type = ItemType.Jewel,
                    num = 5,
                    id = 1,
                };
                itemList4.Add(baseItem4);
                UIAwardListMgr.Instance.OnShow(itemList4);
                JewelMgr.Instance.AddJewel(5);
                UIDailyMissionMgr.Instance._recordGot.Add(5);
                UIDailyMissionMgr.Instance.SaveRecordGot();
                break;
            default:
                break;
        }
        // The id is in _recordGot by now, so this redraw shows the tick and the grey "已领" button.
        SetParam();
    }
}
