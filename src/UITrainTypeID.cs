/*
 * Tracks a tutorial step and, for the Finish step, pays out a free gift when activated. While
 * saved free gifts remain, enabling a Finish instance shows an ad, decrements the count, adds 20
 * coins, then opens the guide-end gift dialog after a short delay. Update polls the static
 * isShowGiftPage flag to open the paid-gift dialog.
 */
using UnityEngine;
using System.Collections;

public class UITrainTypeID : MonoBehaviour
{
    public TrainType type;
    public static bool isShowGiftPage = false; 
    public static bool isFinishGuide = false;//新手引导是否走完
    void OnEnable()
    {
        // The count is read from PlayerPrefs and written back after one gift is used, so each
        // activation consumes at most one.
        int freegiftNum = PlayerPrefs.GetInt(UIDailyMissionMgr.Key_FreeGiftNum);
        if (type == TrainType.Finish && freegiftNum > 0)
        {
            Debug.LogError("免费礼包............number="+freegiftNum);
            Debug.LogError("插屏广告.........2");
            PayControl.Instance.ShowAD(2);
            freegiftNum--;
            GoldMgr.Instance.AddCoins(20);
            PlayerPrefs.SetInt(UIDailyMissionMgr.Key_FreeGiftNum, freegiftNum);
            StartCoroutine(waitSeconds());
        }
    }

    IEnumerator waitSeconds()
    {
        Debug.LogError("ShowGiftDlg........");
        // WaitForSeconds counts scaled time, so this delay pauses while Time.timeScale is 0.
        yield return new WaitForSeconds(0.2f);
        isFinishGuide = true;
        giftControl.Instance.ShowGiftDlg(new GiftInfo(GiftLocation.Location_GuideEnd, UIDlagId.GiftGuideFree1));
    }

    void Start()
    {
        
    }

    void Update()
    {
        ShowPayGift();
    }

    /// <summary>
    /// 显示花钱礼包
    /// </summary>
    void ShowPayGift()
    {
        // Both flags are cleared before the dialog opens, so one request opens it once even if
        // several instances are polling.
        if (isShowGiftPage)
        {
            isFinishGuide = false;
            isShowGiftPage = false;
            giftControl.Instance.ShowGiftDlgControl(GiftLocation.Location_GuideEnd);
        }
    }
}
