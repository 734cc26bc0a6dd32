/// <summary>
/// Training stages in declaration order, from None through Finish.
/// </summary>
public enum TrainType
{
    None,
    Move1,
    Move2,
    Move3,
    Shoot1,
    Shoot2,
    BulletUI,
    EatBullet,
    AI,
    Blood,
    AI3,
    Accelerate,
    LeaveAway,
    Energy,
    Lvup,
    Award,
    Finish
}
