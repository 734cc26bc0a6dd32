/*
 * Lets the player pick a 1v1 match type. Update refreshes name, gold and jewels every frame, while
 * OnEnable fills the win and lose counts, head and level icon once per opening. OnTypeBtnClick
 * stores the type on MapMgr and checks the balance that type needs. It then either shows the start
 * page's tip or changes to the weapon select window.
 */
using UnityEngine;

public class UIOneVOneTypeWindow : MonoBehaviour
{

    [SerializeField]
    private UILabel playername;
    [SerializeField]
    private UISprite head;
    [SerializeField]
    private UISprite lvIcon;
    [SerializeField]
    private UILabel gold;
    [SerializeField]
    private UILabel jewel;
    [SerializeField]
    private UILabel goldWinNum;
    [SerializeField]
    private UILabel goldLoseNum;
    [SerializeField]
    private UILabel jewelWinNum;
    [SerializeField]
    private UILabel jewelLoseNum;
    void Update()
    {

        playername.text = UserInfo.AvatarName;
        gold.text = GoldMgr.Instance.coin.ToString();
        jewel.text = JewelMgr.Instance.jewel.ToString();
    }

    public void OnExitBtnClick()
    {
        this.gameObject.SetActive(false);
    }

    public void OnTypeBtnClick(OneVOneType onevoneType)
    {
        // The type is stored before the balance check, so a refused choice still stays in
        // MapMgr.onevonetype, which the match window reads for its reward label.
        MapMgr.Instance.onevonetype = onevoneType;
        switch (onevoneType)
        {
            case OneVOneType.None:
                break;
            case OneVOneType.PrimaryGold:
                // Thresholds: PrimaryGold needs 50 coins, AdvanceGold 200, PrimaryJewel 10 jewels
                // and AdvanceJewel 50. Only a balance below the threshold is refused, so 120 coins
                // passes PrimaryGold but not AdvanceGold.
                if (GoldMgr.Instance.coin < 50)
                {
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().UnlockTip.gameObject.SetActive(true);
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().unlockTipLabel.text = "金币不足！";
                    // Stopped and started by name, so an earlier hide timer is cancelled and
                    // cannot hide the new tip early.
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StopCoroutine("unlocktipSetfalse");
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StartCoroutine("unlocktipSetfalse");
                    // Returning keeps the player on this window without opening weapon select.
                    return;
                }
                break;
            case OneVOneType.AdvanceGold:
                if (GoldMgr.Instance.coin < 200)
                {
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().UnlockTip.gameObject.SetActive(true);
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().unlockTipLabel.text = "金币不足！";
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StopCoroutine("unlocktipSetfalse");
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StartCoroutine("unlocktipSetfalse");
                    return;
                }
                break;
            case OneVOneType.PrimaryJewel:
                if (JewelMgr.Instance.jewel < 10)
                {
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().UnlockTip.gameObject.SetActive(true);
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().unlockTipLabel.text = "钻石不足！";
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StopCoroutine("unlocktipSetfalse");
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StartCoroutine("unlocktipSetfalse");
                    return;
                }
                break;
            case OneVOneType.AdvanceJewel:
                if (JewelMgr.Instance.jewel < 50)
                {
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().UnlockTip.gameObject.SetActive(true);
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().unlockTipLabel.text = "钻石不足！";
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StopCoroutine("unlocktipSetfalse");
                    UIManager.Instance.startPage.GetComponent<UIStartPage>().StartCoroutine("unlocktipSetfalse");
                    return;
                }
                break;
            default:
                break;
        }
        // None and unlisted types reach here without any balance check.
        UIWindowMount.ChangeWindow(WindowID.OneVOneSelectWeapon, null);
    }
    void OnEnable()
    {
         goldWinNum .text = UserInfo .GoldWinNum .ToString ();
        goldLoseNum .text = UserInfo .GoldLoseNum .ToString ();
        jewelWinNum .text = UserInfo .JewelWinNum .ToString ();
        jewelLoseNum .text =UserInfo .JewelLoseNum .ToString ();
        head.spriteName = UserInfo.AvatarHead;
        lvIcon.spriteName = UserInfo.iconString();
    }

}
