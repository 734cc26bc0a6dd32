/*
 * Runs the in-game HUD. It counts down the match timer, redraws the leaderboard several times a
 * second, turns experience into level-ups, mirrors bullet and accel amounts into fills and icons,
 * and plays kill-streak banners with sounds. Other scripts call the public methods as play
 * changes, while Update does the timed work. The gift window, the upgrade prompt, the pause menu
 * and the defeat window pause play by setting Time.timeScale to 0. While the time scale is 0,
 * Update only hides the health-bar parent. The Player, MapMgr and UIManager singletons hold the
 * state it reads and writes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using UnityEngine.SceneManagement;

public class UIInGamePage : MonoBehaviour {
    /// <summary>
    /// Start overwrites this with 180 or 300 depending on the map index, so the inspector value
    /// never reaches play.
    /// </summary>
    public float timerSec = 300f;
    /// <summary>
    /// Seconds until the timer label is next redrawn; the label changes about once a second, not
    /// every frame.
    /// </summary>
    protected float deltaTimer = 1f;

    /// <summary>
    /// Countdown to the next leaderboard refresh; resetting it to deltaRankMax gives about five
    /// refreshes a second at 0.2.
    /// </summary>
    protected float deltaRank = 0.2f;

    protected float deltaRankMax = 0.2f;

    public UIProgressBar proBar_exp;
    public UILabel       proBar_label;
    public UILabel       label_bullet;
    public UILabel       label_timer;
    public UISprite      shootfill;//剩余子弹
    public UISprite      accelfill;//剩余闪烁力度
    public UIButton      accelButton;
    /// <summary>
    /// Leaderboard rows, filled top down from the sorted scores; rows beyond the number of entries
    /// are hidden.
    /// </summary>
    public GameObject[]  ranks;
    public GameObject    rankPlayer;
    
    // hint Go
    public GameObject   hpBarParent;
    public GameObject   hint_GO;
    public Animator     hint_animator;
	public UISprite[]     hint_sprite;

    //背水一战按钮
    public GameObject BulletLackTip;

    /// <summary>
    /// One icon per bullet; refreshBulletLabel indexes up to 20, so the list needs at least 20
    /// entries.
    /// </summary>
    public List<GameObject> BulletList;

    public UIUpgradeButton UpgradeButton;
    public PropTip Proptip;

    public UILabel playername;
    public UILabel playerkill;
    public UILabel ainame;
    public UILabel aikill;

    // hint 死亡
    public GameObject   hintFailWindow;
    //升级按钮
    public GameObject updateBtn;
    //小技能刷新ui
    public GameObject hintToSkillsRefresh;

    /// <summary>
    /// True while the skill-refresh prompt is open: OnUpdateButton sets it, and OnSkillsRefresh or
    /// OnCancelSkillsRefresh clear it.
    /// </summary>
    public bool isShowHintRefresh = false;

	public AIPlayer aiPlayer;
	public UILabel  hintFailLabel;
    [SerializeField]
	private OnevoneRecevive onevonerecevive;
    // kill hint count
    protected int   hint_killCount;
    // kill hint CD
    protected float hint_killtimeCD;
    /// <summary>
    /// Every kill restarts this 10-second window. A kill inside the window raises hint_killCountCD,
    /// and a kill after it restarts the streak at 1.
    /// </summary>
    protected readonly float hint_killTimeCD_reset = 10f;
    // kill hint count CD
    protected int   hint_killCountCD;
    /// <summary>
    /// Experience toward the next level, kept as an integer, so AddExpVal drops the fractional part
    /// of each gain.
    /// </summary>
    public int      curLevelExp = 0;
    /// <summary>
    /// Levels gained within a single AddExpVal call; it is zero between calls.
    /// </summary>
    private int     addLevelVal = 0;

	// Provides a Hint based on the number of kills as defined in the HintType

    private enum HintType
    {
        /// <summary>
        /// PlayHint casts the streak count straight to this enum, and SetHintType uses the value as
        /// a sprite name. TwoBatter through FiveBatter must therefore keep the values 2 through 5.
        /// </summary>
        Chulfm,
		Wurnd,
		TwoBatter,
		ThreeBatter,
		FourBatter,
		FiveBatter,
        Die
    }

	// bool to reference if gift/watterfall window is to be shown.
	public static bool isShowGiftWindow =false;

	private void OnEnable() {
		// Manage the health bar calling
        hpBarParent.SetActive(true);

		// IF its the first time start the payment control to show a payment gift.
		if (UIStartPage.isZaixianOr1V1) {
			UIStartPage.isZaixianOr1V1 = false; // Reset value to remove loop
            StartCoroutine(ShowGiftGuideWindow());
        }

        Debug.LogError("插屏广告.........15");
        // Requests ad 15 through PayControl every time the page is enabled.
        PayControl.Instance.ShowAD(15);
	}

	/// <summary>
	/// Shows the Gift Window after a short delay
	/// </summary>
	private IEnumerator ShowGiftGuideWindow()
	{
        Debug.LogError("付费礼包.........");
        // WaitForSeconds uses scaled time, so this wait cannot finish while Time.timeScale is 0.
        yield return new WaitForSeconds(0.2f);

        int[] node = giftControl.Instance.ShowGiftDlgControl(GiftLocation.Location_startGame);
        // Play pauses and isShowGiftWindow is set only when the first element returned is 1; any
        // other value leaves the game running.
        if(node[0]==1)
        {
            // Pause game
            Time.timeScale = 0;

            // Hide UI panel
            hpBarParent.SetActive(false);
            // Pop up gift window
            isShowGiftWindow = true;

        }
    }

    /// <summary>
    /// Map index 0 gets 180 seconds, shows the player and AI name and kill labels, and saves the
    /// one-versus-one unlock flag. Every other index gets 300 seconds and hides those labels.
    /// </summary>
    void Start() {
        //根据地图的不同设置不同的时间
        if (MapMgr.Instance.index == 0) {
            timerSec = 180f;
            playername.gameObject.SetActive(true);
            playerkill.gameObject.SetActive(true);
            ainame.gameObject.SetActive(true);
            aikill.gameObject.SetActive(true);
            PlayerData.SetBool(MapMgr.Key_UnlockOnevone, true);
        }
        else {
            timerSec = 300f;
            playername.gameObject.SetActive(false);
            playerkill.gameObject.SetActive(false);
            ainame.gameObject.SetActive(false);
            aikill.gameObject.SetActive(false);
        }


        if(MapMgr.Instance.index == 1)
        {
            PlayerData.SetBool(MapMgr.Key_UnlockOnline, true);
        }
        // The lifetime kill totals are loaded here so that PlayHint adds to the saved counts
        // instead of starting from zero.
        MapMgr.Instance.OfflineKillNum = PlayerData.GetInt(MapMgr.Key_OfflineKillnum, 0);
        MapMgr.Instance.OnlineKillNum = PlayerData.GetInt(MapMgr.Key_OnlineKillnum, 0);

        refreshLVlabel();
        refreshBulletLabel();

        hint_killCount = 0;
        hint_killtimeCD = 0;
        hint_killCountCD = 0;

        // Index 4 is the value UILogoPage sets for the first tutorial run; there the upgrade
        // buttons are not offered at start.
        if (MapMgr.Instance.index != 4)
        {
            UpgradeButton.OnShowUpgradeButton();
        }
        // The upgrade button and its hint appear only at odd levels: level 3 shows them and level
        // 4 hides them. AddExpVal repeats this check after every level-up.
        if (Player.Instance.LV % 2 == 1)
        {
            updateBtn.SetActive(true);
            updateBtn.transform.FindChild("hint").gameObject.SetActive(true);
        } else {
            updateBtn.SetActive(false);
        }
        if (accelfill.fillAmount <= 0.1f)
        {
            accelButton.SetState(UIButtonColor.State.Disabled, true);
        }
        

        // Recomputes the accel fill from the player's current and maximum amounts and sets the
        // button state from that fill.
        refreshAccelLabel();
    }

    void Update() {
        // While paused, nothing below runs, so the timer, the leaderboard refresh and the kill
        // window all freeze.
        if (Time.timeScale == 0) {
            hpBarParent.SetActive(false);
            return;
        }
        hpBarParent.SetActive(true);

		// Manage Player name & Kills, and AI name and kills if it is 1v1 mode
		if (Player.Instance && UIManager.Instance.sceneType == SceneIDType.OneVOne) {
			playername.text = Player.Instance.Name;
			// The kill labels are crossed over: the player's kills are the AI's death count, and
			// the AI's kills are the player's death count.
			playerkill.text = MapMgr.Instance.OneAIDieNum.ToString();
			ainame.text = MapMgr.Instance.OneAIName;
			aikill.text = MapMgr.Instance.OnePlayerDieNum.ToString();
		}

		// Frame time delta
        float delTimer = Time.deltaTime;

        // time 
        if (deltaTimer <= 0) {
            // Once the one-second counter runs out, the label is redrawn from timerSec and the
            // counter restarts.
            deltaTimer = 1f;
            reFreshTimer();
        } else {
            timerSec -= delTimer;

			// Reset time if needed.
            if (timerSec < 0f) {
                // After the clamp, the next frame takes timerSec below zero again, so the finish
                // call repeats on each later non-refresh frame. Only one-versus-one and Scrimmage
                // scenes get a finish call here.
                timerSec = 0f;

                if (UIManager.Instance.sceneType == SceneIDType.OneVOne) {
                    Player.Instance.OneVOneFinish();
                }
                if (UIManager.Instance.sceneType == SceneIDType.Scrimmage) {
                    Player.Instance.OnlineFinish();
                }
            }

            deltaTimer -= delTimer;
        }

        // rank
        if (deltaRank <= 0) {
            deltaRank = deltaRankMax;
            reFreshAllNameAndScore();
        } else {
            deltaRank -= delTimer;
        }

        // The kill window counts down only while play is running, because a pause returns earlier.
        if (hint_killtimeCD > 0) {
            hint_killtimeCD -= delTimer;
        }
        if (Input.GetMouseButtonDown(2)) {
        }
    }

    /// <summary>
    /// Example: suppose curLevelExp is 90, delVal is 150, GetExpMaxByLV() returns 100, and
    /// GetExpMaxByLV for the next two levels returns 120 and 150. The total is 240. Crossing the
    /// first threshold leaves 140 and one level. The loop takes 120 more, leaving 20 and two
    /// levels, and stops at 150. LV therefore rises by 2.
    /// </summary>
    public void AddExpVal(float delVal) {
        curLevelExp += (int)delVal;
        if (Player.Instance.GetExpMaxByLV() <= curLevelExp) {

            ++addLevelVal;
            curLevelExp -= Player.Instance.GetExpMaxByLV();
            while (Player.Instance.GetExpMaxByLV(Player.Instance.LV + addLevelVal) <= curLevelExp) {
                curLevelExp -= Player.Instance.GetExpMaxByLV(Player.Instance.LV + addLevelVal);
                ++addLevelVal;
            }
            Debug.Log("addLevelVal = " + addLevelVal);

            Player.Instance.audios.clip = Player.Instance.ac_levup;
            Player.Instance.audios.Play();
            UIManager.Instance.OnShowShengjila();

            // The pooled level-up effect appears two units above the player and is given the
            // player's GameObject through parentGo.
            GameObject levUpGo = BulletPool.Get(Player.Instance.eff_levup.name, Player.Instance.transform.position + new Vector3(0, 2f, 0), Quaternion.identity, "Prefabs/effects/");
			levUpGo.GetComponent<LevUpEff>().parentGo = Player.Instance.gameObject;

            proBar_exp.value = 0f;
            Player.Instance.LV += addLevelVal;
            Player.Instance.HpBarLabel.SetLv(Player.Instance.LV);

            refreshLVlabel();

            // Heals by the missing amount, then sets HP_Cur to HP_Max directly, so health always
            // ends exactly full.
            Player.Instance.AddHp((Player.Instance.HP_Max - Player.Instance.HP_Cur));
            Player.Instance.HP_Cur = Player.Instance.HP_Max;

            UpgradeButton.OnShowUpgradeButton();
            if (Player.Instance.LV % 2 == 1)
            {
                updateBtn.SetActive(true);
                updateBtn.transform.FindChild("hint").gameObject.SetActive(true);
            }
            else
            {
                updateBtn.SetActive(false);
            }
            Player.Instance.OnUpdateProperty();
            //离线LV记录
            if (MapMgr.Instance.index == 2)
            {
                // Only map index 2 records the new level through SetOfflineLv.
                MapMgr.Instance.SetOfflineLv(Player.Instance.LV);
            }
            // Both counters are cleared, so experience left past the last threshold, like the 20
            // in the example above, is dropped and the bar restarts empty.
            addLevelVal = 0;
            curLevelExp = 0;
        }
        else {
			//计算exp条的值
			delVal = delVal / Player.Instance.GetExpMaxByLV();

			proBar_exp.value = proBar_exp.value + delVal;
        }
    }

    /// <summary>
    /// Empties the bar and shows the current level; curLevelExp is left as it is.
    /// </summary>
    public void InitLvLabel()
    {
        proBar_exp.value = 0f;
        proBar_label.text = Player.Instance.LV.ToString();
    }
    /// <summary>
    /// The joystick and weapon changes fire only when the count lands exactly on 10, so a jump from
    /// 9 to 11 skips them. Only the Arrow and Dart guns show a weapon object. The count is then
    /// capped at 99.
    /// </summary>
    public void AddBulletBall(int delVal) {
        Player.Instance.BulletNum_Cur += delVal;
        if (Player.Instance.BulletNum_Cur == 10)
        {
            if (Player.Instance.playermove.GetComponent<PlayerMove>().joy)
            {
                Player.Instance.playermove.GetComponent<PlayerMove>().joy.thumb.spriteName = Player.Instance.playermove.GetComponent<PlayerMove>().thumb_image_liang.name;

            }
            switch (Player.Instance.Gun) {
                case KPIFGun.Bomb:
                    break;
                case KPIFGun.Arrow:
                    Player.Instance.playermove.GetComponent<PlayerMove>().gongjian.gameObject.SetActive(true);
                    break;
                case KPIFGun.Bullet:
                    break;
                case KPIFGun.Dart:
                    Player.Instance.playermove.GetComponent<PlayerMove>().anim_feibiao.gameObject.SetActive(true);
                    break;
                case KPIFGun.RayGun:
                    break;
            }
        }
        if (Player.Instance.BulletNum_Cur >= 99)
        {
            Player.Instance.BulletNum_Cur = 99;
        }
        refreshBulletLabel();
    }

    public void MinusBulletBall(int value)
    {
        
        // On the tutorial map, bullets are not spent until the training step reaches BulletUI.
        if (TrainMgr.Instance.GetTrainStep() < TrainType.BulletUI && MapMgr.Instance.index == 4)
        {
            
            	return;
        }
        Player.Instance.BulletNum_Cur -= value;
        if (Player.Instance.BulletNum_Cur <= 0)
        {
            Player.Instance.BulletNum_Cur = 0;
        }
        refreshBulletLabel();
    }

    /// <summary>
    /// Adds only while the current amount is below the maximum.
    /// </summary>
    public void AddAccelBall(float delVal) {
        if (Player.Instance.AccelNum_Cur < Player.Instance.AccelNum_Max)
        {
            Player.Instance.AccelNum_Cur += delVal;
            refreshAccelLabel();
        }
	}

    public void MinusAccelBall(float value) {
        Player.Instance.AccelNum_Cur -= value;
        if (Player.Instance.AccelNum_Cur <= 0)
        {
            Player.Instance.AccelNum_Cur = 0;
        }
        refreshAccelLabel();
    }

    public void OnValueChange() {
        if (proBar_exp.value >= 1f) {
        }
    }

    private void refreshLVlabel() {
        proBar_label.text = Player.Instance.LV.ToString();
    }

    private void refreshBulletLabel()
    {
        int tempNum = Player.Instance.BulletNum_Cur;
        label_bullet.text = "" + tempNum;
        // The fill treats 10 bullets as full, so 5 gives 0.5.
        shootfill.fillAmount = (float)tempNum / 10;
        // From 20 bullets up, all icons show. Below 20, the first N icons show and the rest up to
        // index 19 are hidden, e.g. 7 bullets light icons 0 to 6.
        if (Player.Instance.BulletNum_Cur >= 20)
        {
            foreach (GameObject IB in BulletList)
            {
                IB.gameObject.SetActive(true);
            }
        }else
        {
            for (int i = 0; i < Player.Instance.BulletNum_Cur; i++)
            {

                BulletList[i].gameObject.SetActive(true);
            }

            for (int i = Player.Instance.BulletNum_Cur; i < 20; i++)
            {

                BulletList[i].gameObject.SetActive(false);
            }
        }
        
    }

    private void refreshAccelLabel()
    {
        // The fill is the current amount over the maximum, and the button stays usable from 0.01
        // up. For example, 0.05 of 10 gives 0.005 and disables it.
        accelfill.fillAmount = Player.Instance.AccelNum_Cur / Player.Instance.AccelNum_Max;
        if (accelfill.fillAmount >= 0.01f)
        {
            accelButton.SetState(UIButtonColor.State.Normal, true);
        }
        else
        {    
            accelButton.SetState(UIButtonColor.State.Disabled, true);
        }
    }

    private void reFreshTimer() {
        label_timer.text = timeToString(timerSec);
        // Map index 2 shows no timer text at all.
        if (MapMgr.Instance.index == 2)
        {
            label_timer.text = string.Empty;
        }
    }

    private string timeToString(float time) {
        // The float is truncated before the integer division, so 125.7 becomes 125, giving 2
        // minutes and 5 seconds, written "2:05". Minutes are not padded.
        string str = string.Empty + (int)time / 60 + ":";

        int h = (int)time % 60;
        if (h < 10) {
            str += "0" + h;
        }
        else {
            str += h;
        }
        return str;
    }

    public void reFreshAllNameAndScore() {
        List<UIManager.ScoreRankSort> ranklist = UIManager.Instance.scoreRankSorts;

        // Sorts UIManager's shared list in place with the highest score first. List.Sort is not
        // stable, so entries with equal scores may swap between refreshes.
        ranklist.Sort((UIManager.ScoreRankSort a, UIManager.ScoreRankSort b) => {
            return b.score.CompareTo(a.score);
        });

        UIManager.ScoreRankSort playerRank = null;
        int rankTemp = 1;
        int index = 0;
        foreach (UIManager.ScoreRankSort s in ranklist) {
            // The entry with idx 0 is the player; its 1-based position becomes the displayed rank.
            // With the player at 30, A at 50 and B at 10, the order is A, player, B, and the rank
            // is 2.
            if (s.idx == 0) {
                playerRank = s;
                rankTemp = index + 1;
            }
            if (index < ranks.Length) {
                ranks[index].SetActive(true);
                ranks[index].GetComponent<UIInGameRank>().SetNameAndScore(s.name, s.score);
            }
            ++index;
        }
        for (/*根接前面*/; index< ranks.Length; ++index) {
            ranks[index].SetActive(false);
        }

        // The rank is also stored on Player.Instance.rankNum.
        Player.Instance.rankNum = rankTemp;
        rankPlayer.GetComponent<UIInGameRank>().SetNameAndScore(playerRank.name, playerRank.score);
        rankPlayer.GetComponent<UIInGameRank>().SetRank(rankTemp);
    }

    /// <summary>
    /// Stops time, then lets UIManager open the option page and hide the HUD. ResumeGame only
    /// restores the time scale, because UIManager.ResumeGame handles the pages and then calls it.
    /// </summary>
    public void PauseGame() {
        Time.timeScale = 0f;
        UIManager.Instance.PauseGame();
    }

    public void ResumeGame() {
        Time.timeScale = 1f;
    }

    public void PlayHint()
    {
        // Kills in one-versus-one scenes bypass all counting and banners. Offline and Scrimmage
        // kills also raise and save their own lifetime totals.
        if(UIManager.Instance.sceneType == SceneIDType.OneVOne)
        {
            return;
        }
        if(UIManager.Instance.sceneType == SceneIDType.OffLine)
        {
            MapMgr.Instance.OfflineKillNum+=1;
            PlayerData.SetInt(MapMgr.Key_OfflineKillnum, MapMgr.Instance.OfflineKillNum);
        }
        else if (UIManager.Instance.sceneType == SceneIDType.Scrimmage)
        {
            MapMgr.Instance.OnlineKillNum+=1;
            PlayerData.SetInt(MapMgr.Key_OnlineKillnum, MapMgr.Instance.OnlineKillNum);

        }

        Player.Instance.killNum += 1;

		Debug.Log ("PlayHint");
        hint_GO.SetActive(true);
        // hint_killCount is the total kills since Start, while hint_killCountCD is the current
        // streak. With kills at 0, 4 and 8 seconds, the streak goes 1, 2, 3 and shows Chulfm,
        // TwoBatter and ThreeBatter. A kill at 30 seconds resets the streak to 1 and shows Chulfm
        // again, because the total is still at most 5.
        hint_killCount++;
        if (hint_killtimeCD > 0) {
            hint_killCountCD++;

            if (hint_killCountCD >= 2 && hint_killCountCD <= 5) {
                SetHintType((HintType)hint_killCountCD);
            }
            else if (hint_killCountCD > 5) {
                SetHintType(HintType.Wurnd);
            }
        }
        else {
            hint_killCountCD = 1;
            if (hint_killCount <= 5) {
                SetHintType(HintType.Chulfm);
            }
            else {
                SetHintType(HintType.Wurnd);
            }
        }
        Debug.Log("hint_killCount = " + hint_killCount + ", hint_killCountCD" + hint_killCountCD);

        hint_killtimeCD = hint_killTimeCD_reset;

        hint_animator.SetInteger("ani", 1);
        // Stopping by name before starting restarts the 1.59-second hide timer, so a quick second
        // kill keeps the banner up for a full period.
        StopCoroutine("PlayHintOnFinish");
        StartCoroutine("PlayHintOnFinish");
    }

    private IEnumerator PlayHintOnFinish() {
        yield return new WaitForSeconds(1.59f);

        hint_GO.SetActive(false);
        hint_animator.SetInteger("ani", 0);
    }

    /// <summary>
    /// hint_sprite needs at least six entries. Streak types reuse the enum value as the sprite
    /// name, so FourBatter shows "4".
    /// </summary>
    private void SetHintType(HintType type) {
		Debug.Log ("SetHintType =" + type);
        if(type == HintType.ThreeBatter)
        {
            // Every ThreeBatter banner adds one to the daily-mission counter saved under
            // UIDailyMissionMgr.Key3.
            int tempNum = PlayerData.GetInt(UIDailyMissionMgr.Key3, 0);
            tempNum += 1;
            PlayerData.SetInt(UIDailyMissionMgr.Key3, tempNum);
        }


        switch (type) {
            case HintType.Chulfm:
                hint_sprite[0].gameObject.SetActive(true);
                hint_sprite[0].spriteName = "1";
                hint_sprite[1].spriteName = "chunse (1)";
                hint_sprite[2].spriteName = "chunse (8)";
                hint_sprite[3].spriteName = "hintNew (3)";
                hint_sprite[4].gameObject.SetActive(false);
                hint_sprite[5].gameObject.SetActive(false);
                SoundMgr.Instance.playEffect(EffectMusic.FirstBlood, 1f);
                break;
            case HintType.TwoBatter:
            case HintType.ThreeBatter:
            case HintType.FourBatter:
            case HintType.FiveBatter:
				hint_sprite[0].spriteName = "" + (int)type;
				hint_sprite[1].spriteName = "chunse (3)";
			    hint_sprite[2].spriteName = "chunse (2)";
                hint_sprite[3].spriteName = "hintNew (6)";
                hint_sprite[0].gameObject.SetActive(false);
                hint_sprite[4].gameObject.SetActive(true);
                hint_sprite[5].gameObject.SetActive(true);
                hint_sprite[4].spriteName = "" + (int)type;

                if (type == HintType.TwoBatter) {
                    SoundMgr.Instance.playEffect(EffectMusic.DoubleKill, 1f);
                }
        else {
                    SoundMgr.Instance.playEffect(EffectMusic.MultiKill, 1f);
                }
                break;
            case HintType.Wurnd:
                hint_sprite[0].gameObject.SetActive(true);
                hint_sprite[0].spriteName = "6";
                hint_sprite[1].spriteName = "chunse (5)";
                hint_sprite[2].spriteName = "chunse (4)";
                hint_sprite[3].spriteName = "hintNew (1)";
                hint_sprite[4].gameObject.SetActive(false);
                hint_sprite[5].gameObject.SetActive(false);
                SoundMgr.Instance.playEffect(EffectMusic.UnStoppable, 1f);
                break;
            case HintType.Die:
                hint_sprite[0].gameObject.SetActive(true);
                hint_sprite[0].spriteName = "7";
                hint_sprite[1].spriteName = "chunse (7)";
                hint_sprite[2].spriteName = "chunse (6)";
                hint_sprite[3].spriteName = "hintNew (2)";
                hint_sprite[4].gameObject.SetActive(false);
                hint_sprite[5].gameObject.SetActive(false);
                SoundMgr.Instance.playEffect(EffectMusic.ShutDown, 1f);
                break;
            default:
                break;
        }
    }

    public void PlayHintDie() {
        // The shutdown banner plays only once the player has at least three kills since Start; the
        // counts are not reset here.
        if (hint_killCount >= 3) {
            hint_GO.SetActive(true);

            SetHintType(HintType.Die);
            
            hint_animator.SetInteger("ani", 1);
            StopCoroutine("PlayHintOnFinish");
            StartCoroutine("PlayHintOnFinish");
        }
    }

	// Shows a panel when the player is defeated
    public void OnShowHintFailWindow() {
		// Looks up the GameObject named "AIPlayer" on every call, writes that AI's name into the
		// defeat message, and pauses play.
		aiPlayer = GameObject.Find ("AIPlayer").GetComponent<AIPlayer>();
        hintFailWindow.SetActive(true);

		hintFailLabel.text = ("您被" + aiPlayer.Name + "击败！");

        Time.timeScale = 0f;
    }
    
     /// <summary>
    /// 点击升级按钮
    /// </summary>
    public void OnUpdateButton()
    {
        // Requests ad 8, pauses play and swaps the upgrade button for the skill-refresh prompt.
        // OnSkillsRefresh rerolls the upgrade choices and leaves the button hidden, while
        // OnCancelSkillsRefresh brings the button back.
        Debug.LogError("插屏广告.........8");
        PayControl.Instance.ShowAD(8);
        hpBarParent.SetActive(false);
        
        Time.timeScale =0;
        updateBtn.SetActive(false);
        hintToSkillsRefresh.SetActive(true);
        isShowHintRefresh = true;
    }
    public void OnSkillsRefresh() {
        isShowHintRefresh = false;
        hintToSkillsRefresh.SetActive(false);
        Time.timeScale = 1;
        hpBarParent.SetActive(true);
        //技能刷新
        UpgradeButton.OnShowUpgradeButton();
    }
    public void OnCancelSkillsRefresh()
    {
        hintToSkillsRefresh.SetActive(false);
        Time.timeScale = 1;
        isShowHintRefresh = false;
        hpBarParent.SetActive(true);
        updateBtn.SetActive(true);
    }

    public void OnShowOnevonerecevive() {
        hintFailWindow.SetActive(false);

        // Time must run again here, because the 3-second WaitForSeconds in OnPlayerRecevive uses
        // scaled time and would never finish while paused.
        Time.timeScale = 1f;
        onevonerecevive.gameObject.SetActive(true);
        StartCoroutine("OnPlayerRecevive");
    }

    IEnumerator OnPlayerRecevive() {
        yield return new WaitForSeconds(3);
        Player.Instance.OnPlayerRecevive();
    }

    void OnDisable() {
        // Disabling the page resets the one-versus-one AI id to 0 and its level to 1.
        MapMgr.Instance.OneAIId = 0;
        MapMgr.Instance.OneAILV = 1;
    }
}
