/*
 * Routes a purchase by price type. Gold and jewel prices are spent through their managers, and the
 * callback receives whether the spend succeeded. Money prices call an empty handler, and unknown
 * types only log an error, so for both of these the callback is never invoked.
 */
using System;
using UnityEngine;


public class SpendMgr 
{
    private static SpendMgr _instance;
    public static SpendMgr instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new SpendMgr();
            }

            return _instance;
        }
    }

    public void Buy(BasePrice price, Action<bool> result, bool inStoreDlg = false )
    {
        switch (price.mType)
        {
            case PriceType.Gold:
			spendGold(price,result, inStoreDlg);
			    break;

            case PriceType.Jewel:
			spendJewel(price,result, inStoreDlg);
			    break;
            case PriceType.Money:
			spendMoney();
			    break;
            default:
                Debug.LogError(string.Format("error pric type is {0}",price.mType));
                break;
        }
        
    }

    //金币购买
    void spendGold(BasePrice p, Action<bool> op, bool inStoreDlg)
    {
		// The price's mVal is the amount spent, and the callback runs synchronously with the
		// result.
		bool ret=GoldMgr.Instance.SpendCoins(p.mVal);
		if(ret)
		{
			op(true);
		}
		else
		{
			op(false);
		}
    }

    //钻石购买
    void spendJewel(BasePrice p, Action<bool> op, bool inStoreDlg )
    {
		// This mirrors the gold path, but spends through JewelMgr.
		bool ret=JewelMgr.Instance.SpendJewel(p.mVal);
		if(ret)
		{
			op(true);
		}
		else
		{
			op(false);
		}
    }

    //购买RMB
    void spendMoney()
    {

    }
}
