/*
 * Checks PlayerData's save string under the "Bomberman" PlayerPrefs key. Values must survive a
 * reload, the stored text must not show them in plain form, and malformed entries are dropped. Two
 * other tests check that UserInfo's profile survives a reload and that ConfigUserInfo.resetData
 * builds its table from string rows.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SaveTests : EngineTest
	{
		[Fact]
		public void PlayerDataRoundTripsThroughPlayerPrefsEncrypted()
		{
			PlayerData.Load("Bomberman");
			PlayerData.SetInt("Gold", 1234);
			PlayerData.SetString("Name", "Tester");
			PlayerData.SetBool("Sound", true);
			PlayerData.CheckSave();

			string stored = PlayerPrefs.GetString("Bomberman");
			Assert.NotEmpty(stored);
			Assert.DoesNotContain("Tester", stored);

			PlayerPrefs.Folder = saveDir;	// read back from the file
			PlayerData.Load("Bomberman");
			Assert.Equal(1234, PlayerData.GetInt("Gold"));
			Assert.Equal("Tester", PlayerData.GetString("Name"));
			Assert.True(PlayerData.GetBool("Sound"));
		}

		[Fact]
		public void WrongShapedEntryIsSkipped()
		{
			PlayerData.Load("Bomberman");
			// Gold has two fields after |#| and loads as 50. Lv has three and is skipped, so the
			// −1 default returns. broken has no |#| and is dropped. Name, with a single field,
			// still reads as "7".
			PlayerPrefs.SetString("Bomberman", PlayerData.Encrypt("Gold|#|1|^|50|*|broken|*|Lv|#|1|^|2|^|3|*|Name|#|7"));
			PlayerData.Load("Bomberman");
			Assert.Equal(50, PlayerData.GetInt("Gold"));
			Assert.Equal(-1, PlayerData.GetInt("Lv", -1));
			Assert.Equal("7", PlayerData.GetString("Name"));
			Assert.False(PlayerData.GetDictData().ContainsKey("broken"));
		}

		[Fact]
		public void ProfileSurvivesReadPlayerDataAfterSave()
		{
			PlayerData.Load("Bomberman");
			UserInfo.ReadPlayerData();
			UserInfo.SetAvatarName("Hero");
			Assert.True(UserInfo.OnBuyRole(3));
			// Buying an owned role again returns false.
			Assert.False(UserInfo.OnBuyRole(3));
			UserInfo.SetCurRoleId(3);
			PlayerData.CheckSave();

			// The name is changed in memory only after the save; reloading restores "Hero".
			UserInfo.SetAvatarName("Other");
			PlayerData.Load("Bomberman");
			UserInfo.ReadPlayerData();
			Assert.Equal("Hero", UserInfo.AvatarName);
			Assert.Equal(3, UserInfo.GetCurRoleId());
			Assert.True(UserInfo.HasBuyDict.ContainsKey(3));
		}

		[Fact]
		public void ConfigTableIsFilledByResetDataRows()
		{
			var config = ScriptableObject.CreateInstance<ConfigUserInfo>();
			config.resetData(new List<List<string>>
			{
				new List<string> { "1", "Bomber", "juese_1", "0" },
				new List<string> { "2", "Ninja", "juese_2", "300" },
				new List<string> { "2", "Ninja2", "juese_2", "400" },
			});
			// The two rows with id 2 make one entry, and the later row's cost of 400 wins.
			Assert.Equal(2, config.list.Count);
			Assert.Equal(400, config.__dict[2].cost);
			Assert.False(config.isCreate);
		}
	}
}
