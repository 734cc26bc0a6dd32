/// <summary>
/// Effect sounds: none, victory, and kill announcements such as FirstBlood.
/// </summary>
public enum EffectMusic
{
    None,
    Victory,
    FirstBlood,
    DoubleKill,
    MultiKill,
    UnStoppable,
    ShutDown,
}
