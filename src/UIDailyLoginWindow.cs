/*
 * Draws the seven-style daily login calendar: on each showing it reads from UIWindowNew's
 * parameter whether signing in is allowed. Each cell then gets its award and a state from
 * DailySignInSystem's continuous-day count. handleOnGet, called by a cell after a claim, redraws
 * with signing turned off.
 */
using UnityEngine;

public class UIDailyLoginWindow : MonoBehaviour
{

    /// <summary>
    /// OnEnable also runs before Start on the first activation. This flag lets only Start do that
    /// first showing, and lets OnEnable redraw on every later activation.
    /// </summary>
    protected bool started;

    public UIDailyLoginItem[] __awards;

    [SerializeField]
    private GameObject Exitbtn;

    #region 属性面板
    [SerializeField]
    private GameObject btn;
    [SerializeField]
    private GameObject netError;
    #endregion

    [SerializeField]
    private UILabel day;

    private bool canSign;

    void Start()
    {
        started = true;
        OnShow();
    }

    void OnEnable()
    {
        if (started)
        {
            OnShow();
        }
      
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
    }

    
    #region 游戏逻辑

    protected void OnShow()
    {
        // Reads the sign-in permission again on every showing, so a stale value from an earlier
        // opening is never used.
        canSign = GetComponent<UIWindowNew>().mParam.GetBool();
        Refresh();
    }

    /// <summary>
    /// 退出
    /// </summary>
    public void handleOnExit()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 获取
    /// </summary>
  public void handleOnGet()
  {
        // Redraws with canSign false, regardless of the stored canSign field.
        refreshContent(false);
  }


    private void Refresh()
    {
        refreshContent(canSign);
    }

    private void refreshContent(bool canSign)
    {
        var param = DailySignInSystem.Instance.GetParams();
        int continueDay = param.continueDay; //登录天数
        // Example with 7 cells, continueDay 3 and canSign true: cells 0 to 2 get state 0, cell 3
        // gets state 1 and cells 4 to 6 get state 2. With canSign false, cell 3 gets 2 as well.
        if (continueDay <= __awards.Length-1)
        {
            for (int i=0;i<__awards.Length;i++)
            {
                int state = 0;
                
                if (i==continueDay)
                {
                    state = canSign?1:2;
                }
                else if (i>continueDay)
                {
                    state = 2;
                }
                // awardList must have a key for every index up to __awards.Length-1, or the lookup
                // throws.
                __awards[i].Reset(param.awardList[i], state);
            }
        }
        else
        {
            // Once continueDay reaches the cell count (for example 7 with 7 cells), all cells but
            // the last are drawn as past. The last cell is claimable when canSign is true and past
            // otherwise.
            int i = 0;
            for (; i < __awards.Length - 1; i++)
            {
                __awards[i].Reset(param.awardList[i], 0);
            }
            __awards[i].Reset(param.awardList[i], canSign?1:0);
        }
    }

    #endregion
}
