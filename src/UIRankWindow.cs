/*
 * Drives a leaderboard panel that waits for rank data, then fills up to four top-rank rows and the
 * local player's row from a JSON string. OnEnable resets the panel to its waiting state and
 * subscribes InitRank to LoginGlobe.OnGetRankEvent, and OnDisable unsubscribes it, so data is only
 * applied while the panel is active. InitRank switches the panel to its timeout view for an empty
 * string, or to its page view otherwise. SetLvIcon and SetLvIconDesc turn each entry's score code
 * into a sprite name and a label text, and the top rows' head sprites are mirrored onto the start
 * page.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class UIRankWindow : MonoBehaviour
{
    public UILabel name;
    public UISprite playerHead;
    public UISprite playerLVIcon;
    public UILabel playerLVDesc;
    public UILabel playerRankIndex;
    public GameObject waitGO;
    public GameObject pageGo;
    public GameObject timeoutGo;


    /// <summary>
    /// Slots for the top rows, filled by index; InitRank writes slots 0 to 3 for as many ranks as
    /// arrive, so this list needs at least that many entries.
    /// </summary>
    public List<rankItem> rankList; 



    /// <summary>
    /// Every activation starts from the waiting view, and the page stays hidden until InitRank
    /// receives data.
    /// </summary>
    void OnEnable()
    {
        if (name)
        {
            name.text = UserInfo.AvatarName;
        }
        LoginGlobe.OnGetRankEvent += InitRank; 
        if (waitGO)
        {
            waitGO.gameObject.SetActive(true);
        }
        if (pageGo)
        {
            pageGo.gameObject.SetActive(false);
        }
        if (timeoutGo)
        {
            timeoutGo.gameObject.SetActive(false);
        }
       
    }

    /// <summary>
    /// Paired with the subscription in OnEnable, so a hidden panel does not receive rank data and a
    /// later enable does not add a second handler.
    /// </summary>
    void OnDisable()
    {
        LoginGlobe.OnGetRankEvent -= InitRank;
    }

    void Update()
    {
         
    }

    public void OnExitBtnClick()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Receives the raw rank payload; an empty string is treated as a timeout, and anything else is
    /// parsed and shown.
    /// </summary>
    void InitRank(string data)
    {
        // The timeout view replaces both the waiting view and the page, and nothing is parsed.
        if (data==string.Empty)
        {
            waitGO.gameObject.SetActive(false);
            timeoutGo.gameObject.SetActive(true);
            pageGo.gameObject.SetActive(false);
            return;
        }
        pageGo.gameObject.SetActive(true);
        timeoutGo.gameObject.SetActive(false);
        waitGO.gameObject.SetActive(false);
       

        // The first character of the payload is dropped before the rest is mapped to rankRecevive
        // by LitJson.
        rankRecevive recevive = JsonMapper.ToObject<rankRecevive>(data.Substring(1, data.Length-1));
        
        for (int i = 0; i < recevive.Ranks.Length;i++ )
        {
            // Entries from index 4 on are skipped here, so only four rows are filled, but they are
            // still checked below for the player's own rank.
            if (i>3)
            {
                continue;
            }
           
            // An icon containing "avatar" is replaced by a head from UserInfo.RandomAvatarHead, so
            // that row can differ each time the data is applied; other icons are used as sprite
            // names directly.
            if (recevive.Ranks[i].icon.Contains("avatar"))
            {
                rankList[i].head.spriteName = UserInfo.RandomAvatarHead();
            }
            else
            {
                rankList[i].head.spriteName = recevive.Ranks[i].icon;
            }       
            rankList[i].name.text = recevive.Ranks[i].name;
            rankList[i].lvSprite.spriteName = SetLvIcon(recevive.Ranks[i].score);
            rankList[i].lvDesc.text = SetLvIconDesc(recevive.Ranks[i].score);
            // The start page's ranklistLeft uses the same index, so it must also have a slot for
            // each row filled here.
            UIManager.Instance.startPage.GetComponent<UIStartPage>().ranklistLeft[i].spriteName = rankList[i].head.spriteName;
        }
        // Scans every entry, not just the first four, for the local user's id; if none matches,
        // the player row keeps its previous values, and if several match, the last one wins.
        foreach(rankPackp item in recevive.Ranks)
        {
            if (item.did == UserInfo.UserID)
            {
                playerRankIndex.text = item.rank;
                // The player's own head comes from UserInfo.AvatarHead, not from the entry's icon.
                playerHead.spriteName = UserInfo.AvatarHead;
                playerLVIcon.spriteName = SetLvIcon(item.score);
                playerLVDesc.text = SetLvIconDesc(item.score);
            }
            
        }

    }

    /// <summary>
    /// Maps a two-digit score code, "11" to "53" with a second digit of 1 to 3, to a sprite name;
    /// any other code, including null, falls back to the same sprite as "11".
    /// </summary>
    string SetLvIcon(string score)
    {
        string name = "段位一1星";
        switch (score)
        {
            case "11":
                name = "段位一1星";
                break;
            case "12":
                name = "段位一2星";
                break;
            case "13":
                name = "段位一3星";
                break;
            case "21":
                name = "段位二1星";
                break;
            case "22":
                name = "段位二2星";
                break;
            case "23":
                name = "段位二3星";
                break;
            case "31":
                name = "段位三1星";
                break;
            case "32":
                name = "段位三2星";
                break;
            case "33":
                name = "段位三3星";
                break;
            case "41":
                name = "段位四1星";
                break;
            case "42":
                name = "段位四2星";
                break;
            case "43":
                name = "段位四3星";
                break;
            case "51":
                name = "段位五1星";
                break;
            case "52":
                name = "段位五2星";
                break;
            case "53":
                name = "段位五3星";
                break;
            default:
                name = "段位一1星";
                break;
        }
        return name;
    }

    /// <summary>
    /// Uses the same codes as SetLvIcon but returns label text, with the same fallback to the "11"
    /// text for unknown codes.
    /// </summary>
    string SetLvIconDesc(string score)
    {
        string name = "青铜1";
        switch (score)
        {
            case "11":
                name = "青铜1";
                break;
            case "12":
                name = "青铜2";
                break;
            case "13":
                name = "青铜3";
                break;
            case "21":
                name = "白银1";
                break;
            case "22":
                name = "白银2";
                break;
            case "23":
                name = "白银3";
                break;
            case "31":
                name = "黄金1";
                break;
            case "32":
                name = "黄金2";
                break;
            case "33":
                name = "黄金3";
                break;
            case "41":
                name = "铂金1";
                break;
            case "42":
                name = "铂金2";
                break;
            case "43":
                name = "铂金3";
                break;
            case "51":
                name = "钻石1";
                break;
            case "52":
                name = "钻石2";
                break;
            case "53":
                name = "钻石3";
                break;
            default:
                name = "青铜1";
                break;
        }
        return name;
    }

    
    /// <summary>
    /// Serializable so the four row widgets can be assigned in the Inspector.
    /// </summary>
    [System.Serializable]
    public class rankItem
    {
        public UISprite head;
        public UILabel name;
        public UISprite lvSprite;
        public UILabel lvDesc;
    }
}
