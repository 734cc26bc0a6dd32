/*
 * Holds one combatant's stats, skill flags and UI references as public fields, most wrapped by a
 * property; only HP_Cur, LV and Defense apply limits, and only through their properties. The exp
 * table maps levels 1 to 20 to thresholds, and the virtual hooks at the end are empty here, taking
 * effect only where overridden.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour {
	
	public KPIFType Type;
	public KPIFIntelligence Intelligence;
	
	public int _idx;
	public int _gold;
	public int _diamond;
	public string _name;
	
	public int _hp_Max;
	/// <summary>
	/// Public, so writing this field directly, including from the Inspector, skips the 0 to _hp_Max
	/// clamp that HP_Cur applies.
	/// </summary>
	public int _hp_Cur;
	public int _score;
	
	public int _bulletNum_Max;
	public int _bulletNum_Cur;
	
	public int _lv;
	public float _speed;
	public float _accelNum_Max;
	public float _accelNum_Cur;
	
	public int _damage;
	public float _defense;
	
	public bool _isShield;
	public float _shieldTime;
	
	private int _shootDis;    //射击距离
	private int _shootRange; //攻击半径
	private bool _crit;//暴击
	private bool _isThroughWall;//穿墙攻击
	private int _shootSpeed;//射击速度	
	private int _decelerateEff; //减速效果
	private int _delay;          //射击延时

	public bool IsInGrass;
	
	public KPIFGun Gun = KPIFGun.Bomb;

    /// <summary>
    /// 死亡墓位
    /// </summary>
    public GameObject Tombstone;

    /// <summary>
    /// 玩家受到伤害的数字显示位置
    /// </summary>
    public GameObject HpTextPos;

    public UIBS uibs;
	
	public GameObject HpBarUGUI;		// 血条
	public UnityEngine.UI.Slider HpBarSlider;		// 血条滑动条组件

	public HpBarNameAndLV HpBarLabel; 		// 血条上的玩家名字和等级

	public Transform HpPoint;	//血条的定位坐标

    /// <summary>
    /// 小跟班随身携带道具
    /// </summary>
    public Transform xiaogenbanPos;
    //技能界面道具
    #region 技能界面道具
    private bool _citie;//刺铁道
    private bool _chuangqiangshu;//创墙术
    private bool _xixuedafa;//吸血大法
    private bool _biandabocai;//变大拨菜
    private bool _jifenzengjia;//积分增加
    private bool _xuanzhuanfibiao;//旋转飞镖
    private bool _xuanzhuandunpai;//旋转盾牌
    private bool _xiaogenban;//小跟班
    /// <summary>
    /// The skill flags below are plain get/set wrappers with no side effects; their backing fields
    /// are private, so outside code reaches them only through these properties.
    /// </summary>
    public bool Citie
    {
        get
        {
            return _citie;
        }

        set
        {
            _citie = value;
        }
    }

    public bool Chuangqiangshu
    {
        get
        {
            return _chuangqiangshu;
        }

        set
        {
            _chuangqiangshu = value;
        }
    }

    public bool Xixuedafa
    {
        get
        {
            return _xixuedafa;
        }

        set
        {
            _xixuedafa = value;
        }
    }

    public bool Biandabocai
    {
        get
        {
            return _biandabocai;
        }

        set
        {
            _biandabocai = value;
        }
    }

    public bool Jifenzengjia
    {
        get
        {
            return _jifenzengjia;
        }

        set
        {
            _jifenzengjia = value;
        }
    }

    public bool Xuanzhuanfibiao
    {
        get
        {
            return _xuanzhuanfibiao;
        }

        set
        {
            _xuanzhuanfibiao = value;
        }
    }

    public bool Xuanzhuandunpai
    {
        get
        {
            return _xuanzhuandunpai;
        }

        set
        {
            _xuanzhuandunpai = value;
        }
    }

    public bool Xiaogenban
    {
        get
        {
            return _xiaogenban;
        }

        set
        {
            _xiaogenban = value;
        }
    }

    #endregion

    // get set

    public int Idx
	{
		get { return _idx; }
		set { _idx = value; }
	}
	
	public int Gold
	{
		get { return _gold; }
		set { _gold = value; }
	}
	public int Diamond
	{
		get { return _diamond; }
		set { _diamond = value; }
	}
	
	public string Name
	{
		get { return _name; }
		set 
		{ 
			_name = value; 
		}
	}
	
	public int HP_Max
	{
		get { return _hp_Max; }
		set { _hp_Max = value; }
	}
	public int HP_Cur
	{
		get { return _hp_Cur; }
		// Clamps against the max stored at the time of the set, so set HP_Max first; with max 100,
		// 150 stores 100 and -5 stores 0. Lowering HP_Max later does not re-clamp the current
		// value.
		set { _hp_Cur = Mathf.Clamp(value, 0, _hp_Max); }
	}
	
	public int Score
	{
		get { return _score; }
		set { _score = value; }
	}
	
	public int BulletNum_Max
	{
		get { return _bulletNum_Max; }
		set { _bulletNum_Max = value; }
	}
	public int BulletNum_Cur
	{
		get { return _bulletNum_Cur; }
		set { _bulletNum_Cur = value; }
	}
	
	/// <summary>
	/// Index 0 holds the threshold for level 1; the twenty entries match the cap of 20 used by LV
	/// and GetExpMaxByLV.
	/// </summary>
	private int[] expMax = new int[20]{50, 100, 200, 300, 450, 650, 750, 850, 950, 1050, 1200, 1300, 1400, 1500, 1600, 1750, 1850, 1950, 2050, 2150};
	public int LV
	{
		get {
			// The cap is applied on read and written back into _lv; values below 1 are left as
			// they are.
			if(_lv >= 20){
				_lv = 20;
			}
			return _lv; }
		set {
			// This check looks at the old value before assigning, so a new value above 20 is
			// stored as given and only capped by the next get: set 25, _lv holds 25, LV returns
			// 20.
			if(_lv >= 20){
				_lv = 20;
			}
			_lv = value; }
	}
	public int GetExpMaxByLV(int lv)
	{
		// Out-of-range levels use the nearest end of the table: 0 gives 50, 25 gives 2150, 3 gives
		// 200.
		lv = Mathf.Clamp(lv, 1, 20);
		return expMax[lv - 1];
	}
	public int GetExpMaxByLV()
	{
		// Reads through LV, so an over-cap _lv is also written back as 20 here.
		int lv = Mathf.Clamp(LV,1,20);
		return expMax[lv - 1];
	}
	public float Speed
	{
		get { return _speed; }
		set { _speed = value; }
	}
	
	public float AccelNum_Max
	{
		get { return _accelNum_Max; }
		set { _accelNum_Max = value; }
	}
	public float AccelNum_Cur
	{
		get { return _accelNum_Cur; }
		set { _accelNum_Cur = value; }
	}
	
	public int Damage
	{
		get { return _damage; }
		set { _damage = value; }
	}
	
	public float Defense
	{
		// Defense above 80 is read back as 80, and negative values read as 0.
		get { if(_defense > 80){
				return 80;
			}
			// A negative value is written back as 0, while a value above 80 stays stored and is
			// only capped in the returned result.
			if(_defense <= 0){
				_defense = 0;
			}
			return _defense; }
		set { _defense = value; }
	}
	public bool IsShield
	{
		get { return _isShield; }
		set { _isShield = value; }
	}
	public float ShieldTime
	{
		get { return _shieldTime; }
		set { _shieldTime = value; }
	}
	
	public int ShootDis{
		get{return _shootDis;}
		set{_shootDis = value;}
	}
	
	public int ShootRange{
		get{return _shootRange;}
		set{_shootRange = value;}
	}
	
	public bool Crit{
		get{return _crit;}
		set{_crit = value;}
	}
	
	public bool IsThroughWall{
		get{return _isThroughWall;}
		set{_isThroughWall = value;}
	}
	
	public int ShootSpeed{
		get{return _shootSpeed;}
		set{_shootSpeed = value;}
	}
	
	public int DecelerateEff{
		get{return _decelerateEff;}
		set{_decelerateEff = value;}
	}
	
	public int Delay{
		get{return _delay;}
		set{_delay = value;}
	}


	//接口
	public virtual void OnDecelerate() { }
	
	/// <summary>
	/// Like the hook above, these are empty here; a call through a PlayerInfo reference has effect
	/// only if the object's actual type overrides it.
	/// </summary>
	public virtual void OnRecover() { }
	
	public virtual void TakeDamage(int damage) { }
	
	public virtual void AddHp(int value) { }
	
	public virtual void BombAttackColling(int damage){}
	
	public virtual void AddGold(int value){}
	public virtual void AddDiamond(int value){}
	public virtual void AddExp(float value){}
}
