/// <summary>
/// None comes first. The rest pair a currency with a tier.
/// </summary>
public enum OneVOneType
{
    None,           // 未知
    PrimaryGold,    // 初级金币
    AdvanceGold,    // 高级金币
    PrimaryJewel,   // 初级钻石
    AdvanceJewel,    // 高级钻石
}
