using UnityEngine;

/// <summary>
/// None comes first. The online modes come before the offline ones.
/// </summary>
public enum SceneIDType
{
    None,        // 未知
    OneVOne,     // 1v1 玩家pk玩家
    FiveVFive,	// 5v5 玩家pk玩家
    Scrimmage,    // 训练 玩家pk ai
    OffLine,		 // 离线
    OffLineTrain // 离线训练
}
