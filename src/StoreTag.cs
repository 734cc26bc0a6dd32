/// <summary>
/// 商城页面标签
/// </summary>
public enum StoreTag
{
	/// <summary>
	/// None comes first and means no tab is selected.
	/// </summary>
	None,
	pifu,   //皮肤
	wuqi,   //武器
	baowu,   //宝物
}
