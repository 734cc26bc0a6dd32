/// <summary>
/// Two controller kinds, Player and AI, numbered zero and one.
/// </summary>
public enum KPIFType
{
    Player,
    AI,
}
