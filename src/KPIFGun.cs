/// <summary>
/// Gun kinds: None followed by ten named weapon types, in declaration order.
/// </summary>
public enum KPIFGun
{
    None,
    Bomb,
    Arrow,
    Bullet,
    Dart,   // 飞镖
    RayGun, // 光线枪
    Jiguangqiang,
    Diandanqiang,
    Duqidan,
    Huoyaoping,
    Huoqiu
}
