/*
 * Builds and toggles the role store's two grids, roles not yet owned and roles owned, from the
 * configured role list and UserInfo.HasBuyDict. Both Init methods destroy the existing cards and
 * recreate one UIStoreItem per matching role in a grid five cards wide. The static refresh flag,
 * set by UIStoreItem after a purchase, and IsSkinClick, set by UIStoreTagWindow, are polled in
 * Update. selectCount's parity decides which grid OnSelectBtnClick shows.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIStoreWindow : MonoBehaviour
{
    public UIScrollView scrollViewNotHave;
    public UIScrollView scrollViewHave;

    public UIStoreItem prefab;

    [SerializeField]
    private GameObject NotHaveBtn;
    [SerializeField]
    private GameObject HaveBtn;
    [SerializeField]
    private GameObject UnlockTip;
    [SerializeField]
    private UISprite unlocktipIcon;
    [SerializeField]
    private UILabel unlocktipDesc;
    [SerializeField]
    private GameObject SetSkinTip;
    [SerializeField]
    private UILabel HaveSkinLabel;

    /// <summary>
    /// Set from outside; on the next Update it forces the owned view.
    /// </summary>
    public bool IsSkinClick = false;

    /// <summary>
    /// Even values show the not-owned view and odd values show the owned view; OnSelectBtnClick
    /// increments this after each use, so each click toggles the view.
    /// </summary>
    public  int selectCount = 1; 
    void Start()
    {
        InitStoreNotHave();
        InitStoreHave();
        
        scrollViewNotHave.gameObject.SetActive(true);
        scrollViewHave.gameObject.SetActive(false);
        NotHaveBtn.gameObject.SetActive(true);
        HaveBtn.gameObject.SetActive(false);
        UnlockTip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Static, so a card can request a rebuild without a reference to this window; Update clears it
    /// after rebuilding.
    /// </summary>
    public static bool refresh = false;
    void Update()
    {
        if (refresh)
        {
            InitStoreNotHave();
            InitStoreHave();
            refresh = false;
        }

        if (IsSkinClick)
        {
            // Setting 1 before the call makes the odd branch show the owned view.
            selectCount = 1;
            OnSelectBtnClick();
            IsSkinClick = false;
        }
    }

    void InitStoreNotHave()
    {
        // Passing true also finds inactive cards; Destroy takes effect at the end of the frame.
        UIStoreItem[] existitems = scrollViewNotHave.gameObject.GetComponentsInChildren<UIStoreItem>(true);
        if (existitems.Length>0)
        {
            for (int i=0;i<existitems.Length;i++)
            {
                GameObject.Destroy(existitems[i].gameObject);
            }
        }

        // The prefab stays hidden, and each clone is activated only after it is placed.
        prefab.gameObject.SetActive(false);
        List<UserInfoItem> list = UIManager.Instance.confList.roledata.list;
        if (list == null)
        {
            return;
        }
        int row = 1;
        int index = 0;

        for (int i = 0; i < list.Count; i++)
        {
            // Owned roles are skipped without advancing index, so the grid has no gaps.
            if (UserInfo.HasBuyDict.ContainsKey(list[i].id))
            {
                continue;
            }
           

            GameObject go = GameObject.Instantiate(prefab.gameObject);
            go.transform.parent = scrollViewNotHave.transform;
            go.GetComponent<UIDragScrollView>().scrollView = scrollViewNotHave;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            go.GetComponent<UIStoreItem>().SetParam(list[i].id,list[i].name, list[i].icon, list[i].cost.ToString());
            // Five cards per row, 187 apart from x -374, with rows 245 apart from y 65: index 6
            // moves row to 2, giving column 1, x -187 and y -180.
            if (index > row * 5 - 1)
            {
                row++;
            }
            go.transform.localPosition = new Vector3(-374 + 187 * (index - 5 * (row - 1)), 65 - 245 * (row - 1), 0);
            go.gameObject.SetActive(true);
            index++;
        }
    }

    void InitStoreHave()
    {
        UIStoreItem[] existitems = scrollViewHave.gameObject.GetComponentsInChildren<UIStoreItem>(true);
        if (existitems.Length > 0)
        {
            for (int i = 0; i < existitems.Length; i++)
            {
                GameObject.Destroy(existitems[i].gameObject);
            }
        }

        prefab.gameObject.SetActive(false);
        List<UserInfoItem> list = UIManager.Instance.confList.roledata.list;
        if (list == null)
        {
            return;
        }
        int row = 1;
        int index = 0;

        for (int i = 0; i < list.Count; i++)
        {
            // Same grid as InitStoreNotHave, but only for owned roles.
            if (UserInfo.HasBuyDict.ContainsKey(list[i].id))
            {
               
                GameObject go = GameObject.Instantiate(prefab.gameObject);
                go.transform.parent = scrollViewHave.transform;
                go.GetComponent<UIDragScrollView>().scrollView = scrollViewHave;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.transform.localEulerAngles = Vector3.zero;
                go.GetComponent<UIStoreItem>().SetHaveParam(list[i].id, list[i].name, list[i].icon);
                if (index > row * 5 - 1)
                {
                    row++;
                }
                go.transform.localPosition = new Vector3(-374 + 187 * (index - 5 * (row - 1)), 65 - 245 * (row - 1), 0);
                go.gameObject.SetActive(true);
                index++;
            }
            
        }
    }

    void OnEnable()
    {
       

        // Each activation opens on the not-owned view and leaves selectCount at 1.
        selectCount = 0;
        OnSelectBtnClick();
      
    }

    public void OnSelectBtnClick()
    {
        bool isnothave = false;         
        if (selectCount % 2 == 0)
        {
            isnothave = true;
        }
        else
        {
            isnothave = false;
        }

        scrollViewNotHave.gameObject.SetActive(isnothave);
        NotHaveBtn.gameObject.SetActive(isnothave);
        scrollViewHave.gameObject.SetActive(!isnothave);
        HaveBtn.gameObject.SetActive(!isnothave);

        // The second number is 11 minus the owned count.
        HaveSkinLabel.text = "已拥有" + UserInfo.HasBuyList.Count + "   收集中" + (11 - UserInfo.HasBuyList.Count);
        // The counter's parent is only visible with the owned view.
        HaveSkinLabel.transform.parent.gameObject.SetActive(!isnothave);
        selectCount++;         
    }

    /// <summary>
    /// Only id 2 sets the icon and text; other ids show the tip with whatever it last held.
    /// </summary>
    public void OnShowUnlocktip(int id)
    {
        UnlockTip.gameObject.SetActive(true);
        switch (id)
        {
           
            case 2:
                unlocktipIcon.spriteName = "juese_xiaohuangtu";
                unlocktipDesc.text = "登录7天后领取";
                break;
            default:
                break;
        }
    }

    public void OnHideUnlocktip()
    {
        UnlockTip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Restarts the scale tween from its beginning each time, so repeated equips replay the
    /// animation.
    /// </summary>
    public void OnShowSetSkinTip()
    {
        SetSkinTip.gameObject.SetActive(true);
        TweenScale ts = SetSkinTip.GetComponent<TweenScale>();
        ts.enabled = true;
        ts.ResetToBeginning();
        ts.PlayForward();
    }


}
