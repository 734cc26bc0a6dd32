/// <summary>
/// Members are numbered implicitly. None comes first as the default.
/// </summary>
public enum KPIFIntelligence
{
    None,
    Low,
    Mid,     // 中级智能
    Advanced, // 高级智能
}
