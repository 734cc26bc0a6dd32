using UnityEngine;

public static partial class Scenes
{
	/// <summary>The objects of the services the menu talks to (server login, billing, analytics, gift packs).</summary>
	static void StartSceneServices(Transform uiRoot)
	{
	}

	/// <summary>The service objects the match reaches.</summary>
	static void MatchSceneServices(Transform uiRoot)
	{
	}
}
