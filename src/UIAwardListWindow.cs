/*
 * Fills a reward popup from the first item of a reward list, setting a name label, an icon sprite
 * and a count label by item type, and for roles by role id. UIAwardListMgr activates the
 * GameObject and then calls OnShow; OnSureClick hides it again, and OnShow also calls it when the
 * list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAwardListWindow:MonoBehaviour
{
    [SerializeField]
    private UILabel name;
    [SerializeField]
    private UISprite icon;
    [SerializeField]
    private UILabel num;
	// Use this for initialization
	void Start ()
	{
        // Start runs once, on the first frame the object is active, and hides the window at that
        // point.
        this.gameObject.SetActive(false);
	}

    public void OnShow(List<BaseItem> awardlist)
    {
        // An empty list closes the popup at once instead of drawing anything.
        if (awardlist.Count <= 0)
        {
            OnSureClick();
            return;
        }

        // Only the first entry is drawn; any further rewards in the list are not shown.
        BaseItem award = awardlist[0];

        // The gold and jewel size is set first, and the role branch overrides it with 109 by 161.
        icon.width = 114;
        icon.height = 121;

        // A type with no case here leaves the name, sprite and count from the previous showing,
        // with only the icon size reset.
        switch (award.type)
        {
            case ItemType.Gold:
                //金币
                name.text = "金币";
                icon.spriteName = "jinbi1";
                num.text = award.num.ToString();
                break;
            case ItemType.Jewel:
                //钻石
                name.text = "钻石";
                icon.spriteName = "zuanshi1";
                num.text = award.num.ToString();
                break;
            case ItemType.Role:
                icon.width = 109;
                icon.height = 161;
                // Role id 1 and any id without a case set no name or sprite, so the previous
                // showing's text and sprite stay; the count is still updated after the switch.
                switch (award.id)
                {
                    //无
                    case 1:
                        break;
                    //孙悟空
                    case 8:
                        name.text = "孙悟空";
                        icon.spriteName = "juese_sunwukong";
                        break;
                    //小忍者
                    case 3:
                        name.text = "忍者";
                        icon.spriteName = "juese_renzhe";
                        break;
                    //蝙蝠侠
                    case 4:
                        name.text = "蝙蝠侠";
                        icon.spriteName = "juese_bianfuxia";
                        break;
                    //哪吒
                    case 5:
                        name.text = "哪吒";
                        icon.spriteName = "juese_nezha";
                        break;
                    //蜘蛛侠
                    case 6:
                        name.text = "蜘蛛侠";
                        icon.spriteName = "juese_zhizhuxia";
                        break;
                    //闪电侠
                    case 7:
                        name.text = "闪电侠";
                        icon.spriteName = "juese_shandianxia";
                        break;
                    //小黄兔
                    case 2:
                        name.text = "小黄兔";
                        icon.spriteName = "juese_xiaohuangtu";
                        break;
                    //蓝小妹
                    case 9:
                        name.text = "蓝小妹";
                        icon.spriteName = "juese_lanxiaomei";
                        break;
                    //A队长
                    case 10:
                        name.text = "A队长";
                        icon.spriteName = "juese_Aduizhang";
                        break;
                    //黄队长
                    case 11:
                        name.text = "黄队长";
                        icon.spriteName = "juese_huangduizhang";
                        break;
                    default:
                        break;
                }
                num.text = award.num.ToString();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides the window; the empty-list path in OnShow uses it as well.
    /// </summary>
    public void OnSureClick()
    {
        this.gameObject.SetActive(false);
    }
}
