/*
 * Drives a gift dialog. Each time it is enabled it shows exactly one of three pay buttons, chosen
 * by giftControl. Its close handlers hide the dialog and reset time scale to 1; the pay path also
 * starts the purchase for this dialog's id.
 */
using UnityEngine;

public class giftBagDlg : MonoBehaviour
{
    GameObject hpBarParent;
    UINewDlg newDlg;
    public GameObject[] giftPayButton;
    void OnEnable()
    {
        if (giftPayButton != null)
        {
            // A reply of 1 shows only giftPayButton[1], and a value outside 0 to 2 hides all
            // three; the array needs at least three entries.
            int num = giftControl.Instance.GiftButtonControl();
            for (int i = 0; i < 3; i++)
            {
                if (i == num)
                {
                    giftPayButton[i].SetActive(true);

                }
                else
                {
                    giftPayButton[i].SetActive(false);
                }
            }
        }
    }
    void Start()
    {
        // handleOnClose needs newDlg, and on first activation OnEnable runs before this.
        newDlg = this.gameObject.GetComponent<UINewDlg>();
    }

    void Update()
    {

    }
    /// <summary>
    /// 礼包点击关闭
    /// </summary>
    public void FreeGiftGuide()
    {
        if (UITrainTypeID.isFinishGuide)
        {
            UITrainTypeID.isShowGiftPage = true;
        }
        this.gameObject.SetActive(false);
    }
    public void OnExitButton()
    {
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
    }
    public void handleOnClose()
    {
        giftControl.Instance.GiftPropGiveOut(newDlg.dlg);
        Time.timeScale = 1;
        if (UIInGamePage.isShowGiftWindow)
        {
            // Re-shows the in-game HP bar only if the game page marked the gift window as open,
            // then clears that mark.
            hpBarParent = GameObject.Find("EasyTouchControlsCanvas").transform.FindChild("HpBarParent").gameObject;
            hpBarParent.SetActive(true);
            UIInGamePage.isShowGiftWindow = false;
        }
        this.gameObject.SetActive(false);
    }
}
