/// <summary>
/// Monster states: none, show, idle, walk, attack and die.
/// </summary>
public enum MonsterState
{
    None,
    Show,
    Idle,
    Walk,
    Attack,
    Die,
}
