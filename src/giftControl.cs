/*
 * Decides which gift dialog to show and turns a gift dialog's id into a payment request. GiftInfo
 * pairs a location with a dialog id. The giftControl singleton asks a Java helper for popup data
 * and a button index, parses the text replies and opens dialogs through UIDlgMount. For purchases
 * it calls PayControl.Pay with a pay id chosen from the dialog id and grants the reward in the
 * success callback.
 */
using UnityEngine;
/// <summary>
/// 设置礼包信息
/// </summary>
public class GiftInfo
{
    public GiftLocation location;
    public UIDlagId dlagId;
    public GiftInfo(GiftLocation L, UIDlagId D)
    {
        location = L;
        dlagId = D;
    }
    public GiftInfo() { }
}


public class giftControl
{
    public static giftControl _instance;
    public static giftControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new giftControl();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Maps "1" to "4" to four guide dialogs. Empty text and any other number give None, and
    /// non-numeric text throws from int.Parse.
    /// </summary>
    UIDlagId idxToUIDlagId(string val)
    {
        if (val == string.Empty)
        {
            return UIDlagId.None;
        }
        int idx = int.Parse(val);
        UIDlagId U = UIDlagId.None;
        switch (idx)
        {
            case 1:
                U = UIDlagId.GiftGuideNew;
                break;
            case 2:
                U = UIDlagId.GiftGuideProfusion;
                break;
            case 3:
                U = UIDlagId.GiftGuideRevive;
                break;
            case 4:
                U = UIDlagId.GiftGuideLuxury;
                break;
        }
        return U;
    }
    public static bool isShowGiftDlg(UIDlagId dlgId)
    {
        return false;
    }

    public void ShowGiftDlg(GiftInfo info)
    {

        UIDlgMount.ShowDlg(info.dlagId);
    }
    /// <summary>
    /// java
    /// </summary>
    /// <param name="location">是否显示礼包，显示id</param>
    public int[] ShowGiftDlgControl(GiftLocation location)
    {
        int locationId = (int)location;
        string node = "0-0";
        // The using block disposes the Java class reference as soon as the call returns.
        using (AndroidJavaClass Util = new AndroidJavaClass("com.util.UtilAPI"))
        {
            Debug.LogError("ShowGiftDlgControl..........");
            node = Util.CallStatic<string>("getPopupEntityData", locationId);
        }
        if (node == null)
        {
            node = "0-0";
        }
        // The revive location ignores the Java reply and always uses "1-4".
        if (location == GiftLocation.Location_Revive)
        {
            node = "1-4";
        }
            // The reply is read as "flag-id". "1-4" gives {1,4} and opens dialog 4 cast to
            // UIDlagId, while "0-0" shows nothing. A single piece "1" gives {1,0}, and more than
            // two pieces throws IndexOutOfRangeException.
            int[] nodeArray = new int[2];
            string[] nodes = node.Split('-');
            for (int i = 0; i < nodes.Length; i++)
            {
                nodeArray[i] = int.Parse(nodes[i]);
            }
            for (int i = 0; i < nodeArray.Length; i++)
            {
                Debug.LogError("node[" + i + "]=" + nodeArray[i]);
            }
            if (nodeArray[0] == 1)
            {
                UIDlagId uiDlgId = (UIDlagId)nodeArray[1];
                UIDlgMount.ShowDlg(uiDlgId);
            }

            return nodeArray;
        
    }


    /// <summary>
    /// java
    /// </summary>
    public int GiftButtonControl()
    {
        string num = "0";
        using (AndroidJavaClass Util = new AndroidJavaClass("com.util.UtilAPI"))
        {
            Debug.LogError("GiftButtonControl..........");
            num = Util.CallStatic<string>("getButtonControl");
        }
        return int.Parse(num);
    }
    /// <summary>
    /// 付费，礼包发送
    /// </summary>
    /// <param name="giftId"></param>
    public void GiftPropGiveOut(UIDlagId giftId)
    {
        // Dialog ids without a matching case leave Pid empty, and the empty Pid is still sent to
        // Pay.
        int id = (int)giftId;
       
        string Pid = string.Empty;
        if (id == (int)UIDlagId.GiftGuideRevive)
        {
            Pid = "2";
        }
        if (id == (int)UIDlagId.GiftGuideLuxury)
        {
            Pid = "3";
        }
        if (id == (int)UIDlagId.GiftBagDlg)
        {
            Pid = "9";
        }
        // The callback captures id and Pid and runs when PayListener reports the result; only a
        // success leads to any grant.
        PayControl.Instance.Pay(Pid, (isPlay) =>
        {
            if (isPlay)
            {
                switch (id)
                {
                    case (int)UIDlagId.GiftGuideRevive:
                        // The PricingPoint objects are not stored, so any effect comes from their
                        // constructors; the luxury gift also restarts the player.
                        new PricingPoint(1888, 68);
                        break;
                    case (int)UIDlagId.GiftGuideLuxury:
                        new PricingPoint(2888, 188);
                        Player.Instance.OnRestart();
                        break;
                    case (int)UIDlagId.GiftBagDlg:
                        new PricingPoint(0, 666);
                        break;
                    default:

                        break;
                }
                Debug.LogError("付费成功..................s = " + Pid);
            }
            else
            {
                Debug.LogError("未支付..................");
            }

        });
    }
}
