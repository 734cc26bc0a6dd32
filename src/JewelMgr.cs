/// <summary>
/// Keeps the player's jewel count in one lazily created instance that loads from PlayerData in its
/// constructor, so PlayerData.Load must run first. Changes go through the jewel setter, which
/// writes to PlayerData only when the value differs, and unlike gold there is no upper cap.
/// </summary>
public class JewelMgr
{
    private const string Key_Jewel = "Jewel";
    static JewelMgr _instance;
    int _jewel;

    JewelMgr()
    {
        Init();
    }

    public static readonly string JewelChange = "JewelChange";
    public static JewelMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JewelMgr();
            }
            return _instance;
        }
    }

    private int realValue
    {
        get
        {
            return _jewel;
        }
    }

    public int jewel
    {
        get
        {
            return realValue;
        }
        protected set
        {
            if (realValue != value)
            {
                _jewel = value;
                PlayerData.SetInt(Key_Jewel, _jewel);
            }
        }
    }

    public void Init()
    {
        _jewel = PlayerData.GetInt(Key_Jewel);
    }

    public void AddJewel(int addJewel)
    {
        jewel += addJewel;
    }

    public bool SpendJewel(int spendJewel)
    {
        // Returns false and changes nothing when the balance is below the cost; otherwise it
        // subtracts through AddJewel, so the setter persists the new value.
        if (jewel < spendJewel)
        {
            return false;
        }

        AddJewel(-spendJewel);
        return true;
    }
}
