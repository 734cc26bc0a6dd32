/// <summary>
/// Item kinds with fixed codes: gold 1, jewel 2, role 3.
/// </summary>
public enum ItemType
{
    Gold = 1,
    Jewel = 2,
    Role = 3,
}
