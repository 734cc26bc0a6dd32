/*
 * Holds the weapon stats, owner object and side that projectiles and blasts read when they move or
 * deal damage. SetGunInfo copies the stats from another InfoType. Bomb passes its side and owner
 * on to every explosion it spawns, so damage scripts can skip the owner and credit kills to it.
 */
using UnityEngine;

public class InfoType : MonoBehaviour {

    private int _ShootDistance;
    private int _ShootRange;
    private bool _Crit;
    private bool _IsThroughWall;
    private int _ShootSpeed;
    private int _DecelerateEff;
    private int _Delay;

    private GameObject _ParentGo=null;

    public int ShootDistance
    {
        get
        {
            return _ShootDistance;
        }
        set
        {
            _ShootDistance = value;
        }
    }
    public int ShootRange
    {
        get
        {
            return _ShootRange;
        }
        set
        {
            _ShootRange =value;
        }
    }
    public bool Crit
    {
        get
        {
            return _Crit;
        }
        set
        {
            _Crit =value;
        }
    }
    public bool IsThroughWall
    {
        get
        {
            return _IsThroughWall;
        }
        set
        {
            _IsThroughWall =value;
        }
    }
    public int ShootSpeed
    {
        get
        {
            return _ShootSpeed;
        }
        set
        {
            _ShootSpeed = value;
        }
    }
    public int DecelerateEff
    {
        get
        {
            return _DecelerateEff;
        }
        set
        {
            _DecelerateEff = value;
        }
    }

    public int Delay
    {
        get
        {
            return _Delay;
        }
        set
        {
            _Delay =value;
        }
    }

    /// <summary>
    /// Copies every stat field but not ParentGo or the side, which callers set separately.
    /// </summary>
    public void SetGunInfo(InfoType gunInfo)
    {
        this.ShootDistance = gunInfo.ShootDistance;
        this.ShootRange = gunInfo.ShootRange;
        this.Crit = gunInfo.Crit;
        this.IsThroughWall = gunInfo.IsThroughWall;
        this.ShootSpeed = gunInfo.ShootSpeed;
        this.DecelerateEff = gunInfo.DecelerateEff;
        this.Delay= gunInfo.Delay;
    }

    /// <summary>
    /// Null until set. Damage code compares its PlayerInfo Idx with the target's and gives it
    /// experience on kills.
    /// </summary>
    public GameObject ParentGo
    {
        get
        {
            return _ParentGo;
        }
        set
        {
            _ParentGo =value;
        }
    }

    /// <summary>
    /// Defaults to AI, and only Player-side hits update the daily mission counters.
    /// </summary>
    private KPIFType infoType = KPIFType.AI;
    public void SetInfoType(KPIFType type)
    {
        this.infoType = type;
    }
    public KPIFType GetInfoType(){
        return this.infoType;
    }
}
