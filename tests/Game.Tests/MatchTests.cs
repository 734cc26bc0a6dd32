using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class MatchTests : EngineTest
	{
		static void Run(params string[] lines) { foreach (string l in lines) Host.Run(l); }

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

		/// <summary>A later launch (tutorial flag saved) reaches the menu; the offline button loads map 2.</summary>
		void StartOffline()
		{
			PlayerData.Load("Bomberman");
			PlayerData.SetBool(MapMgr.Key_TrainFlag, true);
			PlayerData.CheckSave();
			Host.Start();
			Seconds(4.5f);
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
			Run("send Arrow(Clone) OnChangeWeapon Arrow");
			Assert.Equal(KPIFGun.Arrow, Player.Instance.Gun);
			Assert.Contains("弓箭", Host.Show("PropTip"));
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
		public void ExpPastTheLevelNeedLevelsUpAndRefillsHp()
		{
			StartOffline();
			Player.Instance.HP_Cur = 40;
			Player.Instance.AddExp(60);	// level 1 needs 50
			Assert.Equal(2, Player.Instance.LV);
			Assert.Equal(Player.Instance.HP_Max, Player.Instance.HP_Cur);
			Assert.Equal(2, PlayerData.GetInt(MapMgr.Key_OfflineLv, 0));
		}

		[Fact]
		public void DefenseCutsABotsShot()
		{
			StartOffline();
			Seconds(2.1f);	// past the spawn grace
			Player.Instance.Defense = 50f;
			AIPlayer bot = AIManager.Instance.AIList[0].GetComponent<AIPlayer>();
			int hp = Player.Instance.HP_Cur;
			GameObject shot = BulletPool.Get("Bullet1", Player.Instance.transform.position + new Vector3(0f, 1f, -0.5f), Quaternion.identity);
			shot.GetComponent<InfoType>().ParentGo = bot.gameObject;
			Frames(2);
			Assert.Equal(hp - Mathf.FloorToInt((5 + bot.LV - 1) * 0.5f), Player.Instance.HP_Cur);
		}
	}
}
