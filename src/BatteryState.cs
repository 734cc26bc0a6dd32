/// <summary>
/// Battery states: none, four turn directions, attack, idle and dead.
/// </summary>
public enum BatteryState
{
    None,
    TurnUp,
    TurnDown,
    TurnRight,
    TurnLeft,
    Attack,
    Idle,
    Dead,
}
