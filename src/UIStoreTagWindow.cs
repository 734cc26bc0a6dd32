/*
 * Switches the store between its tabs, each a content object paired with a tab button. The opening
 * tab comes from the integer parameter of the sibling UIWindowNew, with values 1 to 3 taken as
 * StoreTag values and anything else falling back to pifu. ChangeOnTag shows the chosen tab's
 * content and shows the others' content as deselected, and handleOnBtn maps a clicked button back
 * to its tab.
 */
using UnityEngine;

public class UIStoreTagWindow : MonoBehaviour
{

    [System.Serializable]
    public class TagStore
    {
        public StoreTag storetag;
        public GameObject go;
        public UIButton btn;  
    }

    [SerializeField]
    private TagStore[] tags;

    private bool isStart;
    /// <summary>
    /// Hides all tabs before the first OnShow picks one.
    /// </summary>
    void Awake()
    {
        DeactivateAllTags();
    }

    void Start()
    {
        isStart = true;
        OnShow();
    }

    /// <summary>
    /// On first activation Unity runs OnEnable before Start, so isStart stops OnShow running before
    /// Start does; later re-enables apply the current parameter again.
    /// </summary>
    void OnEnable()
    {
        if (isStart)
        {
            OnShow();
        }
    }

    void DeactivateAllTags()
    {
        foreach (TagStore t in tags)
        {
            t.go.SetActive(false);
            t.btn.isEnabled = false;
        }
    }

    public void OnShow()
    {
        int storetag = base.GetComponent<UIWindowNew>().mParam.GetInt();
        if (storetag == 1 || storetag==2 || storetag==3)
        {
            ChangeOnTag((StoreTag)storetag);
        }
        else
        {
            ChangeOnTag(StoreTag.pifu);
            // The default path assumes tags[0] holds the UIStoreWindow, whose flag makes it open
            // on its owned view on its next Update.
            tags[0].go.GetComponent<UIStoreWindow>().IsSkinClick = true;
        }

    }

    /// <summary>
    /// The selected tab's button is disabled, uses the sprite suffix "2" and is scaled to 1.1;
    /// every other tab is enabled, uses "1" and has unit scale.
    /// </summary>
    public void ChangeOnTag(StoreTag tag)
    {
        if (tag == StoreTag.None)
        {
            tag = StoreTag.pifu;
        }
        
        for (int i = 0; i < tags.Length; i++)
        {
            if (tag == tags[i].storetag)
            {
                tags[i].go.SetActive(true);
                tags[i].btn.isEnabled = false;
                tags[i].btn.normalSprite = "anniu_" + tags[i].storetag.ToString() + "2";
                tags[i].btn.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                
            }
            else
            {
                tags[i].go.SetActive(false);
                tags[i].btn.isEnabled = true;
                tags[i].btn.normalSprite = "anniu_" + tags[i].storetag.ToString() + "1";
                tags[i].btn.gameObject.transform.localScale = Vector3.one;
                
            }
        }
    }

    /// <summary>
    /// Matches by button reference; a button not in tags is ignored.
    /// </summary>
    public void handleOnBtn(UIButton btn)
    {
        TagStore curT=null;
        foreach (TagStore t in tags)
        {
            if (btn==t.btn)
            {
                curT = t;
                break;
            }
        }

        if (curT!=null)
        {
            ChangeOnTag(curT.storetag);
        }
        
    }

    /// <summary>
    /// Closing has no effect until Start has run.
    /// </summary>
    public void OnCloseBtnClick()
    {
        if (isStart)
        {
            this.gameObject.SetActive(false);
        }
    }
}
