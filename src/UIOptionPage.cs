/*
 * Drives the options panel. The music, sound and shake toggles each invert a private flag, move
 * their knob object between two fixed x positions, and restyle its sprite and child "label"
 * through changeState. A name form grants starter rewards, and other buttons resume, open the
 * store or return to the start scene. Start sets every flag to true and then calls each setter
 * once, so every toggle opens in its false state. OnEnable replays the scale tween on each
 * activation.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.SceneManagement;

public class UIOptionPage : MonoBehaviour
{
	[SerializeField]
	private UILabel ranName;
	public TweenScale tween;
	public GameObject musicGO;
	public GameObject soundGO;
	public GameObject shakeGO;
	public GameObject hint;
	protected bool isMusic;
	protected bool isSound;
	protected bool isShake;
	/// <summary>
	/// Scratch slots shared by the three setters. changeState writes the sprite name into
	/// spriteTmp, so each setter must first fetch labelTmp from its own object.
	/// </summary>
	protected string spriteTmp;
	protected UILabel labelTmp;
	// Use this for initialization
	void Start()
	{
		isMusic = true;
		isSound = true;
		isShake = true;

		SetMusic();
		SetSound();
		SetShake();
	}

	void OnEnable()
	{
		tween.ResetToBeginning();
		tween.PlayForward();
	}
	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// 关闭设置界面
	/// </summary>
	public void Exit()
	{
		UIManager.Instance.ResumeGame();
	}
	public void ToMain()
	{
		BulletPool.dict.Clear();
		// Loading a scene does not reset Time.timeScale, so normal speed is restored before
		// returning to the start scene.
		Time.timeScale = 1;
		SceneManager.LoadScene("startScene");
	}
	/// <summary>
	/// 设置背景音乐开关
	/// </summary>
	public void SetMusic()
	{
		// Turning music off puts the knob at x = -182 and turning it on puts it at x = -73.
		// Because !isMusic is passed on, the off state gets the blue sprite and the first label
		// text.
		if(isMusic)
		{
			isMusic = false;

			musicGO.transform.localPosition = new Vector3(-182, 55, 0);
		}
		else
		{
			isMusic = true;

			musicGO.transform.localPosition = new Vector3(-73, 55, 0);
		}

		labelTmp = musicGO.transform.Find("label").GetComponent<UILabel>();

		changeState(ref spriteTmp, ref labelTmp, !isMusic);

		musicGO.transform.GetComponentInChildren<UISprite>().spriteName = spriteTmp;
	}

	/// <summary>
	/// 音效设置开关
	/// </summary>
	public void SetSound()
	{
		if(isSound)
		{
			isSound = false;

			soundGO.transform.localPosition = new Vector3(211, 55, 0);
		}
		else
		{
			isSound = true;
			soundGO.transform.localPosition = new Vector3(320, 55, 0);
		}

		labelTmp = soundGO.transform.Find("label").GetComponent<UILabel>();

		changeState(ref spriteTmp, ref labelTmp, !isSound);

		soundGO.transform.GetComponentInChildren<UISprite>().spriteName = spriteTmp;
	}

	/// <summary>
	/// 震动开关
	/// </summary>
	public void SetShake()
	{
		if(isShake)
		{
			isShake = false;

			shakeGO.transform.localPosition = new Vector3(-185, -24, 0);
		}
		else
		{
			isShake = true;
			shakeGO.transform.localPosition = new Vector3(-80, -24, 0);
		}

		labelTmp = shakeGO.transform.Find("label").GetComponent<UILabel>();

		changeState(ref spriteTmp, ref labelTmp, !isShake);

		shakeGO.transform.GetComponentInChildren<UISprite>().spriteName = spriteTmp;
	}

	private void changeState(ref string sprite, ref UILabel label, bool flag)
	{
		if(flag)
		{
			sprite = "anniu_lan_xiao";
			label.text = "开启";
			// Components are given as 0–255 and divided by 255, so 14 becomes about 0.055 and
			// alpha 255 becomes 1.
			label.color = new Color(14, 112, 161, 255) / 255;
			label.effectColor = new Color(103, 232, 248, 255) / 255;
		}
		else
		{
			sprite = "anniu_hui";
			label.text = "关闭";
			label.color = new Color(77, 76, 76, 255) / 255;
			label.effectColor = new Color(183, 183, 183, 255) / 255;
		}
	}

	public void OnExitBtnClick()
	{
		gameObject.SetActive(false);
	}

	public void OnClickShopingBtn()
	{
		UIWindowMount.ChangeWindow(WindowID.ShoopStore, Params.Factory.Create(1));

		gameObject.SetActive(false);
	}

	public void OnSaveNameBtn()
	{
		// Only names of 4 to 12 characters grant the starter rewards and close the window. Other
		// lengths show the hint.
		if(ranName.text != null && ranName.text.Length>=4&&ranName.text.Length<=12)
		{
			if(ranName.text.Length>=4&&ranName.text.Length<=12)
			{
				// A valid name adds 10 manuals, 300 coins and 10 jewels, then saves the text as
				// the avatar name.
				SPPMgr.Instance.AddManuals(10);
				GoldMgr.Instance.AddCoins(300);
				JewelMgr.Instance.AddJewel(10);
				UserInfo.SetAvatarName(ranName.text);

				//记录随机地图
				PlayerData.SetString(MapMgr.Key_BuildName, "KeyBuildName");
				//记录体力值随时间的增大
				PlayerPrefs.SetString(SPPMgr.Key_TimeNodes, System.DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
				//记录免费的每日好礼
				PlayerPrefs.SetInt(UIDailyMissionMgr.Key_FreeDailyGoldNum, 5);
				//记录今日每日好礼的领取之数
				PlayerPrefs.SetInt(UIDailyMissionMgr.Key_FreeGiftNum, 5);
				//关闭窗口
				gameObject.SetActive(false);
			}
		}
		else
		{
			hint.SetActive(true);
			// Stopping by name first restarts the 5-second timer on repeated presses, so an
			// earlier run cannot hide the hint too soon.
			StopCoroutine("HintSetfalse");
			StartCoroutine("HintSetfalse");

		}
	}

	public IEnumerator HintSetfalse()
	{
		yield return new WaitForSeconds(5f);
		hint.gameObject.SetActive(false);
	}

	int number;

	public void OnRandomNameBtn()
	{
		string[] names = { "天王盖地虎", "小鸡炖蘑菇", "自个不会取", "小葱拌豆腐", "德玛西亚", "取个名字真难", "轻功水上漂", "炸弹人，biu", "我让你皮", "有完没完了", "死亡如风" };
		int num = Random.Range(0, names.Length);
		// number keeps the last drawn index, and a repeated draw leaves the text as it is. It
		// starts at 0, so drawing index 0 first also changes nothing.
		if(number != num)
		{
			ranName.text = names[num];
		}
		number = num;
	}
}
