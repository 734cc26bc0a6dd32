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

		public void Dispose()
		{
			PlayerLoop.Reset();
			if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true);
		}
	}
}
