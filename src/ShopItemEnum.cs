using UnityEngine;

/// <summary>
/// Members are numbered implicitly. Append new items at the end.
/// </summary>
public enum ShopItemEnum
{
    None,
    NewPlayerGift,  //新手礼包
    ProfusionGift,      //超级礼包
    BuyGold,        //购买金币
    BuyDiamond1,        //购买钻石1
    BuyDiamond2,        //购买钻石2
    BuyDiamond3,        //购买钻石3
    BuyDiamond4,        //购买钻石4
}
