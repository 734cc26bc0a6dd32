using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "1": the match; Player.Start builds the map MapMgr.Instance.index names.</summary>
	static void Match()
	{
		GameObject manager = Obj("UIManager", null, typeof(UIManager));
		GameObject root = Obj("UI Root", null);
		MatchSceneServices(root.transform);
	}
}
