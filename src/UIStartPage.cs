/*
 * Drives the main menu page. On start it turns the saved grading score into a rank code, a
 * progress bar and rank icons, and it grants any role rewards whose unlock conditions are met. On
 * enable it shows ads and may reopen a purchase window. Every frame Update refreshes the currency,
 * stamina and grade labels, credits stamina for whole hours since a saved timestamp through
 * GetDateTime, and handles the Android back key. Button handlers open windows through
 * UIWindowMount or set MapMgr.Instance.index before loading a battle scene.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class UIStartPage :MonoBehaviour
{
    [SerializeField]
    private UILabel gold;
    [SerializeField]
    private UILabel jewel;
    [SerializeField]
    private UILabel rolename;
    [SerializeField]
    private UISprite rolehead;
    [SerializeField]
    private UISprite rolelvIcon;
    [SerializeField]
    private UILabel rolelvName;
    [SerializeField]
    private UISlider roleGrade;
    [SerializeField]
    private UILabel roleShow;
    [SerializeField]
    private UILabel roleSPP;
    [SerializeField]
    private UILabel countDown;
    [SerializeField]
    private UISprite roleZaixianIcon;
    [SerializeField]
    public List<UISprite> ranklistLeft;
    [SerializeField]
    private UISprite onlineLock;
    [SerializeField]
    private UISprite onevoneLock;
    [SerializeField]
    public GameObject UnlockTip;
    [SerializeField]
    public UILabel unlockTipLabel;
    [SerializeField]
    public GameObject freeChallengeCoin;
    [SerializeField]
    private GameObject hintTitleForFreeGold;

    /// <summary>
    /// gradeCur and gradeMax are the points earned inside the current rank and the span shown for
    /// that rank; Start sets them, and Update draws them as text and as the slider fill.
    /// </summary>
    private int gradeCur ;
    private int gradeMax = 50;
    /// <summary>
    /// Ascending score thresholds. Start checks them in order, so the highest threshold reached
    /// decides the rank, and gradeCur is the score minus that threshold.
    /// </summary>
    private int[] gradeLevel = { 50,100,200,300,400,600,800,1000,1500,2000,2500,3500,4500,5500 };

    [SerializeField] private UIShopItem[] uiShopItem;

    /// <summary>
    /// oldTime holds the stamina timestamp last read from PlayerPrefs; GetDateTime overwrites it on
    /// every call.
    /// </summary>
    private string oldTime;
    private string currentTime;

    /// <summary>
    /// Static, so it keeps its value across scene loads; OnClickZaixian and OnClick1V1 set it to
    /// true when they start a match.
    /// </summary>
    public static bool isZaixianOr1V1 = false;

    /// <summary>
    /// HintTitleTimes raises isShowHintTitle on a timer and OnFreeDailyGold clears it when it
    /// spawns a hint, so at most one hint appears per interval.
    /// </summary>
    private bool isShowHintTitle;
    private float hintTimes = 0;

    void Awake()
    {
        // Seeds the stamina timestamp on first run in the invariant culture, which GetDateTime
        // also parses with. Awake runs before OnEnable, Start and Update, so the string exists
        // before it is parsed.
        if (PlayerPrefs.GetString(SPPMgr.Key_TimeNodes) == string.Empty)
        {
            Debug.LogError(PlayerPrefs.GetString(SPPMgr.Key_TimeNodes));
            PlayerPrefs.SetString(SPPMgr.Key_TimeNodes, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            Debug.LogError(DateTime.Now.ToString());
            Debug.LogError(PlayerPrefs.GetString(SPPMgr.Key_TimeNodes));
        }
    }



    void Start()
    {
        // When the saved build-name key is not the expected marker, the stamina clock restarts
        // from now and the BuildName window opens; the rest of Start still runs.
        if(PlayerData.GetString(MapMgr.Key_BuildName, string.Empty) != "KeyBuildName")
        {
            PlayerPrefs.SetString(SPPMgr.Key_TimeNodes, DateTime.Now.ToString(CultureInfo.InvariantCulture));

            UIWindowMount.ChangeWindow(WindowID.BuildName, null);
        }

        rolename.text = UserInfo.AvatarName;
        rolehead.spriteName = UserInfo.AvatarHead;

        //角色段位
        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) < gradeLevel[0])
        {
            // The rank checks are separate ifs, not an else chain, so each match overwrites the
            // one before and the last match wins. For example, a score of 350 passes 50, 100, 200
            // and 300 but not 400, so it ends at rank 22 with gradeMax 100 and gradeCur 350 - 300
            // = 50, shown as 50/100. A score below 50 stays at rank 11 with the raw score as
            // gradeCur.
            UserInfo.SetAvatarLV(11);
            gradeMax = 50;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0);
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[0])
        {
            UserInfo.SetAvatarLV(12);
            gradeMax = 50;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[0];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[1])
        {
            UserInfo.SetAvatarLV(13);
            gradeMax = 100;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[1];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[2])
        {
            UserInfo.SetAvatarLV(21);
            gradeMax = 100;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[2];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[3])
        {
            UserInfo.SetAvatarLV(22);
            gradeMax = 100;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[3];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[4])
        {
            UserInfo.SetAvatarLV(23);
            gradeMax = 200;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[4];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[5])
        {
            UserInfo.SetAvatarLV(31);
            gradeMax = 200;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[5];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[6])
        {
            UserInfo.SetAvatarLV(32);
            gradeMax = 200;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[6];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[7])
        {
            UserInfo.SetAvatarLV(33);
            gradeMax = 500;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[7];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[8])
        {
            UserInfo.SetAvatarLV(41);
            gradeMax = 500;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[8];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[9])
        {
            UserInfo.SetAvatarLV(42);
            gradeMax = 500;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[9];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[10])
        {
            UserInfo.SetAvatarLV(43);
            gradeMax = 1000;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[10];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[11])
        {
            UserInfo.SetAvatarLV(51);
            gradeMax = 1000;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[11];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[12])
        {
            UserInfo.SetAvatarLV(52);
            gradeMax = 1000;
            gradeCur = PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) - gradeLevel[12];
        }

        if (PlayerData.GetInt(GradingMgr.Key_GradingScore, 0) >= gradeLevel[13])
        {
            // A score of 5500 or more is the top rank 53; no threshold lies above it.
            UserInfo.SetAvatarLV(53);
            gradeMax = 1000;
            // gradeCur equals gradeMax here, so the bar reads 1000/1000.
            gradeCur = gradeMax;
        }
        // AvatarLV is turned into a string to match the switch cases, and the online-mode icon
        // reuses the same sprite.
        rolelvIcon.spriteName = SetLvIcon(UserInfo.AvatarLV.ToString());
        roleZaixianIcon.spriteName = rolelvIcon.spriteName;
        rolelvName.text = "现段位："+SetLvIconDesc(UserInfo.AvatarLV.ToString());
        // The score coroutine runs on LoginGlobe.Instance rather than on this component.
        LoginGlobe.Instance.StartCoroutine(LoginGlobe.Instance.scoreProcessd());

        onlineLock.gameObject.SetActive(!(PlayerData.GetInt(MapMgr.Key_OfflineKillnum, 0) >= 3));
        onlineLock.gameObject.SetActive(false);
        onevoneLock.gameObject.SetActive(false);
        // The unlock tip starts hidden; the button handlers show it, and unlocktipSetfalse hides
        // it again after three seconds.
        UnlockTip.gameObject.SetActive(false);
        // Each block below grants a role once its condition holds, skipping ids already in
        // HasBuyDict, and several can fire in one Start, each with its own award popup. The
        // conditions are offline level 20 for role 3, 10 combined wins for role 2, 50 offline
        // kills for role 4, 15 combined wins for role 5 and 30 online kills for role 6.
        if (PlayerData.GetInt(MapMgr.Key_OfflineLv, 0) >= 20 && !UserInfo.HasBuyDict.ContainsKey(3))
        {
            var list = new List<BaseItem>();
            list.Add(new BaseItem() { type = ItemType.Role, num = 1, id = 3 });
            UIAwardListMgr.Instance.OnShow(list);
            UserInfo.OnBuyRole(3);
        }

        if (UserInfo.GoldWinNum + UserInfo.JewelWinNum >= 10 && !UserInfo.HasBuyDict.ContainsKey(2))
        {
            var list = new List<BaseItem>();
            list.Add(new BaseItem() { type = ItemType.Role, num = 1, id = 2 });
            UIAwardListMgr.Instance.OnShow(list);
            UserInfo.OnBuyRole(2);
        }

        if (PlayerData.GetInt(MapMgr.Key_OfflineKillnum, 0) >= 50 && !UserInfo.HasBuyDict.ContainsKey(4))
        {
            var list = new List<BaseItem>();
            list.Add(new BaseItem() { type = ItemType.Role, num = 1, id = 4 });
            UIAwardListMgr.Instance.OnShow(list);
            UserInfo.OnBuyRole(4);
        }
        if (UserInfo.GoldWinNum + UserInfo.JewelWinNum >= 15 && !UserInfo.HasBuyDict.ContainsKey(5))
        {
            var list = new List<BaseItem>();
            list.Add(new BaseItem() { type = ItemType.Role, num = 1, id = 5 });
            UIAwardListMgr.Instance.OnShow(list);
            UserInfo.OnBuyRole(5);
        }
        if (PlayerData.GetInt(MapMgr.Key_OnlineKillnum, 0) >= 30 && !UserInfo.HasBuyDict.ContainsKey(6))
        {
            var list = new List<BaseItem>();
            list.Add(new BaseItem() { type = ItemType.Role, num = 1, id = 6 });
            UIAwardListMgr.Instance.OnShow(list);
            UserInfo.OnBuyRole(6);
        }
    }

    private IEnumerator showGift()
    {
        // Started from OnEnable, so the gift dialog opens 0.2 seconds after each activation of the
        // page.
        yield return new WaitForSeconds(0.2f);
        giftControl.Instance.ShowGiftDlgControl(GiftLocation.Location_MainWindow);
    }

    /// <summary>
    /// Runs on every activation of the page, before Start on the first one, so the ad calls and the
    /// gift coroutine repeat each time.
    /// </summary>
    private void OnEnable()
    {
        Debug.LogError("插屏广告..............3");
        PayControl.Instance.ShowAD(3);
        StartCoroutine(showGift());

        Debug.LogError("banner广告.........14");
        PayControl.Instance.ShowAD(14);

        // The first-enter flag is cleared before the purchase check, so the check runs only once
        // each time the flag is set.
        if (PlayerData.GetBool(MapMgr.Key_TheFirstEnterGame, false))
        {
            PlayerData.SetBool(MapMgr.Key_TheFirstEnterGame, false);
            // 判断是否是首次支付
            var code = PayControl.Instance.GetBuyCodeRecode();
            // Codes 1 and 2 open PropGift and codes 4 to 7 open BuyGoldOrDiamond, each with the
            // gold and diamond of uiShopItem[code - 1], so code 5 reads uiShopItem[4]. Code 3 is
            // excluded, and code 8 passes this check but matches neither branch.
            if(code>=1 && code<=8 && code!=3){
                if (code <= 2)
                {
                    HuaWeiPayCode(uiShopItem[code - 1].gold, uiShopItem[code - 1].diamond, WindowID.PropGift);
                }
                else if (code <= 7)
                {
                    HuaWeiPayCode(uiShopItem[code - 1].gold, uiShopItem[code - 1].diamond, WindowID.BuyGoldOrDiamond);
                    
                }
            }
        }
    }

    /// <summary>
    /// The amounts go into UIBuyGoldOrDiamond's static fields before ChangeWindowCopy, so they are
    /// already in place when the window opens.
    /// </summary>
    private void HuaWeiPayCode(int gold , int diamond , WindowID id)
    {
        PricingPoint pp = new PricingPoint(gold, diamond);
        UIBuyGoldOrDiamond.gold = gold;
        UIBuyGoldOrDiamond.diamond = diamond;
        UIWindowMount.ChangeWindowCopy(id, null);
        
    }

    /// <summary>
    /// Labels are rebuilt from the managers on every frame, and GetDateTime both credits stamina
    /// and updates the countdown.
    /// </summary>
    void Update()
    {
        gold.text = GoldMgr.Instance.coin.ToString();
        jewel.text = JewelMgr.Instance.jewel.ToString();
        roleSPP.text = SPPMgr.Instance.manual.ToString() + "/" + SPPMgr.Instance.maxSPP.ToString();
        roleShow.text = gradeCur + "/" + gradeMax;
        // The cast to float keeps this from being integer division. gradeMax is never 0 here.
        roleGrade.value = (float)gradeCur / gradeMax;

        //刷新体力计时器
        GetDateTime();

        // The name label is rewritten only when UserInfo.AvatarName differs from what it shows.
        if (rolename.text != UserInfo.AvatarName)
        {
            rolename.text = UserInfo.AvatarName;
        }

        //点击返回键 弹出退出游戏界面
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the back key shows an ad, then opens the Exit window only when
            // PayControl.OnExit returns "0".
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.LogError("插屏广告.........11");
                PayControl.Instance.ShowAD(11);


                string Flag = PayControl.Instance.OnExit();

                if (Flag == "0")
                {
                    UIWindowMount.ChangeWindow(WindowID.Exit, null);
                }
            }
        }
        IsShowFreeChallenge();
        HintTitleTimes();
    }

    /// <summary>
    /// The free-coin button shows only while stamina (SPPMgr.Instance.manual) is zero or below.
    /// </summary>
    void IsShowFreeChallenge()
    {
        if (SPPMgr.Instance.manual <= 0)
        {
            freeChallengeCoin.SetActive(true);
        }
        else
        {
            freeChallengeCoin.SetActive(false);
        }
    }
    /// <summary>
    /// Sets isShowHintTitle once the accumulator passes one second, then subtracts 1.5, which
    /// leaves it near -0.5, so the next trigger comes about 1.5 seconds later.
    /// </summary>
    void HintTitleTimes()
    {
        hintTimes += Time.deltaTime;
        if (hintTimes > 1f)
        {
            isShowHintTitle = true;
            hintTimes -= 1.5f;
        }
        if (hintTimes < 0.5f)
        {
        }
    }

    /// <summary>
    /// Credits one stamina point per whole hour since the stored timestamp and moves the timestamp
    /// forward by exactly those hours, so leftover minutes carry over. For example, 1 day, 2 hours
    /// and 20 minutes gives 26 points and leaves the timestamp 20 minutes behind now.
    /// </summary>
    public void GetDateTime()
    {
        oldTime = PlayerPrefs.GetString(SPPMgr.Key_TimeNodes);
        TimeSpan span = DateTime.Now - Convert.ToDateTime(oldTime, CultureInfo.InvariantCulture);

        if (span.Days != 0 || span.Hours != 0)
        {
            SPPMgr.Instance.AddManuals(span.Days * 24 + span.Hours);

            // credited is span.Days days plus span.Hours hours, found as the difference of two
            // DateTime values.
            TimeSpan credited = DateTime.Now.AddDays(span.Days).AddHours(span.Hours) - DateTime.Now;

            oldTime = Convert.ToDateTime(oldTime, CultureInfo.InvariantCulture).Add(credited).ToString(CultureInfo.InvariantCulture);
            PlayerPrefs.SetString(SPPMgr.Key_TimeNodes, oldTime);
        }
        else
        {
            // With less than an hour elapsed, the label shows the time left until the next point.
            // The first 8 characters of the TimeSpan string are hh:mm:ss, so after 20 minutes 30
            // seconds it reads 00:39:30.
            TimeSpan oneHour = DateTime.Now.AddHours(1) - DateTime.Now;

            countDown.text = (oneHour - span).ToString().Substring(0, 8);
        }
    }

    //进入战斗场景1或者2
    private void OnClickNextScene(int scene)
    {
        // Scene 0 is treated as scene 1, and the number reaches LoadingWindow as a string.
        if (scene == 0)
        {
            scene = 1;
        }

        //下个场景的资源加载
        UIWindowMount.ChangeWindow(WindowID.LoadingWindow, Params.Factory.Create(scene + ""));
    }


    public void OnClickOption()
    {
        UIWindowMount.ChangeWindow(WindowID.SettingWindow, null);
    }

    public void OnDailyMissonBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.DailyMission, null);
    }

    //点击显示签到界面
    public void OnDailyLoginBtnClick()
    {
        //判断是否能签到
        DailySignInSystem.Instance.CheckSign();

        //调用签到窗口
        UIWindowMount.ChangeWindow(WindowID.DailyLogin, Params.Factory.Create(DailySignInSystem.Instance.CanSign()));
    }

    public void OnGameruleBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.Gamerule, null);
    }

    public void OnSettingBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.SettingWindow, null);
    }


    public void OnRankBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.Rank, null);

        // Stops any running rank fetch before starting a new one, both by name.
        LoginGlobe.Instance.StopCoroutine("rankProcessd");

        LoginGlobe.Instance.StartCoroutine("rankProcessd");
    }
    public void OnStoreBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.ShoopStore, Params.Factory.Create(1));
    }
    public void OnSkinBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.Store, Params.Factory.Create(4));
    }
    //训练场
    public void OnTrainBtnClick()
    {
        // Index 4 marks training mode. CreateItem reads it to force Upgrade[12] as the final reel
        // item.
        MapMgr.Instance.index = 4;
        // Training loads scene "1" through the same LoadingWindow path as the other modes and
        // differs only in the index set above.
        UIWindowMount.ChangeWindow(WindowID.LoadingWindow, Params.Factory.Create(1 + ""));
    }

    public void OnFreeDailyGold()
    {
        // The remaining free-gold count is kept in PlayerPrefs. A missing key reads as 0 and takes
        // the else branch.
        int getFreeDailyGold = PlayerPrefs.GetInt(UIDailyMissionMgr.Key_FreeDailyGoldNum);
        if (getFreeDailyGold > 0)
        {
            Debug.LogError("插屏广告.........6");
            PayControl.Instance.ShowAD(6);

            // Each claim shows ad 6, grants 20 coins, lowers the count by one and saves it back.
            getFreeDailyGold--;
            GoldMgr.Instance.AddCoins(20);
            PlayerPrefs.SetInt(UIDailyMissionMgr.Key_FreeDailyGoldNum, getFreeDailyGold);
            UIWindowMount.ChangeWindow(WindowID.FreeDailyGold, Params.Factory.Create(0));
        }
        else
        {
            // With no claims left, a hint spawns under this page only if the HintTitleTimes timer
            // has raised the flag; clearing the flag limits repeated clicks to one hint per
            // interval.
            if (isShowHintTitle)
            {
                GameObject hintTitle = Instantiate(hintTitleForFreeGold);
                // Scale and position are reset after reparenting, so the hint appears at the
                // page's origin at unit scale.
                hintTitle.transform.parent = transform;
                hintTitle.transform.localScale = Vector3.one;
                hintTitle.transform.localPosition = Vector3.zero;
                isShowHintTitle = false;
            }
        }
    }

    public void OnFreeChallengeCoins()
    {
        Debug.LogError("插屏广告.........7");
        PayControl.Instance.ShowAD(7);

        // Each call adds one stamina point after showing ad 7.
        SPPMgr.Instance.AddManuals(1);
        UIWindowMount.ChangeWindow(WindowID.FreeChallengeCoins, Params.Factory.Create(0));
    }

    public void OnWeaponBtnClick()
    {
        UIWindowMount.ChangeWindow(WindowID.Store, Params.Factory.Create(2));
    }

    public void OnClick5V5()
    {
        // The tip coroutine is stopped and restarted by name, so repeated clicks restart the
        // three-second hide timer instead of stacking timers.
        UnlockTip.gameObject.SetActive(true);
        this.unlockTipLabel.text = "暂未开启，敬请期待！";
        StopCoroutine("unlocktipSetfalse");
        StartCoroutine("unlocktipSetfalse");
    }
    public void OnClickZaixian()
    {
        PlayerPrefs.SetString("IsFirstTimeReseive", "0");
        if (GoldMgr.Instance.SpendCoins(50)) //扣除50金币
        {
            // Index 1 marks this mode for MapMgr, and the static flag keeps its value through the
            // scene load.
            MapMgr.Instance.index = 1;
            OnClickNextScene(1);
            isZaixianOr1V1 = true;
        }
        else //进商店买金币
        {
            UIWindowMount.ChangeWindow(WindowID.ShoopPage, Params.Factory.Create(1));
        }
    }

    public void OnClick1V1()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            
        }


        // Each match costs one stamina point. Random.Range with int arguments excludes the upper
        // bound, so the gun type is 1 to 5.
        if (SPPMgr.Instance.SpendManuals(1))
        {
            MapMgr.Instance.guntype = (KPIFGun) UnityEngine.Random.Range(1, 6);

            UIWindowMount.ChangeWindow(WindowID.OneVOneMatchWindow, null);
            isZaixianOr1V1 = true;
        }
        else
        {
            UnlockTip.gameObject.SetActive(true);
            this.unlockTipLabel.text = "体力不足！";
            StopCoroutine("unlocktipSetfalse");
            StartCoroutine("unlocktipSetfalse");
        }
    }

    public void OnClickLixian()
    {
        // Offline mode uses index 2 and loads the same scene 1 as the online mode.
        MapMgr.Instance.index = 2;
        OnClickNextScene(1);
    }

    /// <summary>
    /// Started by name from the button handlers; it hides the tip after three seconds unless it is
    /// restarted first.
    /// </summary>
    public IEnumerator unlocktipSetfalse()
    {
        yield return new WaitForSeconds(3f);
        UnlockTip.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps a rank code to an icon sprite name: the tens digit is the tier from 1 to 5 and the
    /// units digit is the star from 1 to 3. Any other code falls back to the first-tier one-star
    /// sprite.
    /// </summary>
    private string SetLvIcon(string score)
    {
        string lv = "段位一1星";
        switch (score)
        {
            case "11":
                lv = "段位一1星";
                break;
            case "12":
                lv = "段位一2星";
                break;
            case "13":
                lv = "段位一3星";
                break;
            case "21":
                lv = "段位二1星";
                break;
            case "22":
                lv = "段位二2星";
                break;
            case "23":
                lv = "段位二3星";
                break;
            case "31":
                lv = "段位三1星";
                break;
            case "32":
                lv = "段位三2星";
                break;
            case "33":
                lv = "段位三3星";
                break;
            case "41":
                lv = "段位四1星";
                break;
            case "42":
                lv = "段位四2星";
                break;
            case "43":
                lv = "段位四3星";
                break;
            case "51":
                lv = "段位五1星";
                break;
            case "52":
                lv = "段位五2星";
                break;
            case "53":
                lv = "段位五3星";
                break;
            default:
                lv = "段位一1星";
                break;
        }

        return lv;
    }

    /// <summary>
    /// Takes the same codes as SetLvIcon and maps them to the rank name shown after the "现段位："
    /// prefix; unknown codes fall back to the lowest name.
    /// </summary>
    private string SetLvIconDesc(string score)
    {
        string lv = "青铜1";
        switch (score)
        {
            case "11":
                lv = "青铜1";
                break;
            case "12":
                lv = "青铜2";
                break;
            case "13":
                lv = "青铜3";
                break;
            case "21":
                lv = "白银1";
                break;
            case "22":
                lv = "白银2";
                break;
            case "23":
                lv = "白银3";
                break;
            case "31":
                lv = "黄金1";
                break;
            case "32":
                lv = "黄金2";
                break;
            case "33":
                lv = "黄金3";
                break;
            case "41":
                lv = "铂金1";
                break;
            case "42":
                lv = "铂金2";
                break;
            case "43":
                lv = "铂金3";
                break;
            case "51":
                lv = "钻石1";
                break;
            case "52":
                lv = "钻石2";
                break;
            case "53":
                lv = "钻石3";
                break;
            default:
                lv = "青铜1";
                break;
        }

        return lv;
    }

}
