using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Where NetIO connects, "host:port": the host's setting from GAME_GATEWAY.</summary>
	public static string Gateway = Environment.GetEnvironmentVariable("GAME_GATEWAY") ?? "127.0.0.1:9702";

	/// <summary>
	/// The objects of the services the menu talks to: server login, analytics and the gateway. LoginGlobe and
	/// AnalyticsMgr keep themselves across scenes, so they are made on the first visit only. PayControl and
	/// giftControl make themselves when first used (PayControl on a GameObject named "PayControl", which the
	/// Java side's callbacks name).
	/// </summary>
	static void StartSceneServices(Transform uiRoot)
	{
		if (GameObject.Find("LoginGlobe") == null)
		{
			Obj("LoginGlobe", null, typeof(LoginGlobe)).GetComponent<LoginGlobe>().Serverurl = Host.ServerUrl;
			Obj("AnalyticsMgr", null, typeof(AnalyticsMgr));
		}
		string[] gateway = Gateway.Split(':');
		NetIO.ip = gateway[0];
		NetIO.port = int.Parse(gateway[1]);
		Obj("NetMessageUtil", null, typeof(NetMessageUtil), typeof(GateWayHandler));
	}

	/// <summary>The service objects the match reaches: the mount of the gift-pack dialogs.</summary>
	static void MatchSceneServices(Transform uiRoot)
	{
		Obj("DlagMount", uiRoot, typeof(UIDlgMount));	// the name UIRewardPageOnevone finds it by
	}
}
