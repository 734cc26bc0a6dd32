using UnityEngine;

/// <summary>
/// None comes first and means no dialog.
/// </summary>
public enum UIDlagId
{
    None,
    GiftGuideFree1, //单次新手弹窗1
    GiftGuideNew,   //新手
    GiftGuideProfusion, //宝箱
    GiftGuideRevive, //复活
    GiftGuideLuxury, //奢华
    GiftBagDlg, //礼包
}
