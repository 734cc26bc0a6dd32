/*
 * Draws one day cell of the daily login calendar from a configured award and a state number, and
 * claims the award when its button is pressed. UIDailyLoginWindow calls Reset on every cell with
 * state 0 (already past or claimed), 1 (claimable now) or 2 (not reached yet), and Reset redraws
 * the cell through refresh. A claim asks DailySignInSystem for the award, shows it in the
 * UIAwardListMgr popup and then makes the parent window redraw every cell.
 */
using UnityEngine;
using System.Collections.Generic;
using Debugger = JyMsgHandlerClient.Debugger;

public class UIDailyLoginItem : MonoBehaviour {
     
    [Header("背景图片")]
    public UIButton back;


    [Header("勾")]
    public GameObject flag;

    [SerializeField]
    private UISprite[] flag_sprite;
    [SerializeField]
    private UILabel[] flag_label;

   
    [SerializeField]
    private UISprite btnBg;

    [SerializeField]
    private UISprite icon;
    [SerializeField]
    private UILabel num;
    [SerializeField]
    private UILabel btnLabel;

    public UILabel dayNum;
   
    /// <summary>
    /// The award this cell draws; a null award makes refresh clear the cell.
    /// </summary>
    private ConfigAward.Item __award;

    /// <summary>
    /// Holds 0, 1 or 2 as described for the cell, taken from the window's refreshContent.
    /// </summary>
    private int mState;

    private static readonly string back1 = "sign_xiaokuang0";//选中/已领取
    private static readonly string back2 = "sign_xiaokuang0";//可领取
    private static readonly string back3 = "sign_xiaokuang0";//未领取

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 重置
	/// </summary>
	public void Reset(ConfigAward.Item award,int state)
	{
	    // The award and state are stored before refresh, because refresh reads both fields. A null
	    // award is logged and the cell is then cleared, not drawn.
	    __award = award;
        mState = state;
        if (award==null)
        {
            Debugger.LogError("award is null");
        }
	    refresh();
	}

    public void refresh()
    {
        if (__award == null)
        {
            // Clearing hides only the background button and the tick; the icon and labels keep
            // whatever they showed before.
            clear();
        }
        else
        {
            BaseItem baseItem = __award.item;
            //数量
            num.text = baseItem.num.ToString();
            switch (baseItem.type)
            {
                //金币
                case ItemType.Gold:
                    icon.spriteName = "jinbi1";
                    break;
                //钻石
                case ItemType.Jewel:
                    icon.spriteName = "zuanshi1";
                    break;
                //角色
                case ItemType.Role:
                  
                    // Any role id other than 2, 7, 9 and 10 falls through to the last sprite, so a new
                    // role needs its own branch here.
                    if (baseItem.id == 7)
                    {
                        //闪电侠
                        icon.spriteName = "juese_shandianxia";
                    }
                    else if (baseItem.id == 2)
                    {
                        //小黄兔
                        icon.spriteName = "juese_xiaohuangtu";
                    }
                    else if (baseItem.id == 9)
                    {
                        //蓝小妹
                        icon.spriteName = "juese_lanxiaomei";
                    }
                    else if (baseItem.id == 10)
                    {
                        //A队长
                        icon.spriteName = "juese_Aduizhang";

                    }
                    else
                    {
                        //黄队长
                        icon.spriteName = "juese_huangduizhang";

                    }
                    // The role sprite is resized to its native pixel size and recentred. The count
                    // label is hidden, and nothing in refresh turns it back on for later gold or
                    // jewel awards.
                    icon.MakePixelPerfect();
                    icon.gameObject.transform.localPosition = Vector3.zero;
                    num.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
            
            //第几天
            dayNum.gameObject.SetActive(mState == 0?false:true);

            // Both not-reached and claimable cells get a green button; only the background
            // differs.
            if (mState == 2)
            {
                back.normalSprite = "daojudi";
                btnBg.spriteName = "anniu_lv";
                btnLabel.text = "领取";
            }
                //可领取
            else if (mState == 1)
            {
                back.normalSprite = "daojudi2";
                btnBg.spriteName = "anniu_lv";
                btnLabel.text = "领取";
            }
                //已领取
            else
            {
                back.normalSprite = "daojudi";
                btnBg.spriteName = "anniu_hui";
                btnLabel.text = "已领";
            }
            // The tick appears only for state 0. Its sprites and labels are then greyed, and
            // refresh never sets them to any other colour.
            flag.SetActive(mState == 0);
            if (flag.active)
            {
                foreach (UISprite s in flag_sprite)
                {
                    s.color = Color.gray;
                }
                foreach (UILabel s in flag_label)
                {
                    s.color = Color.gray;
                }

            }
        }
    }


    #region 游戏逻辑

    /// <summary>
    /// Shows ad 4 and takes the award from DailySignInSystem, opening the popup only when a list
    /// comes back. handleOnGet then redraws the cells with canSign false, so no cell is drawn as
    /// claimable after a press.
    /// </summary>
    public void OnGetBtnClick()
    {
        Debug.LogError("插屏广告.........4");
        PayControl.Instance.ShowAD(4);
        List<BaseItem> itemList = DailySignInSystem.Instance.getAward();
        if (itemList != null)
        {
            UIAwardListMgr.Instance.OnShow(itemList);
        }
        GetComponentInParent<UIDailyLoginWindow>().handleOnGet();
    }

    /// <summary>
    /// True when the role index is a key of UserInfo.HasBuyDict.
    /// </summary>
    private bool HasPurchasRole(int roleIndex)
    {
        return UserInfo.HasBuyDict.ContainsKey(roleIndex);
    }

    /// <summary>
    /// Leaves the GameObject active and hides only its background and tick.
    /// </summary>
    private void clear()
    {
        back.gameObject.SetActive(false);
        flag.SetActive(false);
    }

    #endregion
}
