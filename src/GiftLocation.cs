/// <summary>
/// Values start at 1, so 0 is not a valid location.
/// </summary>
public enum GiftLocation
{
    Location_GuideEnd = 1,               // 新手引导后
    Location_MainWindow = 2,             // 主界面
    Location_Revive = 3,                 // 复活界面
    Location_startGame = 4,              // 开始游戏
    Location_ReviveBtn = 5,              // 复活按钮
    Location_OneVOneEnd = 6,				 // 1v1结算界面	
}
