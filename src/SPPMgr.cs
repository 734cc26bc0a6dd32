/*
 * Tracks a stamina count capped at maxSPP and persists it through PlayerData under the SPP key.
 * The lazily created singleton loads the stored value in Init. Every change goes through the
 * manual setter, which clamps values above the cap and saves the result. SpendManuals checks the
 * balance before subtracting through AddManuals.
 */
using UnityEngine;

public class SPPMgr
{
    private static SPPMgr _instance;
    private static readonly string Key_SPP = "SPP";
    public static readonly string Key_TimeNodes = "KeyTimeNodes";
    public static readonly string Key_FirstTime = "KeyFirstTime";
    /// <summary>
    /// 体力存放最大值
    /// </summary>
    public int maxSPP = 8;
    private int _manual = 0;
    private SPPMgr()
    {
        Init();
    }

    public static SPPMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SPPMgr();
            }

            return _instance;
        }
    }

    private int realValue
    {
        get
        {
            return _manual;
        }
    }

    public int manual
    {
        get
        {
            return realValue;
        }
        protected set
        {
            if (value != realValue)
            {
                // Example with maxSPP 8: at 6, AddManuals(5) requests 11, so 8 is stored and
                // saved. Only the upper bound is checked here.
                if (value <= maxSPP)
                {
                    _manual = value;
                    // 存储体力值
                    PlayerData.SetInt(Key_SPP, _manual);
                }
                else
                {
                    _manual = maxSPP;
                    PlayerData.SetInt(Key_SPP, _manual);
                }
            }
        }

    }
    /// <summary>
    /// 体力初始化
    /// </summary>
    public void Init()
    {
        _manual = PlayerData.GetInt(Key_SPP, 0);
        manual = realValue;
    }

    /// <summary>
    /// 体力增加
    /// </summary>
    /// <param name="addManual">增加数量体力点</param>
    public void AddManuals(int addManual)
    {

        // Goes through the setter, so the cap and the save both apply.
        manual += addManual;

    }
    /// <summary>
    /// 花费体力
    /// </summary>
    /// <returns>返回 true 扣除体力值成功；false ，已经没有体力值或者体力值不足。</returns>
    public bool SpendManuals(int spendManual)
    {

        // Example: with 3 points, spending 5 returns false and changes nothing, while spending 3
        // leaves 0.
        if (manual < spendManual)
        {
            return false;
        }

        AddManuals(-spendManual);


        return true;


    }

}
