/// <summary>
/// A price: what it is paid in and how much.
/// </summary>
public class BasePrice
{
    public PriceType mType;
    public int mVal;
}
