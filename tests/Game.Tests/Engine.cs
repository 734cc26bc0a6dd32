using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Each test starts from an empty engine and a save folder of its own.</summary>
	public abstract class EngineTest : IDisposable
	{
		protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		protected EngineTest()
		{
			PlayerLoop.Reset();
			PlayerPrefs.Folder = saveDir;
		}

		protected static void Frames(int n)
		{
			for (int i = 0; i < n; i++) PlayerLoop.Step();
		}

		protected static void Seconds(float s) => Frames((int)Math.Ceiling(s / PlayerLoop.FrameTime));

		/// <summary>Writes a save as a returning player's (tutorial done, named), then launches the game on it.</summary>
		protected static void LaunchReturningPlayer(Action prepare = null)
		{
			PlayerData.Load("Bomberman");
			PlayerData.SetBool(MapMgr.Key_TrainFlag, true);
			PlayerData.SetString(MapMgr.Key_BuildName, "KeyBuildName");
			prepare?.Invoke();
			PlayerData.CheckSave();
			GoldMgr.Instance.Init(); JewelMgr.Instance.Init(); SPPMgr.Instance.Init();	// the wallet outlives a test; a new launch reads it afresh
			Host.Start();
		}

		public void Dispose()
		{
			PlayerLoop.Reset();
			if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
		}
	}
}
