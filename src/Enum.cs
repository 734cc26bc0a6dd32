using UnityEngine;
/// <summary>
/// The numbers are explicit, from 0 to 2.
/// </summary>
public enum UnLockType
{
	UnlockOffline=0,
	UnlockOnline=1,
	UnlockOnevone=2
}

/// <summary>
/// The stat entries come before the prop skill entries. All values are implicit, so inserting a
/// stat shifts every skill value after it.
/// </summary>
public enum UpgradeGunInfoType
{
    None,        // 未知
    ShootDis,   // 射击距离
    ShootRange, // 射击范围
    Crit,       // 暴击值
    /// <summary>
    /// Holds 1 when shots pass through walls.
    /// </summary>
    IsThroughWall, // 是否穿透墙 1为穿透
    ShootSpeed, // 射击速度
    DecelerateEff,// 减速效果
    /// <summary>
    /// Measured in milliseconds.
    /// </summary>
    Delay,      // 减速时间 单位ms
    Hp,         // 大炮血量
    Defense,    // 防御
    Shield,     // 护盾
    ShieldAround,// 护盾环绕数量
    
    #region 道具技能
    /// <summary>
    /// 弹打剥菜
    /// </summary>
    Biandabocai,
    /// <summary>
    /// 穿墙术
    /// </summary>
    Chuangqiangshu,
    /// <summary>
    /// 瓷砖
    /// </summary>
    Citie,
    /// <summary>
    /// 小跟班
    /// </summary>
    Xiaogenban,
    /// <summary>
    /// 吸血大发
    /// </summary>
    Xixuedafa,
    /// <summary>
    /// 旋转飞镖
    /// </summary>
    Xuanzhuanfeibiao,
    /// <summary>
    /// 分数增加
    /// </summary>
    Jifenzengjia,
    #endregion

}
