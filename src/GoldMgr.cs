/// <summary>
/// Keeps the player's gold count in one lazily created instance whose constructor loads the stored
/// value from PlayerData, so PlayerData.Load must run before Instance is first read. Every change
/// goes through the coin setter, which caps the value and writes it back to PlayerData; AddCoins
/// and SpendCoins are the public ways to change it.
/// </summary>
public class GoldMgr
{
    static GoldMgr _instance;
    int _coin;

    GoldMgr()
    {
        Init();
    }

    private static readonly string Key_Gold = "Gold";
    public static GoldMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GoldMgr();
            }
            return _instance;
        }
    }

    private int realValue
    {
        get
        {
            return _coin;
        }
    }

    public int coin
    {
        get
        {
            return realValue;
        }
        protected set
        {
            if (value != realValue)
            {
                // Values above 999999 are stored as 999999, so 999990 plus 50 saves 999999;
                // results below zero are not capped.
                if (value <= 999999)
                {
                    _coin = value;
                    PlayerData.SetInt(Key_Gold, _coin);
                }
                else
                {
                    _coin = 999999;
                    PlayerData.SetInt(Key_Gold, _coin);
                }
            }
        }
    }

    public void Init()
    {
        _coin = PlayerData.GetInt(Key_Gold);
        coin = realValue;       
    }

    public void AddCoins(int addCoin)
    {
        coin += addCoin;
    }

    public bool SpendCoins(int spendCoin)
    {
        // Returns false and changes nothing when the balance is too small; spending exactly the
        // balance leaves 0.
        if (coin < spendCoin)
        {
            return false;
        }

        AddCoins(-spendCoin);
        return true;
    }
}
