/// <summary>
/// Player states: normal, accelerate, upward, downward, idle, fight and death.
/// </summary>
public enum PlayerState
{
    Normal,
    Accelerate,
    Upward,
    Downward,
    Idle,
    Fight,
    Death,
}
