/// <summary>
/// Currency a price uses: none, gold, jewel or money.
/// </summary>
public enum PriceType
{
    None,
    Gold,
    Jewel,
    Money,
}
