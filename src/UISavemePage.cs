/*
 * Runs the death screen, which either ends a finished online match or offers a revive. OnEnable
 * sets the labels and pays coins and grading points from the score band each time it activates,
 * with different texts and buttons for the two cases. Update calls ButtonControl every frame,
 * which swaps the jewel revive button for a purchase button when fewer than 10 jewels are held.
 * SaveMe spends those 10 jewels, and FreeSaveMe records the single free revive in PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UISavemePage : MonoBehaviour
{
	public UILabel label_top;
	public UILabel label_mid0;
	public UILabel label_mid1;
	public UILabel label_mid2;
	public UILabel label_mid3;
	[SerializeField]
	public GameObject btReserve;
	[SerializeField]
	public GameObject btEnd;
	public TweenScale tweens;
	[SerializeField]
	private UILabel btnLabel;
	public GameObject saveMeFreeBtn;
	public GameObject saveMeFreeBtnHui;
	public GameObject b_saveMeBtn;
	public GameObject b_sureBtn;
	public GameObject[] reviveFight;
	// Use this for initialization
	void Start()
	{
	}

    /// <summary>
    /// Builds a GiftInfo for the free-gift guide dialog at the revive location and shows it 0.2 s
    /// later.
    /// </summary>
    IEnumerator showGift()
    {
        yield return new WaitForSeconds(0.2f);
       
        GiftInfo info = new GiftInfo();
        info.dlagId = UIDlagId.GiftGuideFree1;       
        info.location = GiftLocation.Location_Revive;

        giftControl.Instance.ShowGiftDlg(info);
    }

	// Update is called once per frame
	void Update()
	{
		ButtonControl();
	}

	void ButtonControl()
	{
		// The threshold of 10 matches the jewel cost in SaveMe. Codes from GetReviveCodeControl
		// outside 1 to 4 keep the first hint text.
		if(JewelMgr.Instance.jewel < 10)
		{
			b_saveMeBtn.SetActive(false);
			b_sureBtn.SetActive(true);
			UILabel hintSure = b_sureBtn.transform.FindChild("hint").GetComponent<UILabel>();
			hintSure.text = "花费2元获得10钻石,立即复活!";
			int currCode = PayControl.Instance.GetReviveCodeControl();
			switch(currCode)
			{
				case 1:
					hintSure.text = "花费2元获得10钻石,立即复活!";
					break;
				case 2:
					hintSure.text = "花费6元获得65钻石,立即复活!";
					break;
				case 3:
					hintSure.text = "花费12元获得150钻石,立即复活!";
					break;
				case 4:
					hintSure.text = "花费30元获得450钻石,立即复活!";
					break;
				default:
					break;
			}
		}
		else
		{
			b_saveMeBtn.SetActive(true);
			b_sureBtn.SetActive(false);
		}
	}

	private IEnumerator ShowReviveGift()
	{
		yield return new WaitForSeconds(0.2f);
		giftControl.Instance.ShowGiftDlgControl(GiftLocation.Location_Revive);
	}

	void OnEnable()
	{
		StartCoroutine("ShowReviveGift");
		int num = 0, points = 0;
		Debug.Log("OnEnable");
		tweens.ResetToBeginning();
		tweens.PlayForward();
		if(Player.Instance.isOnlineFinish)
		{
			// A score of 3500 or more stores 3500 under Key7.
			if(Player.Instance.Score >= 3500)
			{
				PlayerData.SetInt(UIDailyMissionMgr.Key7, 3500);
			}

			// Score bands: under 1000 gives 1 point and 10 coins, under 3000 gives 3 and 30, under
			// 4000 gives 5 and 60, and anything higher gives 8 and 80. A score of 3200 yields 5
			// points and 60 coins.
			if(Player.Instance.Score < 1000)
			{
				points = 1;
				label_mid2.text = "+" + 10;
				num = 10;
			}
			else if(Player.Instance.Score < 3000)
			{
				points = 3;
				num = 30;
				label_mid2.text = "+" + 30;
			}
			else if(Player.Instance.Score < 4000)
			{
				points = 5;
				num = 60;
				label_mid2.text = "+" + 60;
			}
			else
			{
				points = 8;
				num = 80;
				label_mid2.text = "+" + 80;
			}
			label_top.text = "本局结束";
			label_mid0.text = "最终战绩：" + "  " + Player.Instance.killNum + "   击杀";
			// The bracketed hex code and [-] are NGUI colour tags around the score.
			label_mid1.text = "最终得分：" + " [FF33CC]" + Player.Instance.Score + "[-]" + "    第" + " " + Player.Instance.rankNum + " 名  积分： " + points;
			label_mid3.text = "" + Player.Instance.goldNumber;

			btReserve.SetActive(false);
			btEnd.SetActive(true);

			saveMeFreeBtn.SetActive(false);
			// A finished match never offers the free revive, so its grey copy is shown instead.
			saveMeFreeBtnHui.SetActive(true);
			btnLabel.text = "确定";

		}
		else
		{
			if(Player.Instance.Score < 1000)
			{
				points = 1;
				num = 10;
				label_mid2.text = "+" + 10;
			}
			else if(Player.Instance.Score < 3000)
			{
				points = 3;
				num = 30;
				label_mid2.text = "+" + 30;
			}
			else if(Player.Instance.Score < 4000)
			{
				points = 5;
				num = 60;
				label_mid2.text = "+" + 60;
			}
			else
			{
				points = 8;
				num = 80;
				label_mid2.text = "+" + 80;
			}
			label_top.text = "复活再战，决战到天亮！";
			label_mid0.text = "目前战绩：" + "  " + Player.Instance.killNum + "   击杀";
			label_mid1.text = "目前得分：" + " [FF1493]" + Player.Instance.Score + "[-]" + "  第" + Player.Instance.rankNum + "名" + "  积分： " + points;
			label_mid3.text = "" + Player.Instance.goldNumber;

			btReserve.SetActive(true);
			btEnd.SetActive(false);
			btnLabel.text = "复活";
			// "1" means FreeSaveMe has already used the free revive.
			if(PlayerPrefs.GetString("IsFirstTimeReseive") == "1")
			{
				saveMeFreeBtn.SetActive(false);
				saveMeFreeBtnHui.SetActive(true);
			}
			else
			{
				saveMeFreeBtn.SetActive(true);

				saveMeFreeBtnHui.SetActive(false);

			}
		}
		// Rewards are applied on every enable, so each opening of the page adds the band's coins
		// and points again.
		GoldMgr.Instance.AddCoins(num);
		GradingMgr.Instance.AddGradingScore(points);
	}

	/// <summary>
	/// 退出游戏并回到主界面
	/// </summary>
	public void Exit()
	{
		BulletPool.dict.Clear();
		SceneManager.LoadScene("startScene");
	}

	/// <summary>
	/// 保护玩家重新开始游戏
	/// </summary>
	public void SaveMe()
	{
		if(Player.Instance.isOnlineFinish)
		{
			BulletPool.dict.Clear();
			SceneManager.LoadScene("startScene");
		}
		else
		{
			// If the 10 jewels cannot be spent, the shop page opens instead of a revive.
			if(JewelMgr.Instance.SpendJewel(10))
			{
				Player.Instance.OnRestart();
			}
			else
			{
				UIWindowMount.ChangeWindow(WindowID.ShoopPage, null);
			}
		}
	}

	/// <summary>
	/// 第一次免费复活
	/// </summary>
	public void FreeSaveMe()
	{
		if(Player.Instance.isOnlineFinish)
		{
			BulletPool.dict.Clear();
			SceneManager.LoadScene("startScene");
		}
		else
		{
			PlayerPrefs.SetString("IsFirstTimeReseive", "1");
			Player.Instance.OnFreeRestart();
		}
	}

	public void OnlineFinishSureClick()
	{
		BulletPool.dict.Clear();
		SceneManager.LoadScene("startScene");
	}
}
