/*
 * Shows the end screen of a one-on-one match. OnEnable starts the gift coroutine, stamps the real
 * time, replays the tween and calls initResult. initResult decides win, tie or loss from the two
 * death counts, pays any coin reward and stores a result code. About one second later Update calls
 * InitJiemian once to fill both result panels and spawn the two models. Every frame Update also
 * flips the z of the model anchors depending on whether a DlagMount child is active, and OnDisable
 * restores normal time speed.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UIRewardPageOnevone : MonoBehaviour
{
	/// <summary>
	/// One side of the outcome: reslts[0] is filled with the player's data and reslts[1] with the
	/// AI's.
	/// </summary>
	[Serializable]
	public class result
	{
		public GameObject vic;
		public GameObject fail;
		public GameObject tie;
		public UILabel killnum;
		public UILabel score;
		public UISprite icon;
		public UILabel name;
	}

	public TweenScale tweens;
	public List<Texture> shibai;
	[SerializeField]
	private UISprite icon;
	[SerializeField]
	private UISprite zuanshi;
	[SerializeField]
	private UILabel name;
	[SerializeField]
	private UILabel wansheng;
	[SerializeField]
	private UILabel num;
	public GameObject center;
	[SerializeField]
	public result[] reslts;
	public Transform playerpos;
	public Transform aipos;
	private GameObject playermodel;
	private GameObject aimodel;
	[SerializeField]
	private UILabel resultLabal;
	[SerializeField]
	private UISprite resultIcon;
	[SerializeField]
	private UILabel resultReward;
	/// <summary>
	/// TimePoint and IsenterUpdate make InitJiemian run once, one second after each enable. Both
	/// are reset in OnEnable.
	/// </summary>
	private float TimePoint;
	private bool IsenterUpdate;

	private int number;
	/// <summary>
	/// Carries "1" for a win, "2" for a loss or "3" for a tie from initResult to InitJiemian.
	/// </summary>
	private string resultCode = string.Empty;
	private int isGold = 1;
	private GameObject dlagMount;

	/// <summary>
	/// 重新开始游戏
	/// </summary>
	public void OnRestart()
	{
		BulletPool.dict.Clear();
		SceneManager.LoadScene("startScene");
	}


	void Start()
	{
		dlagMount = GameObject.Find("DlagMount");
	}

	void Update()
	{
		// Real time is used here, so the one-second delay still passes while Time.timeScale is 0.
		if(!IsenterUpdate&& Time.realtimeSinceStartup > TimePoint + 1)
		{
			InitJiemian(resultCode);
			IsenterUpdate = true;
		}

		if(dlagMount.transform.childCount != 0)
		{
			// The anchors end with positive z if any DlagMount child is active and negative z
			// otherwise. The break keeps an active child's setting from being overwritten by later
			// inactive children.
			for(int i = 0; i < dlagMount.transform.childCount; i++)
			{
				if(dlagMount.transform.GetChild(i).gameObject.activeSelf)
				{
					playerpos.localPosition = new Vector3(playerpos.localPosition.x, playerpos.localPosition.y, Mathf.Abs(playerpos.localPosition.z));
					aipos.localPosition = new Vector3(aipos.localPosition.x, aipos.localPosition.y,Mathf.Abs(aipos.localPosition.z));
					break;
				}			

				playerpos.localPosition = new Vector3(playerpos.localPosition.x, playerpos.localPosition.y, -Mathf.Abs(playerpos.localPosition.z));
				aipos.localPosition = new Vector3(aipos.localPosition.x, aipos.localPosition.y, -Mathf.Abs(aipos.localPosition.z));
			}
		}
		else
		{
			playerpos.localPosition = new Vector3(playerpos.localPosition.x, playerpos.localPosition.y, -Mathf.Abs(playerpos.localPosition.z));
			aipos.localPosition = new Vector3(aipos.localPosition.x, aipos.localPosition.y, -Mathf.Abs(aipos.localPosition.z));
		}
	}

	void OnEnable()
	{
		StartCoroutine(OneVOneShowGift());
		TimePoint = Time.realtimeSinceStartup;
		IsenterUpdate = false;
		Debug.Log("OnEnable");
		tweens.ResetToBeginning();
		tweens.PlayForward();
		initResult();
		icon.spriteName = UserInfo.AvatarHead;
		
	}

	IEnumerator OneVOneShowGift()
	{
		// The zero wait moves the gift dialog call out of OnEnable until the coroutine resumes.
		yield return new WaitForSeconds(0);
		Debug.LogError("Location_OneVOneEnd............");
		giftControl.Instance.ShowGiftDlgControl(GiftLocation.Location_OneVOneEnd);
	}

	public void initResult()
	{
		string str = string.Empty;
		number = 0;
		// The player wins when the AI has died more times than the player. A win increments the
		// Key8 counter and pays Random.Range(5, 10) coins, which is 5 to 9 because the int upper
		// bound is exclusive. A tie or a loss leaves number at 0.
		if(MapMgr.Instance.OneAIDieNum > MapMgr.Instance.OnePlayerDieNum)
		{
			//埋点
			int victory = PlayerData.GetInt(UIDailyMissionMgr.Key8, 0);
			victory ++;
			PlayerData.SetInt(UIDailyMissionMgr.Key8, victory);

			resultLabal.text = "胜利奖励";
			str = "1";

			// isGold is only ever set to 1 in this class, so InitJiemian shows the coin icon.
			isGold = 1;
			number = UnityEngine.Random.Range(5, 10);
			GoldMgr.Instance.AddCoins(number);
		}
		else if(MapMgr.Instance.OneAIDieNum == MapMgr.Instance.OnePlayerDieNum)
		{
			resultLabal.text = "再接再厉";
			str = "3";
		}
		else
		{
			resultLabal.text = "再接再厉";
			str = "2";
		}
		resultCode = str;
	}

	/// <summary>
	/// With re true, shows reward sprite Sicon and count Inum. Otherwise it hides the reward
	/// sprite, the win label and the count, leaving only the name.
	/// </summary>
	private void InitGuodu(bool re,int Inum,string Sicon)
	{
		if(re)
		{
			zuanshi.spriteName = Sicon;
			name.text = Player.Instance.Name;
			num.text = "" + Inum;
		}
		else
		{
			name.text = Player.Instance.Name;
			zuanshi.gameObject.SetActive(false);
			wansheng.gameObject.SetActive(false);
			num.gameObject.SetActive(false);
		}
	}

	private void InitJiemian(string str)
	{
		center.gameObject.SetActive(true);

		// The reward text comes from number, so a tie or a loss shows 0.
		switch(isGold)
		{
			case 1:
				resultIcon.spriteName = "jinbi1";
				resultReward.text = number.ToString();
				break;
			case 0:
				resultIcon.spriteName = "zuanshi1";
				resultReward.text = number.ToString();
				break;
			default:
				break;
		}

		switch(str)
		{
			case "":
				break;
			case "1":
				reslts[0].vic.gameObject.SetActive(true);
				reslts[0].fail.gameObject.SetActive(false);
				reslts[0].tie.gameObject.SetActive(false);
				reslts[1].vic.gameObject.SetActive(false);
				reslts[1].fail.gameObject.SetActive(true);
				reslts[1].tie.gameObject.SetActive(false);
				break;
			case "2":
				reslts[0].vic.gameObject.SetActive(false);
				reslts[0].fail.gameObject.SetActive(true);
				reslts[0].tie.gameObject.SetActive(false);
				reslts[1].vic.gameObject.SetActive(true);
				reslts[1].fail.gameObject.SetActive(false);
				reslts[1].tie.gameObject.SetActive(false);
				break;
			case "3":
				reslts[0].vic.gameObject.SetActive(false);
				reslts[0].fail.gameObject.SetActive(false);
				reslts[0].tie.gameObject.SetActive(true);
				reslts[1].vic.gameObject.SetActive(false);
				reslts[1].fail.gameObject.SetActive(false);
				reslts[1].tie.gameObject.SetActive(true);
				break;
			default:
				break;
		}

		// Kills are the opponent's deaths, so the player's kill count is the AI's death count and
		// the other way round.
		reslts[0].killnum.text = MapMgr.Instance.OneAIDieNum.ToString();
		reslts[0].score.text = Player.Instance.Score.ToString();
		reslts[0].name.text = Player.Instance.Name.ToString();

		reslts[1].killnum.text = MapMgr.Instance.OnePlayerDieNum.ToString();
		reslts[1].score.text = MapMgr.Instance.OneAiScore.ToString();
		reslts[1].name.text = MapMgr.Instance.OneAIName.ToString();
		reslts[1].icon.spriteName = "RoleIcon_" + MapMgr.Instance.oneaiicon;

		// The earlier model is destroyed first so that re-enabling the page does not stack copies
		// under the anchor.
		if(aimodel)
			UnityEngine.Object.Destroy(aimodel);
		aimodel = UnityEngine.Object.Instantiate(UIModelMgr.Instance.UiModelList[MapMgr.Instance.oneaimodel]);
		aimodel.GetComponent<UIModel>().OnChangeGun(MapMgr.Instance.oneAIGun);
		aimodel.transform.parent = aipos;
		aimodel.transform.localPosition = Vector3.zero;
		aimodel.transform.localEulerAngles = Vector3.zero;
		aimodel.transform.localScale = Vector3.one;


		if(playermodel)
			UnityEngine.Object.Destroy(playermodel);
		// The player's role id goes through MatchModel to get a UiModelList index, while the AI's
		// model index is used directly.
		playermodel = UnityEngine.Object.Instantiate(UIModelMgr.Instance.UiModelList[MatchModel(UserInfo.GetCurRoleId())]);
		playermodel.GetComponent<UIModel>().OnChangeGun(MapMgr.Instance.guntype);
		playermodel.transform.parent = playerpos;
		playermodel.transform.localPosition = Vector3.zero;
		playermodel.transform.localEulerAngles = Vector3.zero;
		playermodel.transform.localScale = Vector3.one;
	}

	void OnDisable()
	{
		Time.timeScale = 1;
	}

	/// <summary>
	/// Maps role ids 1 to 11 to model list indices; for example, id 4 gives 1 and id 11 gives 0.
	/// Any other id falls back to 8, the same as id 1.
	/// </summary>
	private int MatchModel(int id)
	{
		int num = 0;
		switch(id)
		{
			case 1://樱木花道
				num = 8;
				break;
			case 2://东条秀明
				num = 5;
				break;
			case 3://宫城良田
				num = 7;
				break;
			case 4://流川枫
				num = 1;
				break;
			case 5://清田信长
				num = 6;
				break;
			case 6://三井寿
				num = 9;
				break;
			case 7:// 彩子 
				num = 4;
				break;
			case 8://安西教练
				num = 10;
				break;
			case 9://赤木刚宪
				num = 2;
				break;
			case 10://仙道彰
				num = 3;
				break;
			case 11://野间忠志
				num = 0;
				break;
			default:
				num = 8;
				break;
		}
		return num;
	}
}
