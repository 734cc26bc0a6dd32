/*
 * Shows and hides the tutorial's guide overlays and briefly pauses the game at some steps. Stop
 * sets Time.timeScale to 0 and raises UIManager.Instance.IsTrainStop; Update counts unscaled time
 * and restores the time scale after stopTime seconds. OnShowGuide advances through the later steps
 * by hiding the previous overlay and showing the next, and OnHideGuide closes a step, boosting the
 * player on Accelerate and returning to the start scene on Finish.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UITrainWindow : MonoBehaviour
{
    [SerializeField]
    GameObject HandGuide;
    [SerializeField]
    GameObject MoveGuide;
    [SerializeField]
    GameObject ShootGuide;
    [SerializeField]
    public GameObject BulletUIGuide;

    [SerializeField]
    GameObject bloodGuide;
    [SerializeField]
    GameObject acceleGuide;
    [SerializeField]
    GameObject leaveAwayGuide;
    [SerializeField]
    GameObject energyGuide;
    [SerializeField]
    GameObject LvUpGuide;
    [SerializeField]
    GameObject awardGuide;
    [SerializeField]
    GameObject finishGuide;

    /// <summary>
    /// Unscaled seconds paused so far, compared with stopTime; both are reset or set by the pause
    /// logic below.
    /// </summary>
    float stopTimer;
    float stopTime = 0.5f;
    void Start()
    {
        
       
        // The window starts hidden and is shown elsewhere when the tutorial needs it.
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        // RealTime.deltaTime is used because Time.deltaTime is 0 while paused; with stopTime 0.5,
        // the game resumes once the unscaled frame times add up to at least 0.5 seconds. The timer
        // only advances while this object is active.
        if (UIManager.Instance.IsTrainStop)
        {
            stopTimer += RealTime.deltaTime;
            if (stopTimer>=stopTime)
            {
                Time.timeScale = 1;
                stopTimer = 0;
                UIManager.Instance.IsTrainStop = false;
            }
        }
    }

    /// <summary>
    /// The pause lasts until Update lifts it.
    /// </summary>
    void Stop()
    {
        Time.timeScale = 0;
        UIManager.Instance.IsTrainStop = true;
    }

    public void OnShowHandGuide()
    {
        HandGuide.gameObject.SetActive(true);
        Debug.LogError("插屏广告.........1"); PayControl.Instance.ShowAD(1);
    }

    /// <summary>
    /// Hiding the hand guide chains directly into the move guide, which pauses the game.
    /// </summary>
    public void OnHideHandGuide()
    {
        HandGuide.gameObject.SetActive(false);

        OnShowMoveGuide();
    }

    public void OnShowMoveGuide()
    {
        MoveGuide.gameObject.SetActive(true);
        Stop();
    }

    public void OnHideMoveGuide()
    {
        MoveGuide.gameObject.SetActive(false);
       
    }

    public void OnShowShootGuide()
    {
        stopTime = 0.5f;
        ShootGuide.gameObject.SetActive(true);
        Stop();
    }

    public void OnHideShootGuide()
    {
        ShootGuide.gameObject.SetActive(false);
       
    }

    public void  OnShowBulletGuide()
    {
        BulletUIGuide.gameObject.SetActive(true);
       
    }

    public void OnHideBulletGuide()
    {
        BulletUIGuide.gameObject.SetActive(false);
        
    }

    /// <summary>
    /// From Blood onward, each step hides the previous step's overlay and shows its own; steps up
    /// to AI change nothing.
    /// </summary>
    public void OnShowGuide(TrainType type )
    {
        switch (type)
        {
             case TrainType.None:
                break;
            case TrainType.Move1:
                break;
            case TrainType.Move2:
                break;
            case TrainType.Move3:
                break;
            case TrainType.Shoot1:
                break;
            case TrainType.Shoot2:
                break;
            case TrainType.BulletUI:
                break;
            case TrainType.EatBullet:
                break;
            case TrainType.AI:
                break; 
            case TrainType.Blood:
                bloodGuide.gameObject.SetActive(true);
                break;

            case TrainType.AI3:
                bloodGuide.gameObject.SetActive(false);

                break;
            case TrainType.Accelerate:
                acceleGuide.gameObject.SetActive(true);
                break;
            case TrainType.LeaveAway:
                acceleGuide.gameObject.SetActive(false);
                leaveAwayGuide.gameObject.SetActive(true);
                break;
            case TrainType.Energy:
                leaveAwayGuide.gameObject.SetActive(false);
                energyGuide.gameObject.SetActive(true);
                break;
            case TrainType.Lvup:
                energyGuide.gameObject.SetActive(false);
                LvUpGuide.gameObject.SetActive(true); 
                break;
            case TrainType.Award:
                LvUpGuide.gameObject.SetActive(false);
                awardGuide.gameObject.SetActive(true);
                break;
            case TrainType.Finish:
                awardGuide.gameObject.SetActive(false);
                finishGuide.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    //隐藏指致
    public void OnHideGuide(TrainType type)
    {
        switch (type)
        {
            case TrainType.None:
                break;
            case TrainType.Move1:
                break;
            case TrainType.Move2:
                break;
            case TrainType.Move3:
                break;
            case TrainType.Shoot1:
                break;
            case TrainType.Shoot2:
                break;
            case TrainType.BulletUI:
                break;
            case TrainType.EatBullet:
                break;
            case TrainType.AI:
                break;
            case TrainType.Blood:
                bloodGuide.gameObject.SetActive(false);
                break;
            case TrainType.AI3:
                bloodGuide.gameObject.SetActive(false);
                break;
            // Closing the acceleration step sets the player's current acceleration value to 5 and
            // starts acceleration at once.
            case TrainType.Accelerate:
                acceleGuide.gameObject.SetActive(false);



                Player.Instance.AccelNum_Cur = 5f;
                Player.Instance.playermove.GetComponent<PlayerMove>().OnAccelerate();
                break;
            case TrainType.LeaveAway:
                leaveAwayGuide.gameObject.SetActive(false);
                break;
            case TrainType.Energy:
                energyGuide.gameObject.SetActive(false);
                break;
            case TrainType.Lvup:
                LvUpGuide.gameObject.SetActive(false);
                break;
            case TrainType.Award:
                awardGuide.gameObject.SetActive(false);
                break;
            // Closing the final step does the same as the exit button: the static BulletPool.dict
            // is emptied before startScene loads.
            case TrainType.Finish:
                BulletPool.dict.Clear();
                SceneManager.LoadScene("startScene");
                break;
            default:
                break;
        }
    }

   

    public void OnExitBtnClick()
    {
        BulletPool.dict.Clear();
        SceneManager.LoadScene("startScene");
    }
}
