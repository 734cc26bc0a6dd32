using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class StartTests : EngineTest
	{
		[Fact]
		public void FirstRunGoesFromSplashToTheTutorial()
		{
			Host.Start();
			Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
			Seconds(4.2f);
			Assert.NotNull(Host.Find("LoadingWindow(Clone)"));
			Seconds(5f);
			Assert.Equal("1", SceneManager.GetActiveScene().name);
			Assert.Equal(4, MapMgr.Instance.index);
		}

		[Fact]
		public void LaterRunGoesFromSplashToTheMenu()
		{
			Host.Start();
			Seconds(4.2f);	// the first run sets the tutorial flag
			Seconds(5f);
			PlayerLoop.Reset();
			PlayerPrefs.Folder = saveDir;	// the same save, read again as a new launch would

			Host.Start();
			Seconds(4.2f);
			Assert.Equal("startScene", SceneManager.GetActiveScene().name);
			Assert.Contains(UserInfo.AvatarName, Host.Show("StartPage"));
		}
	}
}
