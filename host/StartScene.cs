using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>startScene: the main menu.</summary>
	static void StartScene()
	{
		// Starts before the unlock panels, so the first visit shows the naming window alone and the sign-in window from the next visit on.
		Obj("DailySignInSystem", null, typeof(DailySignInSystem));
		GameObject manager = Obj("UIManager", null, typeof(UIManager));
		None(manager.GetComponent<UIManager>(), "zhandanren_logo2", "easyTouch", "ingamePage", "bullseye", "bloodStripsPage",
			"rewardPage", "onevonerewardPage", "savemePage", "optionPage", "trainWindow", "confList");
		Obj("SceneType", null, typeof(SceneType));
		GameObject root = Obj("UI Root", null);

		// The reward popup starts before the page, so its own Start (which hides it) runs before any award shows.
		GameObject awards = Obj("AwardListMgr", root.transform, typeof(UIAwardListMgr));
		var popup = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Windows/AwardListWindow"), root.transform);
		InspectorField(awards.GetComponent<UIAwardListMgr>(), "window", popup.GetComponent<UIAwardListWindow>());

		foreach (UnLockType t in new[] { UnLockType.UnlockOffline, UnLockType.UnlockOnline, UnLockType.UnlockOnevone })
			InspectorField(Obj(t.ToString(), root.transform, typeof(FirstEnterStartScene)).GetComponent<FirstEnterStartScene>(), "type", t);

		GameObject start = Obj("StartPage", root.transform, typeof(UIStartPage));
		manager.GetComponent<UIManager>().startPage = start;
		var page = start.GetComponent<UIStartPage>();
		page.ranklistLeft = new List<UISprite>();
		for (int i = 0; i < 4; i++) page.ranklistLeft.Add(Obj("RankHead" + (i + 1), start.transform, typeof(UISprite)).GetComponent<UISprite>());
		InspectorField(page, "hintTitleForFreeGold", Resources.Load("Prefabs/UI/HintTitleForFreeGold"));
		page.UnlockTip = Obj("UnlockTip", start.transform);	// its text sits on it, so hiding the tip hides the text
		page.unlockTipLabel = Obj("label", page.UnlockTip.transform, typeof(UILabel)).GetComponent<UILabel>();
		page.freeChallengeCoin = Obj("freeChallengeCoin", start.transform, typeof(UIButton));	// shown only while stamina is 0
		page.freeChallengeCoin.GetComponent<UIButton>().onClick.Add(new EventDelegate { target = start, method = "OnFreeChallengeCoins" });
		UIShopItem[] shop = Resources.Load<UIShopStoreWindow>("Prefabs/Windows/Shop_StoreWindow").shopItem;
		InspectorField(page, "uiShopItem", new[] { shop[0], shop[1], null, shop[2], shop[3], shop[4], shop[5] });	// indexed by restored purchase code - 1 (the pay ids); code 3, a match's gift pack, is not restored here

		Obj("WindowMount", root.transform, typeof(UIWindowMount));
		Obj("DlgMount", root.transform, typeof(UIDlgMount));
		Obj("DailyMissionMgr", null, typeof(UIDailyMissionMgr));
		ModelMgr();
		StartSceneServices(root.transform);
	}
}
