/// <summary>
/// Members are numbered implicitly, so a prefab's serialized windowId can shift if members are
/// inserted. Only ids listed in mWindowName can be opened.
/// </summary>
public enum WindowID
{
    None,
    DailyLogin, //签到的UI
    Store, //商店窗口
    Rank, //排行榜窗口
    Social,//社交窗口
    Notice,//公告窗口
    DailyMission, //日常任务

    WeaponIntroduce, // 武器说明

    OneVOneSelectType, //1v1类型第一步
    OneVOneSelectWeapon, //1v1选炮

    OneVOneMatchWindow, //1v1匹配界面

    LoadingWindow, // 加载界面

    SettingWindow,//设置界面
    Gamerule,	//游戏规则
	Exit,

    BuildName,//建造房屋界面

    /// <summary>
    /// 商城页面
    /// </summary>
    ShoopPage,
    /// <summary>
    /// 商城武器和皮肤页面
    /// </summary>
    ShoopStore,
    /// <summary>
    /// 每日礼品
    /// </summary>
    PropGift,
	/// <summary>
	/// 购买金币弹窗
	/// </summary>
	BuyGoldOrDiamond,
	/// <summary>
	/// 领取每日免费金币
	/// </summary>
    FreeDailyGold,

    /// <summary>
    /// 领取免费夺宝币
    /// </summary>
    FreeChallengeCoins,

}
