using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class MatchTests : EngineTest
	{
		static void Run(params string[] lines) { foreach (string l in lines) Host.Run(l); }

		// Fires one gatling shot and tells where it stands from the player once it has flown its range.
		static Vector3 GatlingShot(string hold)
		{
			Run(hold, "wait 0.2", "send FireStick Release");
			Bullet shot = System.Array.Find(Object.FindObjectsOfType<Bullet>(), b => b.gameObject.activeInHierarchy && b.ParentGo == Player.Instance.gameObject);
			return shot.transform.position - Player.Instance.transform.position;
		}

		static string Stick(string stick, Vector3 d) { d.y = 0f; d = d.normalized; return string.Format(CultureInfo.InvariantCulture, "send {0} Hold {1:0.00} {2:0.00}", stick, d.x, d.z); }

		static Transform Prop(string name) => GameObject.Find("TrainMgr").transform.Find(name);

		// Holds the move stick toward a tutorial marker until the step takes it away, as a player steers by eye.
		static void WalkTo(string name)
		{
			Transform t = Prop(name);
			for (int i = 0; i < 300 && t.gameObject.activeInHierarchy && Vector3.Distance(t.position, Player.Instance.transform.position) > 0.3f; i++)
				Host.Run(Stick("MoveStick", t.position - Player.Instance.transform.position));
			Run("send MoveStick Release");
		}

		static void ShootAt(string name) => Run(Stick("FireStick", Prop(name).position - Player.Instance.transform.position), "wait 1", "send FireStick Release", "wait 0.6");

		/// <summary>A later launch (tutorial flag saved, this much gold) reaches the menu.</summary>
		static void StartMenu(int gold = 0)
		{
			Random.InitState(7);	// the reels and the bots roll the same each run
			BulletPool.dict.Clear();	// the game clears its pool on leaving a match; a test that ends mid-match doesn't
			LaunchReturningPlayer(() => { PlayerData.SetInt("Gold", gold); PlayerData.SetInt("SPP", 5); });
			Seconds(4.5f);
		}

		/// <summary>The offline button loads map 2.</summary>
		static void StartOffline()
		{
			StartMenu();
			Run("send StartPage OnClickLixian", "wait 6");
			Assert.Equal("1", SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void TutorialGoesFromMove1ToFinishAndBackToTheMenu()
		{
			Host.Start();
			Seconds(9.5f);
			Assert.Equal(TrainType.Move1, TrainMgr.Instance.GetTrainStep());
			Run("send TrainWindow OnHideHandGuide");
			WalkTo("move1"); WalkTo("move2"); WalkTo("move3");
			ShootAt("shoot1"); ShootAt("shoot2");
			Assert.Equal(TrainType.BulletUI, TrainMgr.Instance.GetTrainStep());
			Run("send TrainWindow OnHideBulletGuide");
			WalkTo("bullet1"); WalkTo("bullet2");
			Assert.Equal(39, Player.Instance.BulletNum_Cur);	// 20, one burst spent, two orbs of 10
			Run("wait 6");	// the first bot shoots the player down to 70
			WalkTo("blood1");
			Run("wait 8", "send TrainWindow OnHideGuide Accelerate", "wait 1");
			WalkTo("leaveAway"); WalkTo("energy1");
			Run("wait 1");
			Assert.Equal(2, Player.Instance.LV);
			Run("send Citie(Clone) OnUpgradeWeapon Citie");
			Assert.True(Player.Instance.Citie);
			WalkTo("award1");
			Assert.Equal(TrainType.Finish, TrainMgr.Instance.GetTrainStep());
			Run("send TrainWindow OnHideGuide Finish", "wait 1");
			Assert.Equal("startScene", SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void OfflineMatchHasBotsAndTheGunsFireAndChange()
		{
			StartOffline();
			Assert.Equal(SceneIDType.OffLine, UIManager.Instance.sceneType);
			Assert.Equal(5, AIManager.Instance.AIList.Count);
			int ammo = Player.Instance.BulletNum_Cur;
			Run("send FireStick Hold 0 1", "wait 0.2", "send FireStick Release");
			Assert.Equal(ammo - 1, Player.Instance.BulletNum_Cur);
			Player.Instance.OnChangeGunforPlayerMove(KPIFGun.Bullet);
			Vector3 reach = GatlingShot("send FireStick Hold 0 1");
			Run("wait 3");
			Vector3 again = GatlingShot("send FireStick Hold 1 0");	// the pool hands the first shot out again
			Assert.True(Mathf.Abs(again.x - reach.z) < 0.1f && Mathf.Abs(again.z) < 0.1f, "fired toward +z it reached " + reach + ", toward +x " + again);	// it flies from where it is fired now
			Run("send Arrow(Clone) OnChangeWeapon Arrow");
			Assert.Equal(KPIFGun.Arrow, Player.Instance.Gun);
			Assert.Contains("弓箭", Host.Show("PropTip"));
		}

		[Fact]
		public void OnlineCostsFiftyCoinsAndItsTimerEndsOnTheResultsThenTheMenu()
		{
			NetTests.UseServer();
			StartMenu(80);
			PlayerData.SetInt(GradingMgr.Key_GradingScore, 49); GradingMgr.Instance.Init();	// a point short of tier 12
			Run("send StartPage OnClickZaixian", "wait 6");
			Assert.Equal(30, GoldMgr.Instance.coin);
			Assert.Equal(SceneIDType.Scrimmage, UIManager.Instance.sceneType);
			Assert.NotEmpty(AIManager.Instance.AIList);
			UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().timerSec = 2f;	// the round's last seconds
			Run("wait 5");
			Assert.Contains("本局结束", Host.Show("SavemePage"));
			Assert.Equal(40, GoldMgr.Instance.coin);	// under 1000 points: +10
			Run("send SavemePage OnlineFinishSureClick", "wait 5");
			Assert.Equal("startScene", SceneManager.GetActiveScene().name);
			Assert.Equal(12, NetTests.StoredScore());	// the round's point makes 50: the menu uploads tier 12
		}

		[Fact]
		public void OneVOneMatchWindowReopenedAfterAMatchCountsFromZeroAndCancels()
		{
			StartMenu(100);
			Run("send StartPage OnClick1V1", "wait 3.5");	// a bot is found
			Run("key Escape", "send ExitWindow(Clone) OnCancleBtnClick", "send StartPage OnClick1V1", "wait 1.5");
			Assert.Contains("miao [\"(1秒）\"]", Host.Show("OneVOneMatchWindow(Clone)"));
			Run("send OneVOneMatchWindow(Clone) OnCancleBtnClick");
			Assert.Null(Host.Find("OneVOneMatchWindow(Clone)"));
		}

		[Fact]
		public void OneVOneMatchesABotAndThreeKillsWinTheCoinPayout()
		{
			StartMenu(100);
			Run("send StartPage OnClick1V1", "wait 3.5");
			Assert.Equal(4, SPPMgr.Instance.manual);
			Assert.Contains(MapMgr.Instance.OneAIName, Host.Show("OneVOneMatchWindow(Clone)"));	// the magnifier found a bot
			Run("send HintMatching OnSureButton", "wait 8");
			Assert.Equal(SceneIDType.OneVOne, UIManager.Instance.sceneType);
			Assert.Single(AIManager.Instance.AIList);
			Gun[] tiles = UIManager.Instance.ingamePage.GetComponentsInChildren<Gun>();
			Assert.NotEmpty(tiles);
			Assert.All(tiles, t => Assert.Equal(KPIFGun.None, t.gunType));	// the opening reels hold upgrades only
			GameObject results = UIManager.Instance.onevonerewardPage;
			// The stick alone throws the 1v1 dart: the throw's animation event lets it go.
			Run("send FireStick Toward AIPlayer", "wait 0.4", "send FireStick Release");
			Assert.Contains(Object.FindObjectsOfType<Dart>(), d => d.ParentGo == Player.Instance.gameObject);
			// Then three darts land on the bot at its last point, each bot as it comes back.
			for (int i = 0; i < 100 && !results.activeSelf; i++)
				if (AIManager.Instance.AIList.Count == 0) Run("wait 0.5");
				else
				{
					AIPlayer bot = AIManager.Instance.AIList[0].GetComponent<AIPlayer>();
					bot.HP_Cur = 1;
					Shoot(Player.Instance, bot, "Dart1");
				}
			Assert.Equal(KPIFGun.Dart, Player.Instance.Gun);
			Assert.Equal(3, MapMgr.Instance.OneAIDieNum);
			Run("wait 1.5");
			string page = Host.Show("OnevoneRewardPage");
			Assert.Contains("胜利奖励", page);
			Assert.InRange(GoldMgr.Instance.coin - 100, 5, 9);
			Assert.Contains("Reward [\"" + (GoldMgr.Instance.coin - 100) + "\"]", page);
			Assert.Equal(1, PlayerData.GetInt(UIDailyMissionMgr.Key8, 0));
			Run("send OnevoneRewardPage OnRestart", "wait 2");
			Assert.Equal("startScene", SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void TheRevivePageRevivesFreeOnceThenForTenJewelsThenSendsToTheShopUnpaid()
		{
			StartOffline();
			JewelMgr.Instance.AddJewel(15);
			Seconds(2.1f);	// past the spawn grace
			AIPlayer bot = AIManager.Instance.AIList[0].GetComponent<AIPlayer>();
			foreach (GameObject ai in AIManager.Instance.AIList) ai.SetActive(false);	// only the test's shots fly
			void Die() { Player.Instance.HP_Cur = 1; Shoot(bot, Player.Instance); Seconds(1.2f); Assert.Contains("复活再战", Host.Show("SavemePage")); }
			Die();
			Run("send SavemePage FreeSaveMe");
			Assert.False(Player.Instance.IsDie);
			Seconds(2.1f);
			Player.Instance.OnChangeGunforPlayerMove(KPIFGun.Bullet);
			Player.Instance.OnUpgradeGun(UpgradeGunInfoType.ShootRange);
			Die();
			Assert.DoesNotContain("saveMeFreeBtn\n", Host.Show("SavemePage").Replace("\r", ""));	// the free revive is spent
			Run("send SavemePage SaveMe");
			Assert.False(Player.Instance.IsDie);
			Assert.Equal(5, JewelMgr.Instance.jewel);
			Run("wait 0.6", "send FireStick Hold 0 1", "wait 0.2", "send FireStick Release");	// a paid revive keeps the range upgrade's shots
			Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => b.name.StartsWith("Bullet2"));
			Seconds(2.1f);
			Die();
			Assert.Contains("花费2元获得10钻石", Host.Show("SavemePage"));
			Run("send SavemePage SaveMe", "send ShoopWindow(Clone) OnSaveMePageBtn");	// the billing stand-in answers unpaid
			Assert.True(Player.Instance.IsDie);
			Assert.Equal(5, JewelMgr.Instance.jewel);
			Run("send SavemePage Exit", "wait 2");
			Assert.Equal("startScene", SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void MiniMapPutsThePlayerIconOnTheMapInTheTopRightCorner()
		{
			GameObject plane = new GameObject("plane");
			plane.AddComponent<MeshFilter>().mesh = new Mesh();
			MiniMap map = new GameObject("MiniMap").AddComponent<MiniMap>();
			map.plane = plane;
			map.player = new GameObject("player");
			map.mapTexture = new Texture();	// 64 pixels: drawn at 16 in the corner
			map.playerTexture = new Texture();
			Frames(1);
			Assert.InRange(map.playerInMinMapWidth + 10f, Screen.width - 16, Screen.width);	// the icon's centre
			Assert.InRange(map.playerInMinMapHeight + 10f, 0, 16);
		}

		[Fact]
		public void EatingABulletOrbGivesTenAmmoAndTenScore()
		{
			StartOffline();
			Vector3 p = Player.Instance.transform.position;
			BulletPool.Get("BulletBall", p + new Vector3(0f, 0.5f, 0f), Quaternion.identity, "Prefabs/prop/");
			int ammo = Player.Instance.BulletNum_Cur, score = Player.Instance.Score;
			Seconds(0.5f);
			Assert.Equal(ammo + 10, Player.Instance.BulletNum_Cur);
			Assert.Equal(score + 10, Player.Instance.Score);
		}

		[Fact]
		public void BoostDrainsOnceAtATimeAndNotWhenTurnedOff()
		{
			StartOffline();
			PlayerMove move = Player.Instance.playermove.GetComponent<PlayerMove>();
			Player.Instance.AccelNum_Cur = 5f;
			Host.Find("IngamePage/Accel").SendMessage("OnClick", null);	// a tap on the boost button, in the frame of the next call
			move.OnAccelerate();	// off
			Seconds(1.1f);
			Assert.Equal(5f, Player.Instance.AccelNum_Cur);
			move.OnAccelerate();
			Frames(1);	// on the ground the state is Normal again
			move.OnAccelerate();
			Seconds(1.1f);
			Assert.Equal(4f, Player.Instance.AccelNum_Cur);
		}

		[Fact]
		public void ARefillAfterBothMiresWereUsedBringsBackTwo()
		{
			StartOffline();
			int mires = CreateMapBall.Instance.MireList.Count;
			CreateMapBall.mireCount = 0;	// both mires gone
			Seconds(4f);	// a refill tick
			Assert.Equal(mires + 2, CreateMapBall.Instance.MireList.Count);
			Assert.Equal(2, CreateMapBall.mireCount);
		}

		[Fact]
		public void ExpPastTheLevelNeedLevelsUpAndRefillsHp()
		{
			StartOffline();
			Player.Instance.HP_Cur = 40;
			Player.Instance.AddExp(60);	// level 1 needs 50
			Assert.Equal(2, Player.Instance.LV);
			Assert.Equal(Player.Instance.HP_Max, Player.Instance.HP_Cur);
			Assert.Equal(2, PlayerData.GetInt(MapMgr.Key_OfflineLv, 0));
		}

		/// <summary>A shot from a at b, as a fighter's burst (or thrown dart) leaves its muzzle.</summary>
		static void Shoot(PlayerInfo a, PlayerInfo b, string prefab = "Bullet1")
		{
			GameObject shot = BulletPool.Get(prefab, b.transform.position + new Vector3(0f, 1f, -0.5f), Quaternion.identity);
			shot.GetComponent<InfoType>().ParentGo = a.gameObject;
			shot.GetComponent<InfoType>().SetInfoType(a == Player.Instance ? KPIFType.Player : KPIFType.AI);
			Seconds(0.34f);	// past the target's hurt cooldown
		}

		[Fact]
		public void ACritDoublesAShotAndDefenseCutsIt()
		{
			StartOffline();
			Seconds(2.1f);	// past the spawn grace
			AIPlayer bot = AIManager.Instance.AIList[0].GetComponent<AIPlayer>();
			foreach (GameObject ai in AIManager.Instance.AIList) ai.SetActive(false);	// only the test's shots fly
			bot.Crit = true;
			Player.Instance.Defense = 50f;
			int hit = 5 + bot.LV - 1;
			var seen = new System.Collections.Generic.SortedSet<int>();
			for (int i = 0; i < 30; i++)
			{
				Player.Instance.HP_Cur = 100;
				Shoot(bot, Player.Instance);
				seen.Add(100 - Player.Instance.HP_Cur);
			}
			Assert.Equal(new[] { Mathf.FloorToInt(hit * 0.5f), Mathf.FloorToInt(hit * 2 * 0.5f) }, seen);
			bot.Crit = false;
			Player.Instance.Defense = 90f;	// past the cap of 80
			Player.Instance.HP_Cur = 100;
			Shoot(bot, Player.Instance);
			Assert.Equal(Mathf.FloorToInt(hit * 0.2f), 100 - Player.Instance.HP_Cur);
		}

		[Fact]
		public void AShotOrABlastPushesATurnedPlayerAlongItsFlight()
		{
			StartOffline();
			Seconds(2.1f);
			AIPlayer bot = AIManager.Instance.AIList[0].GetComponent<AIPlayer>();
			foreach (GameObject ai in AIManager.Instance.AIList) ai.SetActive(false);
			Player.Instance.transform.rotation = Quaternion.Euler(0f, 90f, 0f);	// the player faces +x, the shots fly +z
			StillMires();
			foreach (string prefab in new[] { "Bullet1", "Dart1", "@BombBoom" })
			{
				Player.Instance.HP_Cur = 100;
				Vector3 p = Player.Instance.transform.position;
				if (prefab[0] != '@') Shoot(bot, Player.Instance, prefab);
				else { BulletPool.Get(prefab.Substring(1), p, Quaternion.identity, "Prefabs/effects/").GetComponent<InfoType>().ParentGo = bot.gameObject; Seconds(0.34f); }
				Vector3 push = Player.Instance.transform.position - p;
				Assert.True(Mathf.Abs(push.x) < 0.01f && push.z > 0.29f, prefab + " pushed " + push);
			}
			// The boss's rolling ball, thrown down along +z.
			Vector3 at = Player.Instance.transform.position;
			GameObject ball = new GameObject("Qiu");
			ball.transform.position = at + new Vector3(0f, 1f, -0.5f);
			ball.AddComponent<SphereCollider>().isTrigger = true;
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<Qiu>().qiupos = Qiu.QiuPos.Mid;
			Frames(2);
			Vector3 roll = Player.Instance.transform.position - at;
			Assert.True(Mathf.Abs(roll.x) < 0.01f && roll.z > 0.1f, "Qiu pushed " + roll);
		}

		[Fact]
		public void KillingABotGivesAThirdOfItsScoreAsExpAndScoreAndCountsTheKill()
		{
			StartOffline();
			Seconds(2.1f);
			AIPlayer bot = AIManager.Instance.AIList[0].GetComponent<AIPlayer>();
			bot.Score = 30;
			bot.HP_Cur = 1;
			int score = Player.Instance.Score, bots = AIManager.Instance.AIList.Count;
			Shoot(Player.Instance, bot);
			Assert.Equal(bots - 1, AIManager.Instance.AIList.Count);
			Assert.Equal(score + 9, Player.Instance.Score);	// (int)(30 * 0.33)
			Assert.Equal(9, UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().curLevelExp);
			Assert.Equal(1, Player.Instance.killNum);
			Assert.Equal(1, PlayerData.GetInt(MapMgr.Key_OfflineKillnum, 0));
		}

		[Fact]
		public void TwoHitsThatKillTheBossInOneFrameDropItsOrbsOnce()
		{
			StartOffline();
			GameObject go = new GameObject("Boss");
			go.AddComponent<Animator>();
			Boss boss = go.AddComponent<Boss>();
			boss.HpBarPoint = go.transform;
			Frames(1);
			int orbs = CreateMapBall.bulletBallCount + CreateMapBall.bloodBallCount + CreateMapBall.accelBallCount;
			boss.TakeDamage(200f); boss.TakeDamage(20f);	// two bullets in the same step
			Assert.Equal(orbs + 10, CreateMapBall.bulletBallCount + CreateMapBall.bloodBallCount + CreateMapBall.accelBallCount);
		}

		[Fact]
		public void AnObjectThatHidesItselfShowsForItsActiveTimeFirst()
		{
			GameObject go = new GameObject("Hint");
			go.AddComponent<GameObjectActive>();
			Frames(2);
			Assert.True(go.activeSelf);
			Seconds(3.1f);
			Assert.False(go.activeSelf);
		}

		[Fact]
		public void ACompanionShotThatHitsNothingEndsAtItsTarget()
		{
			StartOffline();
			Vector3 p = Player.Instance.transform.position + new Vector3(0f, 1f, 0f);
			GameObject shot = Object.Instantiate(Resources.Load("Prefabs/bullet/Robot/Bullet") as GameObject, p, Quaternion.identity);
			shot.GetComponent<xiaogenbanJiguang>().target = p + new Vector3(0f, 0f, 3f);
			shot.GetComponent<xiaogenbanJiguang>().player = Player.Instance;
			shot.GetComponent<xiaogenbanJiguang>().idx = Player.Instance.Idx;	// the player's companion
			Seconds(1.5f);
			Assert.True(shot == null);
		}

		/// <summary>No mire slides a fighter, so a hit's knockback isn't skipped: the mires stand aside and their shared
		/// flag, which a slide left running by the bots or an earlier match leaves set, is down.</summary>
		static void StillMires()
		{
			foreach (GameObject mire in CreateMapBall.Instance.MireList) mire.SetActive(false);
			Mire.Ismire = false;
		}

		/// <summary>Only this bot fights: the others stand aside, and it stands in front of the player.</summary>
		static AIPlayer OneBot()
		{
			foreach (GameObject ai in AIManager.Instance.AIList) ai.SetActive(false);
			AIPlayer bot = AIManager.Instance.AIList[0].GetComponent<AIPlayer>();
			bot.gameObject.SetActive(true);
			bot.transform.position = Player.Instance.transform.position + new Vector3(0f, 0f, 4f);
			return bot;
		}

		[Fact]
		public void ADartKillCountsOnceAndADeathAfterThreeKillsShowsTheRevivePage()
		{
			StartOffline();
			var console = new System.IO.StringWriter();
			System.IO.TextWriter stdout = System.Console.Out;
			System.Console.SetOut(console);
			try
			{
				Seconds(2.1f);	// past the spawn grace
				for (int kills = 1; kills <= 3; kills++)
				{
					AIPlayer bot = OneBot();
					bot.HP_Cur = 1;
					Shoot(Player.Instance, bot, "Dart1");
					Seconds(1f);	// the dart flies on
					Assert.Equal(kills, Player.Instance.killNum);
					Assert.Equal(kills, PlayerData.GetInt(MapMgr.Key_OfflineKillnum, 0));
				}
				Run("wait 1");
				Assert.False(UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().hint_GO.activeSelf);	// the kill banner hid
				Player.Instance.HP_Cur = 1;
				Shoot(OneBot(), Player.Instance);
				Seconds(1.2f);
				Assert.Contains("复活再战", Host.Show("SavemePage"));
				Assert.Equal(1, MapMgr.Instance.OnePlayerDieNum);
			}
			finally { System.Console.SetOut(stdout); }
			Assert.DoesNotContain("Exception", console.ToString());
		}

		[Fact]
		public void AThrownDartComesBackAtItsSpeedAndAlsoFromTheStairs()
		{
			StartOffline();
			Seconds(2.1f);
			foreach (GameObject ai in AIManager.Instance.AIList) ai.SetActive(false);
			Dart Throw()
			{
				GameObject d = BulletPool.Get("Dart1", Player.Instance.transform.position + new Vector3(0f, 1f, 0f), Quaternion.identity);
				d.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
				return d.GetComponent<Dart>();
			}
			Dart dart = Throw();
			for (int i = 0; i < 100 && !dart.isArrived; i++) Frames(1);
			Frames(2);
			Vector3 p = dart.transform.position;
			Frames(1);
			Assert.InRange(Vector3.Distance(p, dart.transform.position), 0f, dart.moveSpeed * PlayerLoop.FrameTime + 0.001f);
			Seconds(3f);
			Assert.True(dart == null);	// back in the thrower's hand
			Player.Instance.playermove.GetComponent<PlayerMove>().OnChangePlayerState(PlayerState.Upward);	// climbing: the dart aims 2.5 up
			dart = Throw();
			Seconds(4f);
			Assert.True(dart == null);
		}

		[Fact]
		public void OfflineRefillsAreLevelledBotsAndTheLaserHurtsOne()
		{
			StartOffline();
			Seconds(2.1f);
			AIManager.Instance.AIList[0].GetComponent<AIPlayer>().OnAIPlayerDie();
			foreach (GameObject ai in AIManager.Instance.AIList) ai.SetActive(false);	// the player lives through the wait
			Seconds(10f);	// the refill tick
			GameObject refill = AIManager.Instance.AIList[AIManager.Instance.AIList.Count - 1];
			Assert.Equal("AIPlayer", refill.name);
			Assert.NotEqual(0, refill.GetComponent<AIPlayer>().LV);
			Assert.NotEqual(0, refill.GetComponent<AIPlayer>().HP_Max);
			for (int i = 0; i < 20 && Host.Find("Jiguangqiang(Clone)") == null; i++) Run("send IngamePage OnSkillsRefresh");	// the reels roll anew
			Run("send Jiguangqiang(Clone) OnChangeWeapon Jiguangqiang", "wait 1");
			AIPlayer bot = OneBot();
			int hp = bot.HP_Cur;
			Run("send FireStick Toward AIPlayer", "wait 0.3", "send FireStick Release");
			Assert.True(bot.HP_Cur < hp);
		}

		[Fact]
		public void ABombsBlastTakesItsDamageFromThePlayerOnce()
		{
			StartOffline();
			Seconds(2.1f);
			AIPlayer bot = OneBot();
			Player.Instance.HP_Cur = 100;
			GameObject blast = BulletPool.Get("BombBoom", Player.Instance.transform.position, Quaternion.identity, "Prefabs/effects/");
			blast.GetComponent<InfoType>().ParentGo = bot.gameObject;
			Seconds(0.1f);
			Assert.Equal(80, Player.Instance.HP_Cur);
		}

		[Fact]
		public void ABotsThrownBombExplodesAndTheSkeletonsBlowHurtsThePlayer()
		{
			StartOffline();
			Seconds(2.1f);
			AIPlayer bot = OneBot();
			bot.OnAIChangeGun(KPIFGun.Bomb);
			bool exploded = false;
			for (int i = 0; i < 150 && !exploded; i++) { Frames(1); exploded = System.Array.Exists(Object.FindObjectsOfType<BombAttack>(), b => b.ParentGo == bot.gameObject); }
			Assert.True(exploded);
			bot.gameObject.SetActive(false);
			Player.Instance.HP_Cur = Player.Instance.HP_Max = 100;
			Player.Instance.transform.position = GameObject.Find("SkeletonTrigger").transform.position;
			Seconds(3.5f);	// the skeleton walks up and swings once its attack rate has passed
			Assert.Equal(80, Player.Instance.HP_Cur);
			// Shot dead, it sinks still when the player walks out of its ground.
			Object.FindObjectsOfType<Monster>()[0].TakeDamage(1000f);
			Player.Instance.transform.position += new Vector3(20f, 0f, 0f);
			Frames(2);
			Assert.Equal(0f, Object.FindObjectsOfType<Monster>()[0].GetComponent<NavMeshAgent>().speed);
		}
	}
}
