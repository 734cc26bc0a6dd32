/*
 * Drives the local player character: it resets stats, spawns at a random AIManager point, snaps to
 * the ground each frame, reacts to gas, water, grass and wall triggers, grants upgrades, and
 * handles damage, death and revival. Awake registers the singleton and runs InitPlayer before
 * Start builds the map, camera and HP bar, so later calls can rely on Instance and HpBarSlider.
 * Death comes from TakeDamage or from falling in Update and runs through OnPlayerDie, which hands
 * off to the 1v1 reward page, the fail window or the save-me page. OnRestart and OnFreeRestart
 * come back through OnPlayerRecevive. Movement effects are forwarded to the PlayerMove component
 * on playermove, while IsHurt, IsEnterPlayerDie and the cooling flags stop repeated calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class Player : PlayerInfo
{
	#region Private
	/// <summary>
	/// Backing field for Instance; Awake overwrites it with this component, so the getter only
	/// searches the scene before any Player has awakened.
	/// </summary>
	private static Player _instance;
	public AudioSource audios;
	public AudioClip ac_run;
	public List<AudioClip> ac_vectory;
	public AudioClip ac_levup;

	public GameObject eff_levup;
	public GameObject eff_bulle;
	public GameObject eff_yellow;
	public GameObject eff_red;
	public GameObject eff_smoke;
	public GameObject eff_blood;
	public GameObject Transmitter;
	public Transform bloodPos;

	public GameObject bullseye;
	CharacterController cc;
	/// <summary>
	/// Only Fight turns on the ground snapping and fall check in Update; 1v1 starts and revives in
	/// Idle.
	/// </summary>
	PlayerState playerstate = PlayerState.Idle;
	/// <summary>
	/// Countdown for gas damage, cut by 0.02 on each OnTriggerStay call and reset to 2.0 after each
	/// hit.
	/// </summary>
	float timer_check = 2.0f;

	public GameObject playermove;
	public LayerMask layermask;
	public GameObject collider_citie;
	public GameObject xixuePrefab;
	public GameObject jingzhihudunPrefab;
	public GameObject xuanzhuanhuduanPrefab;
	public GameObject xiaogenban;
	public GameObject xuanzhuanfeibiaoPrefab;
	public Transform TrainJiantou;

	public AfterImageEffects Ghost;
	public GameObject jingangzhao_enable;

	/// <summary>
	/// Set while OnHideGhost runs, so leaving several walls starts only one fade-out.
	/// </summary>
	bool IsHideGhost = false;
	/// <summary>
	/// Spawned upgrade objects, kept so that a repeat grant or a free revive can destroy the
	/// previous instance first.
	/// </summary>
	GameObject xixuedafa;
	GameObject xuanzhuanfeibiao;
	GameObject xuanzhuandunpao;

    //血量信息
    GameObject HudTextGameObject;
    HUDText HpHudText;

	public GameObject hintFailPrefabs;
	public int killNum;
	/// <summary>
	/// Deaths of this player, counted once per death by OnPlayerDie.
	/// </summary>
	public int bekillNum;
	public int rankNum;
	public bool isOnlineFinish;
	/// <summary>
	/// Start time for the session-length analytics sent in OnDestroy.
	/// </summary>
	DateTime datetime;
	/// <summary>
	/// Gold gained through AddGold, counted alongside Gold.
	/// </summary>
	public int goldNumber;

	/// <summary>
	/// Chooses in OnPlayerRecevive between a full InitPlayer reset (true) and CurPlayer, which
	/// keeps upgrades (false).
	/// </summary>
	public bool isFreeRevive;
	bool isContinue = false;

	/// <summary>
	/// Guards OnPlayerDie so one death runs its side effects once, even though Update keeps calling
	/// it while the body stays below -5.
	/// </summary>
	bool IsEnterPlayerDie=false;
	public bool IsDie=false;
	/// <summary>
	/// While true, TakeDamage ignores all damage; it covers the 0.3 s hit cooldown and the 2 s
	/// spawn window set by InitPlayer.
	/// </summary>
	public bool IsHurt = false;

	/// <summary>
	/// Limits BombAttackColling to one hit per second.
	/// </summary>
	bool IsBombAttackColling = false;


	#endregion
	#region Property

	public static Player Instance
	{
		get
		{
			// Lazy lookup: the scene's Player first, otherwise a new GameObject carrying a fresh
			// Player.
			if(_instance == null)
			{
				_instance = FindObjectOfType<Player>();
				if (_instance == null)
					_instance = new GameObject("Player").AddComponent<Player>();
			}
			return _instance;
		}
	}

	#endregion



	void Awake()
	{
		// Assigned before InitPlayer, which reads Instance.eff_smoke; otherwise the getter would
		// search the scene.
		_instance=this;
		InitPlayer();
	}
	// Use this for initialization
	void Start ()
	{
		// The map is generated before spawning. PlayerPos must not be empty, because
		// Random.Range(0, 0) returns 0 and indexing an empty list throws.
		MapMgr.Instance.GenerateMap(MapMgr.Instance.index);
		datetime=DateTime.Now;
		MapMgr.Instance.OnePlayerDieNum = 0;
		MapMgr.Instance.OneAIDieNum = 0;

		this.Name = UserInfo.AvatarName;
		int randomPos = UnityEngine.Random.Range(0,AIManager.Instance.PlayerPos.Count);
		transform.position = AIManager.Instance.PlayerPos[randomPos].position;

		// The camera follows as a child at its configured offset; OnPlayerDie detaches it and
		// OnPlayerRecevive reattaches it.
		CameraPlayer.Instance.transform.parent = transform;
		CameraPlayer.Instance.transform.localPosition = CameraPlayer.Instance.StartPos;
		cc = GetComponent<CharacterController>();
		Instance.eff_smoke.gameObject.SetActive(false);
		// 1v1 starts Idle and pulls a Transmitter prop from the pool; other modes start fighting
		// at once with PlayerTransmitter off.
		if(UIManager.Instance.sceneType == SceneIDType.OneVOne){
			playerstate=PlayerState.Idle;
			BulletPool.Get(Transmitter.name,transform.position,Transmitter.transform.rotation,"Prefabs/prop/");
		} else{
			playerstate=PlayerState.Fight;
			GetComponent<PlayerTransmitter>().enabled=false;
		}
		Citie=false;
		collider_citie.gameObject.SetActive(false);
		Chuangqiangshu=false;
		Ghost.enabled=false;
		IsDie=false;
		HpBarUGUI = HpBarAndTextManager.Instance.GetHpBarUGUINew(HpPoint.gameObject);
		HpBarSlider = HpBarUGUI.GetComponent<Slider>();
		HpBarLabel = HpBarUGUI.GetComponent<HpBarNameAndLV>();
        // Redraws the bar after 1 s and then every 0.5 s, so HP changes that this class does not
        // draw itself still show up.
        InvokeRepeating("UpdateHpSlider",1f,0.5f);

		UIManager.Instance.bloodStripsPage.GetComponent<UIBloodStripsPage>().ReFreshNameAndScore(this.Idx,this.Name,this.Score);

		HpBarLabel.LabelGo.gameObject.SetActive(true);
		HpBarLabel.SetName(this.Name);
		HpBarLabel.SetLv(this.LV);
		HpBarLabel.OnUpdateBglv(UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().curLevelExp, Player.Instance.GetExpMaxByLV(Player.Instance.LV));
	}

	// Update is called once per frame
	void Update ()
	{
		if(playerstate == PlayerState.Fight)
		{
			Vector3 pos = transform.position;

			RaycastHit hit;
			// The ray starts 0.6 above the feet and reaches 1 unit down, so ground from 0.6 above
			// to 0.4 below the feet is snapped to.
			if(Physics.Raycast(transform.position + Vector3.up * 0.6f, Vector3.down,out hit,1f,layermask.value))
			{
				pos.y = hit.point.y;
			 	transform.position = pos;

			 	if(hit.collider.gameObject.tag.Equals("Stairs"))
				{
					// For stairs rotated 180–181 degrees, a player yaw within about 30 degrees of
					// 0 (0–30 or 325–360) means climbing: yaw 350 gives Upward, yaw 90 gives
					// Downward.
					if(hit.collider.gameObject.transform.eulerAngles.y >= 180f)
					{
						if(hit.collider.gameObject.transform.eulerAngles.y <= 181f)
						{
							if(playermove.transform.eulerAngles.y <= 30f && playermove.transform.eulerAngles.y >= 0f || (playermove.transform.eulerAngles.y <= 0f && playermove.transform.eulerAngles.y >= -30f) || ((playermove.transform.eulerAngles.y <= 360f && playermove.transform.eulerAngles.y >= 325f)))
							{
								playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Upward);
							}
							else
							{
								playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Downward);
							}
						}
					}
					// For stairs rotated 0–5 degrees, a yaw of 138–213 counts as climbing; stairs
					// at any other angle leave the PlayerMove state unchanged.
					if(hit.collider.gameObject.transform.eulerAngles.y >= 0f)
					{
						if(hit.collider.gameObject.transform.eulerAngles.y <= 5f)
						{
							if(playermove.transform.eulerAngles.y <= 213f && playermove.transform.eulerAngles.y >= 138f || (playermove.transform.eulerAngles.y <= -150f && playermove.transform.eulerAngles.y >= -180f))
							{
								playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Upward);
							}
							else
							{
								playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Downward);
							}
						}
					}
				}
				else if(hit.collider.gameObject.tag.Equals("HighProfile"))
				{
					playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Downward);
				}
				else 
				{
					playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Normal);
				}
			}
			else
			{
				// With no ground under it, the player drops 0.5 units per frame, not scaled by
				// frame time.
				pos.y -= 0.5f;
				transform.position = pos;
			}
			// Falling to y -5 kills; the guard in OnPlayerDie keeps the frames that follow from
			// repeating the death.
			if(transform.position.y <= -5.0f)
			{
				OnPlayerDie();
			}
		}
	}

	/// <summary>
	/// Resets every stat and upgrade to starting values; it is called from Awake and from a free
	/// revive.
	/// </summary>
	void InitPlayer()
	{
		Type = KPIFType.Player;
		Idx=0;
		Name = UserInfo.AvatarName;
		Gold = 0;
		// Integer Random.Range excludes the upper bound, so the cast gun value is 1 to 5; maps 0
		// and 4 then override it.
		Gun = (KPIFGun)UnityEngine.Random.Range(1, 6);
		if(MapMgr.Instance.index == 0)
		{
			Gun = MapMgr.Instance.guntype;
		}
		if(MapMgr.Instance.index == 4)
		{
			Gun = KPIFGun.Bullet;
		}
		Intelligence = KPIFIntelligence.None;

		HP_Max = 100;
		HP_Cur = 100;
		Score = 0;

		BulletNum_Cur = 20;
		BulletNum_Max = 99;

		// 1v1 keeps the level the player already has.
		if(UIManager.Instance.sceneType != SceneIDType.OneVOne)
		{
			LV = 1;
		}

		Speed = 3.0f;
		AccelNum_Cur = 5;
		AccelNum_Max = 5;

		Damage = 5;
		Defense = 0f;

		IsShield = false;
		ShieldTime = 0f;

		ShootDis = 0;
		ShootRange = 0;
		ShootSpeed = 0;

		Crit = false;
		IsThroughWall = false;

		Citie = false;
		// Upgrade flags are cleared and spawned upgrade objects destroyed, so a free revive drops
		// every upgrade.
		if(collider_citie)
		{
			collider_citie.gameObject.SetActive(false);
		}
		Chuangqiangshu = false;

		Xixuedafa = false;
		if(this.xixuedafa)
		{
			UnityEngine.Object.Destroy(this.xixuedafa.gameObject);
		}
		Biandabocai = false;
		playermove.gameObject.transform.localScale = Vector3.one;
		Jifenzengjia = false;

		Xuanzhuanfibiao = false;
		if(this.xuanzhuanfeibiao)
		{
			UnityEngine.Object.Destroy(this.xuanzhuanfeibiao.gameObject);
		}

		Xuanzhuandunpai = false;
		if(xuanzhuandunpao)
		{
			UnityEngine.Object.Destroy(xuanzhuandunpao.gameObject);
		}

		Xiaogenban = false;
		xiaogenban.gameObject.SetActive(false);

		Instance.eff_smoke.gameObject.SetActive(false);

		playerstate = PlayerState.Idle;
		Ghost.enabled = false;

		playermove.GetComponent<PlayerMove>().etcj.axisX.speed = 5;
		playermove.GetComponent<PlayerMove>().etcj.axisY.speed = 5;
		IsDie=false;
		IsInGrass = false;
		IsEnterPlayerDie = false;
		// Turning the object off and then on again replays its OnDisable and OnEnable.
		jingangzhao_enable.gameObject.SetActive(false);
		jingangzhao_enable.gameObject.SetActive(true);
		// IsHurt together with the incinvible coroutine gives 2 seconds in which TakeDamage does
		// nothing.
		IsHurt = true;
		StartCoroutine("incinvible");
	}

	/// <summary>
	/// Paid revive: re-enables physics and the model and refills HP to HP_Max, keeping every
	/// upgrade.
	/// </summary>
	void CurPlayer()
	{
		IsEnterPlayerDie = false;
		IsDie = false;
		GetComponent<CharacterController>().enabled = true;
		GetComponent<BoxCollider>().isTrigger = true;
		playermove.GetComponent<PlayerMove>().model.gameObject.SetActive(true);
		HP_Cur = _instance.HP_Max;
	}

	public void OnChangeGun()
	{

	}

	public void OnPlayerDie()
	{
		if(IsEnterPlayerDie == false)
		{
			bekillNum ++;
			IsEnterPlayerDie = true;
			IsDie = true;
			GetComponent<CharacterController>().enabled = false;
			GetComponent<BoxCollider>().isTrigger = false;


			// Integer Random.Range(1, 3) picks index 1 or 2, so ac_vectory needs at least three
			// clips.
			audios.clip = ac_vectory[UnityEngine.Random.Range(1,3)];
			audios.Play();
			BulletPool.Get(Tombstone.name,transform.position,Quaternion.identity,"Prefabs/prop/");
			playermove.GetComponent<PlayerMove>().model.gameObject.SetActive(false);
			UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().PlayHintDie();
			MapMgr.Instance.OnePlayerDieNum++;

			// In 1v1 the third death ends the match and copies the first AI's score if one exists;
			// earlier deaths show the fail window.
			if(UIManager.Instance.sceneType == SceneIDType.OneVOne)
			{
				isContinue=false;
				if(MapMgr.Instance.OnePlayerDieNum >= 3)
				{
					if(AIManager.Instance.AIList.Count>0)
					{
						MapMgr.Instance.OneAiScore = AIManager.Instance.AIList[0].GetComponent<PlayerInfo>().Score;
					}
					OneVOneFinish();
				}
				else
				{
					UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().OnShowHintFailWindow();
				}
			}
			else
			{
				// Other modes open the save-me page after a 1 s delay.
				Invoke("SaveMePopUp",1f);
			}

			// Detaching the camera leaves it where the player died.
			CameraPlayer.Instance.transform.parent = null;
			HpBarUGUI.gameObject.SetActive(false);
		}
		
	}
		

	public void OnOneVOneRevive()
	{
		isContinue=true;
		// Undoes the pause that OnlineFinish sets.
		Time.timeScale=1f;
	}

	public void OnPlayAudio(AudioClip ac)
	{
		// A clip that is already playing is never cut off; the new clip is dropped.
		if(audios.isPlaying==true)
			return;
		audios.clip = ac;
		audios.Play();
	}

	public void OnShowRevive()
	{
	}

	public void OnRestart()
	{
		isFreeRevive=false;
		OnPlayerRecevive();
	}

	public void OnFreeRestart()
	{
		isFreeRevive=true;
		OnPlayerRecevive();
	}

	private void SaveMePopUp()
	{
		UIManager.Instance.ShowSavemePage();
	}

	public void OneVOneFinish()
	{
		UIManager.Instance.ShowOnevONeRewardPage();
	}

	public void OnlineFinish()
	{
		isOnlineFinish=true;
		UIManager.Instance.ShowSavemePage();
		// Freezes game time behind the save-me page.
		Time.timeScale=0f;
	}

	/// <summary>
	/// Shared revival path. The reset chosen by isFreeRevive runs first, then the player respawns
	/// at a random PlayerPos and the camera is reattached.
	/// </summary>
	public void OnPlayerRecevive()
	{
		UIManager.Instance.HideSavePage();
		cc.enabled = true;
		if(isFreeRevive)
		{
			InitPlayer();
		}
		else
		{
			CurPlayer();	
		}
		playermove.SetActive(true);
		playermove.GetComponent<PlayerMove>().model.gameObject.SetActive(true);
		int randomPos = UnityEngine.Random.Range(0,AIManager.Instance.PlayerPos.Count);
		transform.position = AIManager.Instance.PlayerPos[randomPos].position;
		CameraPlayer.Instance.transform.parent = transform;
		CameraPlayer.Instance.transform.localPosition = CameraPlayer.Instance.StartPos;

		if(UIManager.Instance.sceneType == SceneIDType.OneVOne){
			playerstate=PlayerState.Idle;
			BulletPool.Get(Transmitter.name,transform.position,Transmitter.transform.rotation,"Prefabs/prop/");

			// Unlike Start, a 1v1 revival turns PlayerTransmitter back on.
			GetComponent<PlayerTransmitter>().enabled=true;

		} else{
			playerstate=PlayerState.Fight;
			GetComponent<PlayerTransmitter>().enabled=false;
		}
		
		UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().UpgradeButton.OnShowUpgradeButton();
		HpBarUGUI.gameObject.SetActive(true);
		// Each bar unit is 20 HP: 100 of 100 HP shows 5 of 5, and 90 HP shows 4.5.
		HpBarSlider.maxValue = HP_Max / 20;
		HpBarSlider.value = HP_Cur / 20f;
		HpBarLabel.SetName(Name);
		HpBarLabel.label_provice.text = string.Empty;
        HpBarLabel.SetLv(LV);
        HpBarLabel.OnUpdateBglv(UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().curLevelExp, Player.Instance.GetExpMaxByLV(Player.Instance.LV));
		UIManager.Instance.bloodStripsPage.GetComponent<UIBloodStripsPage>().ReFreshNameAndScore(this.Idx,this.Name,this.Score);
	}

	/// <summary>
	/// Slows the PlayerMove side first, then calls the base version.
	/// </summary>
	public override void OnDecelerate()
	{
		playermove.GetComponent<PlayerMove>().OnDecelerate();
		base.OnDecelerate ();
	}

	public override void OnRecover()
	{
		playermove.GetComponent<PlayerMove>().OnRecover();
		base.OnRecover ();
	}

	/// <summary>
	/// Entering gas costs 10 at once; OnTriggerStay adds the repeating damage.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag.Equals("HighProfile"))
		{
			playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Downward);
		}
		if(col.gameObject.tag.Equals("Grass"))
		{
			IsInGrass = true;
			playermove.GetComponent<PlayerMove>().OnHideModel();
		}
		if(col.gameObject.tag.Equals("Gas"))
		{
			TakeDamage(10);
		}
		if(col.gameObject.tag.Equals("Water"))
		{
			playermove.GetComponent<PlayerMove>().OnDecelerate();
		}
		// With Chuangqiangshu, touching a wall turns its collider into a trigger so the player
		// passes through, shows the after-image and doubles the stick speed from 5 to 10.
		if(col.gameObject.tag.Equals("Wall") && Chuangqiangshu)
		{
			col.gameObject.GetComponent<BoxCollider>().isTrigger=true;
			Ghost.enabled = true;
			playermove.GetComponent<PlayerMove>().etcj.axisX.speed = 10;
			playermove.GetComponent<PlayerMove>().etcj.axisY.speed = 10;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag.Equals("Grass"))
		{
			IsInGrass = false;
			playermove.GetComponent<PlayerMove>().OnShowModel();
		}
		if(col.gameObject.tag.Equals("Water"))
		{
			playermove.GetComponent<PlayerMove>().OnRecover();
		}
        // Leaving the wall makes its collider solid again and restores speed 5; the after-image is
        // turned off 0.25 s later.
        if(col.gameObject.tag.Equals("Wall") && Chuangqiangshu)
        {
            col.gameObject.GetComponent<BoxCollider>().isTrigger = false;
            if(IsHideGhost == false)
            {
                StartCoroutine("OnHideGhost");    
            }
            playermove.GetComponent<PlayerMove>().etcj.axisX.speed = 5;
            playermove.GetComponent<PlayerMove>().etcj.axisY.speed = 5;
        }
	}

	/// <summary>
	/// Gas takes 100 stay calls (2.0 / 0.02) per 20-point hit. Clamping to 0 lets the exact == 0
	/// test fire even when float subtraction steps below zero.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag.Equals("Gas"))
		{
			if(timer_check > 0)
			{
				timer_check -= 0.02f;
			}
			if(timer_check < 0)
			{
				timer_check = 0f;	
			}
			if(timer_check == 0)
			{
				TakeDamage(20);
				timer_check = 2.0f;
			}
		}
		if(col.gameObject.tag.Equals("Water"))
		{
			playermove.GetComponent<PlayerMove>().OnDecelerate();
		}
	}

	public void OnChangeGunforPlayerMove(KPIFGun guntype)
	{
		// On map 4, any gun change grants the Citie upgrade instead.
		if(MapMgr.Instance.index == 4)
		{
			OnUpgradeGun(UpgradeGunInfoType.Citie);
			return;
		}
		playermove.GetComponent<PlayerMove>().OnChangeGun(guntype);
		// An active companion switches to the same gun.
		if(this.Xiaogenban)
		{
			if(this.xiaogenban.GetComponent<xiaogenban>())
			{
				this.xiaogenban.GetComponent<xiaogenban>().OnChangeGun(guntype);
			}
		}
	}

	public void OnUpgradeGun(UpgradeGunInfoType type)
	{
		// Map 4 forces every upgrade to Citie.
		if(MapMgr.Instance.index == 4)
		{
			type = UpgradeGunInfoType.Citie;
		}

		string title = string.Empty;
		string value = string.Empty;

		// Each case changes a stat and sets the title and text for the tip shown at the end; cases
		// with no effect leave both strings empty.
		switch (type)
		{
		case UpgradeGunInfoType.ShootDis :
			ShootDis ++;
			// Capped at 3 levels.
			if(ShootDis >= 3)
			{
				ShootDis = 3;
			}
			title = "射击距离";
			value = "增加武器的射击距离";
			break;
		case UpgradeGunInfoType.ShootRange :
			ShootRange ++;
			if(ShootRange >= 2)
			{
				ShootRange = 2;
			}
			title = "射击范围";
			value = "增加武器的射击范围";

			// Passes ShootRange + 1, so the first upgrade passes 2 and the cap passes 3.
			playermove.GetComponent<PlayerMove>().OnLoadBullet(ShootRange+1);
			break;
		case UpgradeGunInfoType.Crit:
			Crit = true;
			title = "暴击提升";
			value = "概率出现暴击伤害";
			break;
		case UpgradeGunInfoType.IsThroughWall :
			IsThroughWall = true;
			title = "子弹穿墙";
			value = "子弹可以顺利的穿过隔墙来攻击目标";
			break;
		case UpgradeGunInfoType.ShootSpeed:
			ShootSpeed ++;
			if(ShootSpeed >= 3)
			{
				ShootSpeed = 3;
			}
			title = "射击速度";
			value = "增加武器的射击速度";
			break;
		case UpgradeGunInfoType.DecelerateEff:
			title = string.Empty;
			value = string.Empty;
			break;
		case UpgradeGunInfoType.Delay :
			title = string.Empty;
			value = string.Empty;
			break;
		case UpgradeGunInfoType.Hp :
			// Raises the cap by 20 without healing; the bar maximum then goes from 5 to 6 units.
			HP_Max += 20;
			title = "提升血量";
			value = "提升角色血量上限";
            Instance.UpdateHpSlider();
			break;
		case UpgradeGunInfoType.Defense :
			Defense += 10f;
			title = "防御提升";
			value = "提升角色防御力";
			break;
		// Shield and ShieldAround exclude each other: each one clears the other's flag and
		// visuals.
		case UpgradeGunInfoType.Shield :
			IsShield = true;
			Xuanzhuandunpai = false;
			if(xuanzhuandunpao)
			{
				UnityEngine.Object.Destroy(xuanzhuandunpao.gameObject);
			}
			playermove.GetComponent<PlayerMove>().OnShowjinggangzhao();
			title = "静止护盾";
			value = "角色静止不动时，受到的伤害降低(与旋转盾牌互斥)";
			break;
		case UpgradeGunInfoType.ShieldAround :
			Xuanzhuandunpai = true;
			IsShield = false;

			playermove.GetComponent<PlayerMove>().OnHideJinggangzhao();
			if(xuanzhuandunpao)
			{
				UnityEngine.Object.Destroy(xuanzhuandunpao.gameObject);
			}
			// The new shield spawns at the player and is parented to it after any old one is
			// destroyed, so only one exists at a time.
			xuanzhuandunpao = UnityEngine.Object.Instantiate(xuanzhuanhuduanPrefab,transform.position,xuanzhuanhuduanPrefab.transform.rotation);
			xuanzhuandunpao.GetComponentInChildren<xuanzhanhudun>().idx = Idx;
			xuanzhuandunpao.transform.parent = Player.Instance.transform;
			title = "旋转盾牌";
			value = "获得一个围绕在角色身边的护盾，抵挡外来攻击（与静止护盾互斥）";
			break;

		case UpgradeGunInfoType.Citie :
			Citie = true;
			collider_citie.gameObject.SetActive(true);
			title = "磁铁";
			value = "能快速的吸收身边的子弹，血块，能量瓶";
			break;
		case UpgradeGunInfoType.Chuangqiangshu :
			Chuangqiangshu = true;
			title = "穿墙术";
			value = "角色可以快速穿过隔墙移动";
			break;
		case UpgradeGunInfoType.Xixuedafa :
			Xixuedafa = true;
			if(this.xixuedafa)
			{
				UnityEngine.Object.Destroy(this.xixuedafa.gameObject);
			}
			// As with the shield, any earlier instance is destroyed first. The new one is parented
			// at the player's origin and told which player owns it.
			this.xixuedafa = UnityEngine.Object.Instantiate(xixuePrefab);
			this.xixuedafa.transform.parent = transform;
			this.xixuedafa.transform.localPosition = Vector3.zero;
			this.xixuedafa.GetComponent<xixuedafa>().idx = Player.Instance.Idx;
			this.xixuedafa.GetComponent<xixuedafa>().TarPlayer = Player.Instance.gameObject;
			title = "吸血大法";
			value = "能在角色周围规定的范围内吸对敌方血量";
			break;
		case UpgradeGunInfoType.Biandabocai :
			// Applies only once: scale +0.3, range +1 and damage +15% floored. For example, 20
			// becomes 23, while 5 stays 5 because floor(0.75) is 0.
			if(Biandabocai==false)
			{
				Biandabocai = true;

				playermove.gameObject.transform.localScale += Vector3.one*0.3f;
				ShootDis ++;
				Damage += Mathf.FloorToInt(Damage * 0.15f);
				title = "变大菠菜";
				value = "让角色的身体瞬间增大30%，攻击力同时也会增强";
			}
			break;
		case UpgradeGunInfoType.Jifenzengjia :
			Jifenzengjia = true;
			title = "增加积分";
			value = "增加角色获得的积分";
			break;

		case UpgradeGunInfoType.Xiaogenban :
			Xiaogenban = true;
			this.xiaogenban.gameObject.SetActive(true);
			if(this.xiaogenban.GetComponent<xiaogenban>())
			{
				this.xiaogenban.GetComponent<xiaogenban>().idx = Idx;
			}
			this.xiaogenban.GetComponent<xiaogenban>().PlyaerGO = Player.Instance.gameObject.GetComponent<PlayerInfo>();
			title = "小跟班";
			value = "能协助你攻击目标的机器人";
			break;

		case UpgradeGunInfoType.Xuanzhuanfeibiao :
			Xuanzhuanfibiao = true;

			if(this.xuanzhuanfeibiao)
			{
				UnityEngine.Object.Destroy(this.xuanzhuanfeibiao.gameObject);
			}
			this.xuanzhuanfeibiao = UnityEngine.Object.Instantiate(xuanzhuanfeibiaoPrefab);
			this.xuanzhuanfeibiao.GetComponentInChildren<xuanzhuanfeibiao>().idx = Idx;
			this.xuanzhuanfeibiao.transform.parent = transform;
			this.xuanzhuanfeibiao.transform.localPosition = Vector3.zero;

			title = "旋转飞镖";
			value = "此飞镖能围绕角色周围对敌人进行攻击";
			break;

		default:
			title = string.Empty;
			value = string.Empty;
			break;
		}

		// The tip is shown for every type, including those with empty text.
		UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().Proptip.OnShowPropTip(title,value);
	}

	public override void TakeDamage(int damage)
	{
		if (IsHurt==false)
		{
			// Map 4 fixes every hit at 10 and returns before the death check, so HP can fall
			// without killing the player.
			if(MapMgr.Instance.index == 4)
			{
				damage = 10;
			}
			HP_Cur -= damage;
			HpBarSlider.maxValue = HP_Max / 20;
			HpBarSlider.value = HP_Cur / 20f;
			BulletPool.Get(eff_blood.name,bloodPos.position,eff_blood.transform.rotation,"Prefabs/effects/");
			IsHurt=true;
			// Blocks further damage for 0.3 s.
			StartCoroutine("HurtCooling");
			if(MapMgr.Instance.index == 4)
			{
				return;
			}
			if(HP_Cur <= 0)
			{
				HP_Cur = 0;
				OnPlayerDie();
			}
		}
	}

	IEnumerator HurtCooling()
	{
		yield return new WaitForSeconds(0.3f);
		IsHurt=false;
	}

	IEnumerator incinvible()
	{
		// Waits only if IsHurt was already set when the coroutine started, as InitPlayer does.
		if(IsHurt)
		{
			yield return new WaitForSeconds(2);
			IsHurt=false;
		}
	}

	void UpdateHpSlider()
	{
		// Skips drawing when the slider has not been set up.
		if(HpBarSlider)
		{
			HpBarSlider.maxValue = HP_Max / 20;
			HpBarSlider.value = HP_Cur / 20f;
		}
	}

	public override void AddHp(int value)
	{
		base.AddHp(value);
	}

	public override void BombAttackColling(int damage)
	{
		// One bomb hit per second; the 0.3 s gate in TakeDamage still applies inside that.
		if(IsBombAttackColling == false)
		{
			IsBombAttackColling = true;
			TakeDamage(damage);
			StartCoroutine("BombAttackCollingTimer");
		}
	}

	IEnumerator BombAttackCollingTimer()
	{
		yield return new WaitForSeconds(1f);
		IsBombAttackColling = false;
	}

	void OnParticleCollision(GameObject other)
	{
		Debug.Log(other.name);
		// Any particle that hits the player has its emitting object deactivated.
		other.gameObject.SetActive(false);
	}

	public void OnChangePlayerState(PlayerState playerState)
	{
		playerstate = playerState;
	}

	public override void AddGold(int value)
	{
		this.Gold += value;
		this.goldNumber+=value;
	}

	public override void AddDiamond(int value)
	{
		this.Diamond += value;
	}

	public override void AddExp(float value)
	{
		// During map 4 training, experience is ignored until the step after Energy.
		if(MapMgr.Instance.index == 4)
		{
			if(TrainMgr.Instance.GetTrainStep() <= TrainType.Energy)
			{
				return;
			}
		}
		UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().AddExpVal(value);
		// Score rises by the truncated value, so 12.7 experience adds 12.
		this.Score+=(int)value;
		UIManager.Instance.bloodStripsPage.GetComponent<UIBloodStripsPage>().ReFreshNameAndScore(this.Idx,this.Name,this.Score);
		HpBarLabel.OnUpdateBglv(UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().curLevelExp, Player.Instance.GetExpMaxByLV(Player.Instance.LV));

	}

	public void OnUpdateProperty()
	{
		// Each call grows the model by 0.02 on every axis.
		playermove.gameObject.transform.localScale += Vector3.one*0.02f;
	}

	/// <summary>
	/// Keeps the after-image for 0.25 s after leaving a wall, then clears the flag so the next exit
	/// can start another fade.
	/// </summary>
	IEnumerator OnHideGhost()
	{
		IsHideGhost = true;
		yield return new WaitForSeconds(0.25f);
		Ghost.enabled = false;
		IsHideGhost = false;
	}

	void OnDestroy()
	{
		// Sends session analytics by map index; any index other than 0, 1 or 2 sends nothing.
		switch(MapMgr.Instance.index)
		{
		case 0:
			AnalyticsMgr.Instance.Event("1v1",AnalyticsMgr.Instance.DictParse("Time",(DateTime.Now - datetime).ToString()));
			// With no recorded wins or losses the total counts as one, so the rate is 0.
			int total=UserInfo.GoldLoseNum+UserInfo.GoldWinNum+UserInfo.JewelWinNum+UserInfo.JewelLoseNum;
			// Example: 3 gold wins, 1 jewel win and 4 losses give 4 / 8 = 0.5.
			AnalyticsMgr.Instance.Event("1v1WinRate",AnalyticsMgr.Instance.DictParse("winrate",((float)(UserInfo.GoldWinNum+UserInfo.JewelWinNum)/(float)Math.Max(total,1)).ToString()));
			AnalyticsMgr.Instance.Event("1v1Weapon",AnalyticsMgr.Instance.DictParse(Gun.ToString(),1));
			break;
		case 1:
			AnalyticsMgr.Instance.Event("daluandou",AnalyticsMgr.Instance.DictParse("Time",(DateTime.Now - datetime).ToString()));
			break;
		case 2:
			AnalyticsMgr.Instance.Event("lixian",AnalyticsMgr.Instance.DictParse("Time",(DateTime.Now - datetime).ToString()));
			break;
		}
	}
}
