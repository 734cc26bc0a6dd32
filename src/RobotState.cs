/// <summary>
/// Robot states from none and start through idle, run, attack, dead.
/// </summary>
public enum RobotState
{
    None,
    Start,
    Idle,
    Run,
    Attack,
    Dead,
}
