/*
 * Drives the main menu through Host command strings: "send <path> <method>" calls a handler on the
 * object found at that path, "wait" advances time and "key" presses a key. Menu seeds the save
 * through the prepare callback of LaunchReturningPlayer and then taps past the splash. The tests
 * read results back from UI labels and sprites, and from the GoldMgr, JewelMgr, UserInfo,
 * PlayerData and PlayerPrefs state. SpendingRefusesMoreThanHeldAndLeavesItUnchanged never opens
 * the menu; it loads the save and calls the currency managers directly.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The main menu and its windows, reached from the splash on a save that has been through the tutorial and named.</summary>
	public class MenuTests : EngineTest
	{
		/// <summary>Writes a save as an earlier session would have left it, then launches and taps through the splash.</summary>
		static void Menu(Action prepare = null)
		{
			LaunchReturningPlayer(() => { PlayerPrefs.SetString(SPPMgr.Key_TimeNodes, DateTime.Now.ToString()); prepare?.Invoke(); });
			Host.Run("send LogoPage NextScene");
			Frames(2);
		}

		/// <summary>
		/// Host.Find gives null for a missing path, so Text and Sprite throw NullReferenceException
		/// there rather than returning an empty value.
		/// </summary>
		static string Text(string path) => Host.Find(path).GetComponent<UILabel>().text;
		static string Sprite(string path) => Host.Find(path).GetComponent<UISprite>().spriteName;

		[Fact]
		public void MainMenuShowsProfileRankStaminaRefillAndGrantsMilestoneSkin()
		{
			Menu(() =>
			{
				PlayerData.SetInt("Gold", 123);
				PlayerData.SetInt("Jewel", 45);
				PlayerData.SetInt("SPP", 3);
				// The assertions below show that 650 grading points display as "50/200" within the
				// 黄金1 band.
				PlayerData.SetInt(GradingMgr.Key_GradingScore, 650);
				PlayerData.SetInt(MapMgr.Key_OfflineLv, 20);
				PlayerPrefs.SetString(SPPMgr.Key_TimeNodes, DateTime.Now.AddHours(-2).AddMinutes(-10).ToString());
			});
			Assert.Equal("123", Text("StartPage/gold"));
			Assert.Equal("45", Text("StartPage/jewel"));
			Assert.Equal(UserInfo.AvatarName, Text("StartPage/rolename"));
			Assert.Equal(UserInfo.AvatarHead, Sprite("StartPage/rolehead"));
			Assert.Equal("5/8", Text("StartPage/roleSPP"));	// two whole hours refilled two points
			Assert.StartsWith("00:4", Text("StartPage/countDown"));	// the leftover ten minutes count towards the next point
			Assert.Equal("现段位：黄金1", Text("StartPage/rolelvName"));
			Assert.Equal("段位三1星", Sprite("StartPage/rolelvIcon"));
			Assert.Equal("50/200", Text("StartPage/roleShow"));
			Assert.Null(Host.Find("UnlockOnline"));
			Assert.Equal("忍者", Text("AwardListWindow(Clone)/name"));	// offline level 20 gives role 3
			Assert.True(UserInfo.HasBuyDict.ContainsKey(3));
			Assert.False(PlayerData.GetBool(MapMgr.Key_TheFirstEnterGame, true));	// the purchase restore was asked for
		}

		[Fact]
		public void DailySignInClaimsTodayOnceOnly()
		{
			Menu();
			Host.Run("send StartPage OnDailyLoginBtnClick");
			Host.Run("send DailyLoginWindow(Clone)/Day1/back OnClick");
			Assert.Equal(100, GoldMgr.Instance.coin);
			Assert.Equal("100", Text("AwardListWindow(Clone)/num"));
			// A second tap on the same cell must pay nothing, so the coin total stays at the 100
			// from the first claim.
			Host.Run("send DailyLoginWindow(Clone)/Day1/back OnClick");
			Assert.Equal(100, GoldMgr.Instance.coin);
			Assert.Equal("已领", Text("DailyLoginWindow(Clone)/Day1/btnLabel"));
			Assert.Equal("daojudi", Sprite("DailyLoginWindow(Clone)/Day2/back"));	// tomorrow's cell is not yet claimable
		}

		[Theory]
		[InlineData(1, 3, 300, 4)]	// signed yesterday on day 3: today is day 4
		[InlineData(3, 3, 100, 1)]	// a missed day starts the streak again
		public void SignInStreakFollowsTheDate(int daysAgo, int streak, int gold, int day)
		{
			Menu(() =>
			{
				// DateTime.ToString formats with the current culture, so the date is stored in the
				// test thread's region format.
				PlayerData.SetString("logOnLastTime", DateTime.Now.AddDays(-daysAgo).ToString());
				PlayerData.SetInt("LogOnDays", streak);
			});
			Host.Run("send StartPage OnDailyLoginBtnClick");
			Host.Run("send DailyLoginWindow(Clone)/Day1/back OnClick");
			Assert.Equal(gold, GoldMgr.Instance.coin);
			Assert.Equal(day, PlayerData.GetInt("LogOnDays"));
		}

		[Fact]
		public void SignInDateReadsTheSameAfterTheDeviceRegionChanges()
		{
			CultureInfo region = CultureInfo.CurrentCulture;
			try
			{
				Menu();
				// The claim runs under de-DE, so the sign-in date is written in German format. The
				// relaunch under en-US must still read it as today.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				Host.Run("send StartPage OnDailyLoginBtnClick");
				Host.Run("send DailyLoginWindow(Clone)/Day1/back OnClick");
				CultureInfo.CurrentCulture = new CultureInfo("en-US");	// the next launch on another region
				PlayerLoop.Reset();
				Menu();
				Host.Run("send StartPage OnDailyLoginBtnClick");
				Assert.False(DailySignInSystem.Instance.CanSign());	// today is signed already
				Assert.Equal(1, DailySignInSystem.Instance.GetContinueDays());
				Assert.Equal("已领", Text("DailyLoginWindow(Clone)/Day1/btnLabel"));
			}
			finally { CultureInfo.CurrentCulture = region; }
		}

		[Fact]
		public void ReachedMissionPaysOnceAndUnreachedOneCannotBeClaimed()
		{
			// Key5 at 3 makes Mission1 read 3/3 and become claimable, while Mission2 stays
			// unreached.
			Menu(() => PlayerData.SetInt(UIDailyMissionMgr.Key5, 3));
			Host.Run("send StartPage OnDailyMissonBtnClick");
			Assert.Equal("（3/3）", Text("DailyMission(Clone)/Mission1/progress"));
			Assert.Equal("领取", Text("DailyMission(Clone)/Mission1/btnLabel"));
			Assert.Equal("未完成", Text("DailyMission(Clone)/Mission2/btnLabel"));
			Host.Run("send DailyMission(Clone)/Mission2/btn OnClick");	// unreached: the tap pays nothing
			Host.Run("send DailyMission(Clone)/Mission2 HandleOnGet");	// nor does its claim handler itself
			Assert.Equal(0, GoldMgr.Instance.coin);
			// _recordGot holds the claimed missions; it stays empty because neither path for the
			// unreached mission recorded a claim.
			Assert.Empty(UIDailyMissionMgr.Instance._recordGot);
			Host.Run("send DailyMission(Clone)/Mission1/btn OnClick");
			Host.Run("send DailyMission(Clone)/Mission1/btn OnClick");	// claimed: the button is off
			Host.Run("send DailyMission(Clone)/Mission1 HandleOnGet");	// and the handler pays no second time
			Assert.Equal(100, GoldMgr.Instance.coin);
			Assert.Equal("已领", Text("DailyMission(Clone)/Mission1/btnLabel"));
		}

		[Fact]
		public void MissionRecordAndCountersResetOnANewDay()
		{
			Menu(() =>
			{
				PlayerData.SetString("DailyActivityDate", DateTime.Today.AddDays(-1).ToString());
				// This is a claim record for mission 1 in the comma-ended form, dated yesterday,
				// so launching must discard it.
				PlayerData.SetString("DailyActivityRecordGot", "1,");
				PlayerData.SetInt(UIDailyMissionMgr.Key5, 3);
			});
			Assert.Empty(UIDailyMissionMgr.Instance._recordGot);
			Assert.Equal(0, PlayerData.GetInt(UIDailyMissionMgr.Key5));
			Assert.Equal(5, PlayerPrefs.GetInt(UIDailyMissionMgr.Key_FreeDailyGoldNum));
		}

		[Fact]
		public void OnlineScoreOf3500CompletesMissionFiveAndMidnightWithTheMenuOpenClearsTheClaim()
		{
			// Fifty gold lets OnClickZaixian start an online match; with fewer coins it opens the
			// top-up window instead (see NetTests).
			Menu(() => PlayerData.SetInt("Gold", 50));
			Host.Run("send StartPage OnClickZaixian");
			Host.Run("wait 6");
			// 3610 clears the 3500 that mission 5 needs, and a timer of 2 s followed by "wait 5"
			// lets the round end on its own.
			Player.Instance.Score = 3610;
			UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().timerSec = 2f;	// the round's last seconds
			Host.Run("wait 5");
			Host.Run("send SavemePage OnlineFinishSureClick");
			Host.Run("wait 5");
			Host.Run("send StartPage OnDailyMissonBtnClick");
			Assert.Equal("领取", Text("DailyMission(Clone)/Mission5/btnLabel"));
			Host.Run("send DailyMission(Clone)/Mission5/btn OnClick");
			Assert.Equal(5, JewelMgr.Instance.jewel);
			Host.Run("send DailyMission(Clone) OnExitBtnClick");
			// This writes the manager's private mDate back one day. The frame that follows then
			// sees a date change while the menu is still open.
			typeof(UIDailyMissionMgr).GetField("mDate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.SetValue(UIDailyMissionMgr.Instance, DateTime.Today.AddDays(-1));	// the clock passes midnight
			Frames(1);
			Host.Run("send StartPage OnDailyMissonBtnClick");
			Assert.Equal("未完成", Text("DailyMission(Clone)/Mission5/btnLabel"));	// not 已领 from yesterday's claim
		}

		/// <summary>The path of a skin tile's button (btn or setskinBtn), for a tap: the tiles share one name.</summary>
		static string Button(bool owned, int id, string button)
		{
			// The loop has no bound. When no tile has the id, Host.Find returns null and
			// .transform throws, which ends the test instead of the loop. Tiles are told apart by
			// the "#n" suffix, which selects the nth child sharing the name.
			for (int n = 1; ; n++)
			{
				string path = (owned ? "Have" : "NotHave") + "/Item(Clone)/" + button + "#" + n;
				if (Host.Find(path).transform.parent.GetComponent<UIStoreItem>().id == id) return path;
			}
		}

		[Fact]
		public void SkinIsBoughtWithJewelsThenEquippedAndWeaponsListed()
		{
			Menu(() => PlayerData.SetInt("Jewel", 40));
			Host.Run("send StartPage OnSkinBtnClick");
			Host.Run("send StoreWindow(Clone)/Skin OnSelectBtnClick");	// it opens on the owned grid: the unowned one
			Host.Run("send " + Button(false, 2, "unlockBtn") + " OnClick");
			Assert.Equal("登录7天后领取", Text("StoreWindow(Clone)/Skin/UnlockTip/Desc"));
			// Skin 11 costs 200 jewels against the 40 held, so nothing is spent or granted.
			Host.Run("send " + Button(false, 11, "btn") + " OnClick");	// 200 jewels: refused
			Assert.Equal(40, JewelMgr.Instance.jewel);
			Assert.False(UserInfo.HasBuyDict.ContainsKey(11));
			Assert.NotNull(Host.Find("Shop_StoreWindow(Clone)"));	// the jewel shop opens instead
			Host.Run("send StartPage OnSkinBtnClick");
			Host.Run("send StoreWindow(Clone)/Skin OnSelectBtnClick");
			// Buying skin 3 leaves 40 − 30 = 10 jewels; Frames(1) lets the award window open
			// before its name is read.
			Host.Run("send " + Button(false, 3, "btn") + " OnClick");	// 30 jewels
			Frames(1);
			Assert.Equal(10, JewelMgr.Instance.jewel);
			Assert.Equal("忍者", Text("AwardListWindow(Clone)/name"));
			Host.Run("send StoreWindow(Clone)/Skin OnSelectBtnClick");	// the owned grid
			// Two tiles remain, the starting skin and skin 3. Tiles from the grid built before the
			// purchase must not linger alongside them.
			Assert.Equal(2, Host.Find("StoreWindow(Clone)/Skin/Have").GetComponentsInChildren<UIStoreItem>().Length);	// the tiles from before the purchase are gone
			Host.Run("send " + Button(true, 3, "setskinBtn") + " OnClick");
			Assert.Equal(3, UserInfo.GetCurRoleId());
			Assert.Contains("已拥有2", Host.Show("StoreWindow(Clone)/Skin"));

			Host.Run("send StoreWindow(Clone)/Tabs/wuqi OnClick");
			Assert.Equal(10, Host.Find("StoreWindow(Clone)/Weapon/ScrollView").GetComponentsInChildren<UIWeaponItem>().Length);
			Assert.Contains("[\"火球\"]", Host.Show("StoreWindow(Clone)/Weapon"));
		}

		[Fact]
		public void SettingsSwitchAndNicknameRules()
		{
			Menu();
			Host.Run("send StartPage OnSettingBtnClick");
			Assert.Equal("开启", Text("SettingWindow(Clone)/Music/label"));
			Host.Run("send SettingWindow(Clone) SetMusic");
			Assert.Equal("关闭", Text("SettingWindow(Clone)/Music/label"));
			Assert.Equal("anniu_hui", Sprite("SettingWindow(Clone)/Music"));

			UIWindowMount.ChangeWindow(WindowID.BuildName);	// as a save without a name opens it
			Frames(1);
			UILabel name = Host.Find("BuildNameWindow(Clone)/Name").GetComponent<UILabel>();
			string before = UserInfo.AvatarName;
			// Both names are refused and the stored name stays as it was; the 13-character one is
			// one over the 12 that the reroll loop below accepts.
			foreach (string typed in new[] { "", "一二三四五六七八九十一二三" })	// empty, 13 characters
			{
				name.text = typed;
				Host.Run("send BuildNameWindow(Clone) OnSaveNameBtn");
				Assert.Equal(before, UserInfo.AvatarName);
			}
			while (name.text.Length > 12) Host.Run("send BuildNameWindow(Clone) OnRandomNameBtn");	// a roll equal to the last leaves the label as it is
			string random = name.text;
			Host.Run("send BuildNameWindow(Clone) OnSaveNameBtn");
			Assert.Equal(random, UserInfo.AvatarName);
			// The save started with no gold, so the 300 counted here is what naming paid.
			Assert.Equal(300, GoldMgr.Instance.coin);
			Assert.Null(Host.Find("BuildNameWindow(Clone)"));
			Assert.Equal(random, Text("StartPage/rolename"));
		}

		[Fact]
		public void FreeDailyGoldUntilUsedUpAndFreeChallengeCoin()
		{
			Menu();
			// This is set after the launch so the daily reset can't overwrite it. One use remains:
			// the first tap pays +20, and the second finds the count at 0 and shows the hint
			// instead.
			PlayerPrefs.SetInt(UIDailyMissionMgr.Key_FreeDailyGoldNum, 1);
			Host.Run("send StartPage OnFreeDailyGold");
			Assert.Equal(20, GoldMgr.Instance.coin);
			Assert.Equal("+20", Text("FreeDailyGoldWindow(Clone)/Num"));
			Host.Run("send FreeDailyGoldWindow(Clone) OnCloseButton");
			// One second passes so the free-gold window finishes closing before the next tap.
			Host.Run("wait 1");
			Host.Run("send StartPage OnFreeDailyGold");
			Assert.Equal(20, GoldMgr.Instance.coin);
			Assert.NotNull(Host.Find("HintTitleForFreeGold(Clone)"));

			Assert.NotNull(Host.Find("StartPage/freeChallengeCoin"));	// offered while stamina is 0
			Host.Run("send StartPage/freeChallengeCoin OnClick");
			Assert.Equal(1, SPPMgr.Instance.manual);
			Assert.NotNull(Host.Find("FreeChallengeCoins(Clone)"));
			// Host.Run throws ArgumentException when the path is missing, which shows the button
			// was removed after stamina rose to 1.
			Assert.Throws<ArgumentException>(() => Host.Run("send StartPage/freeChallengeCoin OnClick"));	// hidden once stamina is back
			Assert.Equal(1, SPPMgr.Instance.manual);
		}

		[Fact]
		public void ExitWindowCancelsOrQuits()
		{
			Menu();
			Host.Run("key Escape");	// the phone's back key
			Host.Run("send ExitWindow(Clone) OnCancleBtnClick");
			Assert.Null(Host.Find("ExitWindow(Clone)"));
			Host.Run("key Escape");
			Host.Run("send ExitWindow(Clone) OnSureBtnClick");
			Assert.True(PlayerLoop.QuitRequested);
		}

		[Fact]
		public void SpendingRefusesMoreThanHeldAndLeavesItUnchanged()
		{
			// No launch happens here; the save is loaded and both managers are initialised by
			// hand, so both start from zero.
			PlayerData.Load("Bomberman");
			GoldMgr.Instance.Init(); JewelMgr.Instance.Init();
			GoldMgr.Instance.AddCoins(50);
			JewelMgr.Instance.AddJewel(10);
			Assert.False(GoldMgr.Instance.SpendCoins(51));
			Assert.True(GoldMgr.Instance.SpendCoins(50));
			Assert.False(JewelMgr.Instance.SpendJewel(11));
			Assert.Equal(10, JewelMgr.Instance.jewel);
			Assert.True(JewelMgr.Instance.SpendJewel(10));
			Assert.Equal(0, GoldMgr.Instance.coin + JewelMgr.Instance.jewel);
			// Coin is 0 after spending 50, and adding 2,000,000 stops at the 999999 cap instead of
			// overflowing the display.
			GoldMgr.Instance.AddCoins(2000000);
			Assert.Equal(999999, GoldMgr.Instance.coin);
		}
	}
}
