/// <summary>
/// Members are numbered implicitly. None comes first as the default.
/// </summary>
public enum OneVOneAIType
{
    None,    // 未知
    Low,	// 弱智
    Mid,		// 入门级
    Advanced, // 高级
    Supert,	 // 人型
}
