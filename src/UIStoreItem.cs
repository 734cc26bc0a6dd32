/*
 * Shows one role card in the store, either as a role for sale (SetParam) or as an owned role
 * (SetHaveParam). Both setters instantiate a preview model chosen by MatchModel from the icon name
 * and give it a random gun. OnBuyBtnClick either equips an owned role or, when the price is
 * covered, buys it and raises the static UIStoreWindow.refresh flag so the store rebuilds its
 * lists. Update calls RefreshHaveShow every frame, so the equip button follows UserInfo.CurRoleId.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIStoreItem : MonoBehaviour
{
    public int id;

    [SerializeField]
    private UILabel Rolename;
    [SerializeField]
    private Transform modelPos;
    [SerializeField]
    private UISprite icon;
    [SerializeField]
    private UILabel cost;
    [SerializeField]
    private UISprite btnSp;
    [SerializeField]
    private UISprite jewelSp;
    [SerializeField]
    private UIButton btn;
    [SerializeField]
    private UIButton unlockBtn;
    [SerializeField]
    private GameObject setskinBtn;

    /// <summary>
    /// Polling keeps the equip button in step when another card changes the current role.
    /// </summary>
    void Update ()
    {
        RefreshHaveShow();
    }

    /// <summary>
    /// The card for a role that is not yet owned; rolecost must be an integer string, because
    /// RefreshShow and OnBuyBtnClick parse it.
    /// </summary>
    public void SetParam(int roleid,string rolename, string iconstring,string rolecost)
    {
        id = roleid;
        Rolename.text = rolename;
        icon.spriteName = iconstring;

        GameObject model = Instantiate(UIModelMgr.Instance.UiModelList[MatchModel(iconstring)]);
        // The int overload of Random.Range excludes its upper bound, so the gun index is 0 to 10.
        model.GetComponent<UIModel>().OnChangeGun((KPIFGun)UnityEngine.Random.Range(0, 11));
        // Local position, rotation and scale are reset after parenting, so the model sits at
        // modelPos's origin whatever its prefab transform was.
        model.transform.parent = modelPos;
        model.transform.localPosition = Vector3.zero;
        model.transform.localEulerAngles = Vector3.zero;
        model.transform.localScale = Vector3.one;
       

        cost.text = rolecost;

        // Role 2 shows the unlock button instead of the buy button.
        if (roleid==2)
        {
            btn.gameObject.SetActive(false);
            unlockBtn.gameObject.SetActive(true);          
        }

        RefreshShow();
    }

    /// <summary>
    /// The card for an owned role, with no price or jewel icon; the equip button is hidden when
    /// this role is already the current one.
    /// </summary>
    public void SetHaveParam(int roleid, string rolename, string iconstring)
    {
        id = roleid;
        Rolename.text = rolename;
        icon.spriteName = iconstring;

        GameObject model = Instantiate(UIModelMgr.Instance.UiModelList[MatchModel(iconstring)]);
        model.GetComponent<UIModel>().OnChangeGun((KPIFGun)UnityEngine.Random.Range(0, 11));
        model.transform.parent = modelPos;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = Vector3.one;
        model.transform.localEulerAngles = Vector3.zero;

       

        // The cost label is left empty here, so OnBuyBtnClick must return before it parses the
        // cost for an owned role.
        cost.text = string.Empty;
        btnSp.spriteName = string.Empty;
        jewelSp.spriteName = string.Empty;
        if (UserInfo.CurRoleId!=id)
        {
            setskinBtn.gameObject.SetActive(true);
        }
        else
        {
            setskinBtn.gameObject.SetActive(false);
        }
        RefreshHaveShow();

    }

    /// <summary>
    /// Greys the button when the price exceeds the jewel count: a cost of "300" with 250 jewels
    /// gives the grey sprites, and with 300 jewels it gives the yellow ones and enables the button.
    /// </summary>
    void RefreshShow()
    {
        if (int.Parse(cost.text)>JewelMgr.Instance.jewel)
        {
            btnSp.spriteName = "anniu_hui";
            jewelSp.spriteName = "zuanshi2";
        }
        else
        {
            btnSp.spriteName = "anniu_huang";
            jewelSp.spriteName = "zuanshi1";
            btn.enabled = true;
        }
    }

    /// <summary>
    /// Only acts for owned roles, where the equip button is shown unless this role is already
    /// equipped.
    /// </summary>
    public void RefreshHaveShow()
    {
        if (UserInfo.HasBuyDict.ContainsKey(id))
        {
            if (UserInfo.CurRoleId == id)
            {
                setskinBtn.gameObject.SetActive(false);
            }
            else
            {
                setskinBtn.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Ownership is checked first, so an owned card equips the role and never reaches the price
    /// parsing below.
    /// </summary>
    public void OnBuyBtnClick()
    {
        if (UserInfo.HasBuyDict.ContainsKey(id))
        {
            UserInfo.SetCurRoleId(id);
            // Expects the UIStoreWindow two levels up in the hierarchy; if it is not there, the
            // tip is skipped, but the role is still equipped.
            if (this.transform.parent.parent.GetComponent<UIStoreWindow>() )
            {
                this.transform.parent.parent.GetComponent<UIStoreWindow>().OnShowSetSkinTip();
            }
            RefreshHaveShow();
            return;
        }

        // Too few jewels opens the shop window with parameter 1 instead of buying.
        if (int.Parse(cost.text) > JewelMgr.Instance.jewel)
        {
            UIWindowMount.ChangeWindow(WindowID.ShoopStore, Params.Factory.Create(1));
        }
        else
        {
            // Only ids from 1 to the number of configured roles can be bought.
            if (id > 0 && id <= UIManager.Instance.confList.roledata.list.Count)
            {
                // Writing the purchase result to the static flag makes UIStoreWindow rebuild both
                // lists on its next Update; jewels are spent and the award is shown only when the
                // purchase succeeds.
                UIStoreWindow.refresh = UserInfo.OnBuyRole(id);

                if (UIStoreWindow.refresh)
                {
                    JewelMgr.Instance.SpendJewel(int.Parse(cost.text));
                    List<BaseItem> list = new List<BaseItem>();

                    BaseItem baseItem = new BaseItem();
                    baseItem.type = ItemType.Role;
                    baseItem.id = id;
                    baseItem.num = 1;
                    list.Add(baseItem);

                    if (list != null)
                    {
                        UIAwardListMgr.Instance.OnShow(list);
                    }
                }
            }
           
            
        }

        
    }

    /// <summary>
    /// Maps an icon name to an index in UIModelMgr.Instance.UiModelList, from 0 to 10; unknown
    /// names get 0, the same as "juese_huangduizhang".
    /// </summary>
    int MatchModel(string name)
    {
        int rid = 0;
        switch (name)
        { 
            case "juese_zhadanxiaozi":
                rid = 8;
                break;
            case "juese_xiaohuangtu":
                rid = 5;
                break;
            case "juese_renzhe":
                rid = 7;
                break;
            case "juese_bianfuxia":
                rid = 1;
                break;
            case "juese_nezha":
                rid = 6;
                break;
            case "juese_zhizhuxia":
                rid = 9;
                break;
            case "juese_shandianxia":
                rid = 4;
                break;
            case "juese_sunwukong":
                rid = 10;
                break;
            case "juese_lanxiaomei":
                rid = 2;
                break;
            case "juese_Aduizhang":
                rid = 3;
                break;
            case "juese_huangduizhang":
                rid = 0;
                break;
            default:
                break;
                   
        }
        return rid;
    }
}
