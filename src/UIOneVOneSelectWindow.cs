/*
 * Shows the player's name, head, level icon, gold and jewels each time it is enabled, and changes
 * to the match window on confirm. Start sets the 1v1 unlock flag in PlayerData, writing only while
 * it is still false.
 */
using UnityEngine;

public class UIOneVOneSelectWindow : MonoBehaviour
{

    [SerializeField]
    private UIButton Exit;
    [SerializeField]
    private UIButton Sure;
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

    void Start()
    {
        if (!PlayerData.GetBool(MapMgr.Key_UnlockOnevone, false))
        {
            PlayerData.SetBool(MapMgr.Key_UnlockOnevone, true);
        }
    }

    void OnEnable()
    {
        playername.text = UserInfo.AvatarName;
        gold.text = GoldMgr.Instance.coin.ToString();
        jewel.text = JewelMgr.Instance.jewel.ToString();
        head.spriteName = UserInfo.AvatarHead;
        lvIcon.spriteName = UserInfo.iconString();
    }

    public void OnExitBtnClick()
    {

        this.gameObject.SetActive(false);
    }

    public void OnSureBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.OneVOneMatchWindow, null);
    }
}
