/// <summary>
/// Monster kinds: none, skeleton, spider, crocodile and boss.
/// </summary>
public enum MonsterType
{
    None,
    Skeleton,
    Spider,
    Crocodile,
    Boss,
}
