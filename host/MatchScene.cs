/*
 * Builds the match scene in code: a UIManager object first, then the player, the UI tree, the HP
 * canvas, the move stick, the camera, the managers and the tutorial objects, each from a JSON text
 * through Serialization.Build. Match then sets the links that run between those separate trees:
 * UIManager's pages, the shared HP bar parent, the two sticks and the tutorial bots. Every Build
 * must therefore come before the wiring that looks up its result. Thumb acts as a finger on a
 * stick: scripted commands set the stick's axes and, where a target is set, pass the same vector
 * to PlayerMove.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "1": the match; Player.Start builds the map MapMgr.Instance.index names.</summary>
	static void Match()
	{
		// UIManager is created bare; its page and stick fields are filled only after the UI and
		// stick trees exist further down.
		GameObject manager = Obj("UIManager", null, typeof(UIManager));
		// The player's scripts start first (the project's Script Execution Order): Player.Start sets the
		// scene type through MapMgr.GenerateMap before UIInGamePage.Start fills the reels by it.
		GameObject player = Serialization.Build(PlayerJson);
		// The UI Root tree: its top-level children are the pages looked up by name below, so a
		// page renamed in MatchUI must also be renamed in those Find calls.
		GameObject root = Serialization.Build(MatchUI);
		// Kept for its Bars child, which becomes the single parent of HP bars for both the in-game
		// page and HpBarAndTextManager.
		GameObject hpBars = Serialization.Build(HpBars);
		// Kept whole: UIManager takes the EasyTouch root, and the move stick is found under it by
		// the name MoveStick.
		GameObject sticks = Serialization.Build(Sticks);
		GameObject camera = Serialization.Build(MainCamera);
		// Its result is not kept; HpBarAndTextManager is reached later through GameObject.Find,
		// which can only succeed once this Build has run.
		Serialization.Build(Managers);
		// Kept as the parent of the tutorial bots and as the holder of the TrainMgr they are
		// handed to.
		GameObject train = Serialization.Build(Train);

		UIManager ui = manager.GetComponent<UIManager>();
		Transform r = root.transform;
		// Transform.Find returns null for a missing name, so each of these lines fails on
		// .gameObject if MatchUI lacks the node; every name here is a direct child of UI Root.
		ui.ingamePage = r.Find("IngamePage").gameObject;
		ui.bloodStripsPage = r.Find("BloodStripsPage").gameObject;
		ui.rewardPage = r.Find("RewardPage").gameObject;
		ui.onevonerewardPage = r.Find("OnevoneRewardPage").gameObject;
		ui.savemePage = r.Find("SavemePage").gameObject;
		ui.optionPage = r.Find("OptionPage").gameObject;
		// bullseye takes the Shengjila node, which MatchUI builds inactive and without components.
		ui.bullseye = r.Find("Shengjila").gameObject;
		// Unlike the fields above, trainWindow holds the UITrainWindow component rather than its
		// GameObject.
		ui.trainWindow = r.Find("TrainWindow").GetComponent<UITrainWindow>();
		ui.easyTouch = sticks;
		r.Find("TrainWindow/finishGuide").GetComponent<UITrainTypeID>().type = TrainType.Finish;	// the loader reads "type" as the component's class
		None(ui, "zhandanren_logo2", "startPage", "confList");
		// The in-game page and HpBarAndTextManager get the same Bars object, so HP bars made
		// through either path sit together under HpCanvas.
		r.Find("IngamePage").GetComponent<UIInGamePage>().hpBarParent = hpBars.transform.Find("Bars").gameObject;
		// Relies on the Managers tree built above being active, since GameObject.Find skips
		// inactive objects and returns null when nothing matches.
		HpBarAndTextManager bars = GameObject.Find("HpBarAndTextManager").GetComponent<HpBarAndTextManager>();
		bars.HpBarUGUIParent = hpBars.transform.Find("Bars").gameObject;

		// PlayerMove sits on the player's PlayerMove child, not on the root, hence the search
		// through children.
		PlayerMove move = player.GetComponentInChildren<PlayerMove>();
		// MoveStick carries both the EasyTouch joystick and a Thumb; this line links the joystick
		// to the mover, and the next line links it to the player's root transform.
		move.etcj = sticks.transform.Find("MoveStick").GetComponent<ETCJoystick>();
		move.etcj.controlled = player.transform;
		// The fire stick lives in the NGUI tree, not under EasyTouch, so it is looked up through
		// the IngamePage path.
		move.joy = r.Find("IngamePage/FireStick").GetComponent<Joystick>();
		// Only the move stick's Thumb gets a target; the FireStick Thumb keeps the null target
		// from MatchUI, so a Hold or Toward sent to it only sets that stick's Joystick axis.
		sticks.transform.Find("MoveStick").GetComponent<Thumb>().target = move;
		// The method is given by name as a string, so the compiler does not catch a rename of
		// OnAccelerate.
		r.Find("IngamePage/Accel").GetComponent<UIButton>().onClick.Add(new EventDelegate { target = move.gameObject, method = "OnAccelerate" });	// the boost button

		// The tutorial's fighters are the bot prefab placed in the scene under TrainMgr.
		var ais = new System.Collections.Generic.List<GameObject>();
		// Three bots in a row 6 units apart, at x 0, 6 and -6, all at z -208, which is 8 units
		// along z from the tutorial map's centre at z -200.
		foreach (var (name, pos) in new[] { ("ai1", new Vector3(0f, 0f, -208f)), ("ai2", new Vector3(6f, 0f, -208f)), ("ai3", new Vector3(-6f, 0f, -208f)) })
		{
			// Parented under TrainMgr, with the position set afterwards in world space, so
			// TrainMgr's own position does not shift the bots; a missing prefab makes
			// Resources.Load return null and Instantiate throw.
			var ai = (GameObject)Object.Instantiate(Resources.Load("Prefabs/AI/AIPlayer"), train.transform);
			// Drops the (Clone) suffix that Instantiate adds, so all three bots share the name
			// AIPlayer and a lookup by name cannot tell them apart.
			ai.name = "AIPlayer";
			ai.transform.position = pos;
			// Left inactive here, so they neither run scripts nor show until something activates
			// them.
			ai.SetActive(false);
			ais.Add(ai);
		}
		// The middle bot at x 0 becomes TrainMgr's single ai1, and the two at x 6 and -6 become
		// its aiList.
		InspectorField(train.GetComponent<TrainMgr>(), "ai1", ais[0]);
		InspectorField(train.GetComponent<TrainMgr>(), "aiList", new System.Collections.Generic.List<GameObject> { ais[1], ais[2] });
		MatchSceneServices(r);
		Obj("WindowMount", r, typeof(UIWindowMount));	// the revive page and the option page open the shop windows
		ModelMgr();
	}

	const string MatchUI = """
	{ "name": "UI Root", "layer": 5, "children": [
	  { "name": "IngamePage", "components": [ { "type": "UIInGamePage",
	      "proBar_exp": "#IngamePage/Exp", "proBar_label": "#IngamePage/Exp/Lv",
	      "label_bullet": "#IngamePage/Bullets/Count", "shootfill": "#IngamePage/Bullets/Fill",
	      "accelfill": "#IngamePage/Accel/Fill", "accelButton": "#IngamePage/Accel",
	      "ranks": [ "#IngamePage/Rank/1", "#IngamePage/Rank/2", "#IngamePage/Rank/3", "#IngamePage/Rank/4", "#IngamePage/Rank/5" ],
	      "rankPlayer": "#IngamePage/Rank/Me",
	      "hint_GO": "#IngamePage/Hint", "hint_animator": "#IngamePage/Hint",
	      "hint_sprite": [ "#IngamePage/Hint/0", "#IngamePage/Hint/1", "#IngamePage/Hint/2", "#IngamePage/Hint/3", "#IngamePage/Hint/4", "#IngamePage/Hint/5" ],
	      "BulletLackTip": "#IngamePage/BulletLackTip",
	      "BulletList": [ "#IngamePage/Bullets/Icons/0", "#IngamePage/Bullets/Icons/1", "#IngamePage/Bullets/Icons/2", "#IngamePage/Bullets/Icons/3", "#IngamePage/Bullets/Icons/4",
	        "#IngamePage/Bullets/Icons/5", "#IngamePage/Bullets/Icons/6", "#IngamePage/Bullets/Icons/7", "#IngamePage/Bullets/Icons/8", "#IngamePage/Bullets/Icons/9",
	        "#IngamePage/Bullets/Icons/10", "#IngamePage/Bullets/Icons/11", "#IngamePage/Bullets/Icons/12", "#IngamePage/Bullets/Icons/13", "#IngamePage/Bullets/Icons/14",
	        "#IngamePage/Bullets/Icons/15", "#IngamePage/Bullets/Icons/16", "#IngamePage/Bullets/Icons/17", "#IngamePage/Bullets/Icons/18", "#IngamePage/Bullets/Icons/19" ],
	      "UpgradeButton": "#IngamePage/Upgrade", "Proptip": "#IngamePage/PropTip",
	      "playername": "#IngamePage/Duel/PlayerName", "playerkill": "#IngamePage/Duel/PlayerKill", "ainame": "#IngamePage/Duel/AIName", "aikill": "#IngamePage/Duel/AIKill",
	      "hintFailWindow": "#IngamePage/HintFail", "hintFailLabel": "#IngamePage/HintFail/Label",
	      "updateBtn": "#IngamePage/UpdateBtn", "hintToSkillsRefresh": "#IngamePage/SkillsRefresh",
	      "aiPlayer": null, "onevonerecevive": "#IngamePage/OnevoneRecevive" } ],
	    "children": [
	      { "name": "Exp", "components": [ { "type": "UIProgressBar" } ], "children": [ { "name": "Lv", "components": [ { "type": "UILabel" } ] } ] },
	      { "name": "Timer", "components": [ { "type": "UILabel" } ] },
	      { "name": "Bullets", "children": [
	        { "name": "Count", "components": [ { "type": "UILabel" } ] },
	        { "name": "Fill", "components": [ { "type": "UISprite", "spriteName": "shootfill" } ] },
	        { "name": "Icons", "children": [ { "name": "0" }, { "name": "1" }, { "name": "2" }, { "name": "3" }, { "name": "4" }, { "name": "5" }, { "name": "6" },
	          { "name": "7" }, { "name": "8" }, { "name": "9" }, { "name": "10" }, { "name": "11" }, { "name": "12" }, { "name": "13" }, { "name": "14" },
	          { "name": "15" }, { "name": "16" }, { "name": "17" }, { "name": "18" }, { "name": "19" } ] } ] },
	      { "name": "Accel", "components": [ { "type": "UIButton" } ], "children": [ { "name": "Fill", "components": [ { "type": "UISprite", "spriteName": "accelfill" } ] } ] },
	      { "name": "Rank", "children": [
	        { "name": "1", "active": false, "components": [ { "type": "UIInGameRank", "label": [ "#IngamePage/Rank/1/No", "#IngamePage/Rank/1/Name", "#IngamePage/Rank/1/Score" ] } ],
	          "children": [ { "name": "No", "components": [ { "type": "UILabel" } ] }, { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "2", "active": false, "components": [ { "type": "UIInGameRank", "label": [ "#IngamePage/Rank/2/No", "#IngamePage/Rank/2/Name", "#IngamePage/Rank/2/Score" ] } ],
	          "children": [ { "name": "No", "components": [ { "type": "UILabel" } ] }, { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "3", "active": false, "components": [ { "type": "UIInGameRank", "label": [ "#IngamePage/Rank/3/No", "#IngamePage/Rank/3/Name", "#IngamePage/Rank/3/Score" ] } ],
	          "children": [ { "name": "No", "components": [ { "type": "UILabel" } ] }, { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "4", "active": false, "components": [ { "type": "UIInGameRank", "label": [ "#IngamePage/Rank/4/No", "#IngamePage/Rank/4/Name", "#IngamePage/Rank/4/Score" ] } ],
	          "children": [ { "name": "No", "components": [ { "type": "UILabel" } ] }, { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "5", "active": false, "components": [ { "type": "UIInGameRank", "label": [ "#IngamePage/Rank/5/No", "#IngamePage/Rank/5/Name", "#IngamePage/Rank/5/Score" ] } ],
	          "children": [ { "name": "No", "components": [ { "type": "UILabel" } ] }, { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "Me", "components": [ { "type": "UIInGameRank", "label": [ "#IngamePage/Rank/Me/No", "#IngamePage/Rank/Me/Name", "#IngamePage/Rank/Me/Score" ] } ],
	          "children": [ { "name": "No", "components": [ { "type": "UILabel" } ] }, { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] } ] },
	      { "name": "Hint", "active": false, "components": [ { "type": "Animator" } ], "children": [
	        { "name": "0", "components": [ { "type": "UISprite" } ] }, { "name": "1", "components": [ { "type": "UISprite" } ] }, { "name": "2", "components": [ { "type": "UISprite" } ] },
	        { "name": "3", "components": [ { "type": "UISprite" } ] }, { "name": "4", "components": [ { "type": "UISprite" } ] }, { "name": "5", "components": [ { "type": "UISprite" } ] } ] },
	      { "name": "BulletLackTip", "active": false },
	      { "name": "Upgrade", "components": [ { "type": "TweenPosition", "eventReceiver": null, "to": [ 0, 0, 0 ], "from": [ 0, -300, 0 ], "duration": 0.3 },
	          { "type": "UIUpgradeButton", "grid1": "#IngamePage/Upgrade/Reel1/Grid", "grid2": "#IngamePage/Upgrade/Reel2/Grid", "grid3": "#IngamePage/Upgrade/Reel3/Grid",
	            "tweenPos": "#IngamePage/Upgrade", "uiInGamePage": "#IngamePage",
	            "autorun": [ "#IngamePage/Upgrade/Reel1", "#IngamePage/Upgrade/Reel2", "#IngamePage/Upgrade/Reel3" ],
	            "Upgrade": [ "@Prefabs/UI/Upgrade/ShootDis", "@Prefabs/UI/Upgrade/ShootRange", "@Prefabs/UI/Upgrade/ShieldAround", "@Prefabs/UI/Upgrade/Crit",
	              "@Prefabs/UI/Upgrade/Shield", "@Prefabs/UI/Upgrade/Xuanzhuanfeibiao", "@Prefabs/UI/Upgrade/ShootSpeed", "@Prefabs/UI/Upgrade/Hp",
	              "@Prefabs/UI/Upgrade/Defense", "@Prefabs/UI/Upgrade/Jifenzengjia", "@Prefabs/UI/Upgrade/Biandabocai", "@Prefabs/UI/Upgrade/Chuangqiangshu",
	              "@Prefabs/UI/Upgrade/Citie", "@Prefabs/UI/Upgrade/Xiaogenban", "@Prefabs/UI/Upgrade/Xixuedafa", "@Prefabs/UI/Upgrade/IsThroughWall" ],
	            "ChangeWeapon": [ "@Prefabs/UI/ChangeWeapon/Bomb", "@Prefabs/UI/ChangeWeapon/Arrow", "@Prefabs/UI/ChangeWeapon/Bullet", "@Prefabs/UI/ChangeWeapon/Dart",
	              "@Prefabs/UI/ChangeWeapon/RayGun", "@Prefabs/UI/ChangeWeapon/Jiguangqiang", "@Prefabs/UI/ChangeWeapon/Diandanqiang", "@Prefabs/UI/ChangeWeapon/Duqidan",
	              "@Prefabs/UI/ChangeWeapon/Huoyaoping", "@Prefabs/UI/ChangeWeapon/Huoqiu" ] } ],
	        "children": [
	          { "name": "Reel1", "components": [ { "type": "UIScrollView" }, { "type": "ScrollViewAutoRun", "uiscrollview": "#IngamePage/Upgrade/Reel1" } ], "children": [ { "name": "Grid", "components": [ { "type": "UIGrid" } ] } ] },
	          { "name": "Reel2", "components": [ { "type": "UIScrollView" }, { "type": "ScrollViewAutoRun", "uiscrollview": "#IngamePage/Upgrade/Reel2" } ], "children": [ { "name": "Grid", "components": [ { "type": "UIGrid" } ] } ] },
	          { "name": "Reel3", "components": [ { "type": "UIScrollView" }, { "type": "ScrollViewAutoRun", "uiscrollview": "#IngamePage/Upgrade/Reel3" } ], "children": [ { "name": "Grid", "components": [ { "type": "UIGrid" } ] } ] } ] },
	      { "name": "PropTip", "components": [ { "type": "TweenScale", "eventReceiver": null, "from": [ 0, 0, 0 ], "to": [ 1, 1, 1 ], "duration": 0.3 },
	          { "type": "PropTip", "PropName": "#IngamePage/PropTip/Name", "PropIntroduce": "#IngamePage/PropTip/Introduce" } ],
	        "children": [ { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Introduce", "components": [ { "type": "UILabel" } ] } ] },
	      { "name": "Duel", "children": [ { "name": "PlayerName", "components": [ { "type": "UILabel" } ] }, { "name": "PlayerKill", "components": [ { "type": "UILabel" } ] },
	        { "name": "AIName", "components": [ { "type": "UILabel" } ] }, { "name": "AIKill", "components": [ { "type": "UILabel" } ] } ] },
	      { "name": "HintFail", "active": false, "children": [ { "name": "Label", "components": [ { "type": "UILabel" } ] } ] },
	      { "name": "UpdateBtn", "children": [ { "name": "hint" } ] },
	      { "name": "SkillsRefresh", "active": false },
	      { "name": "OnevoneRecevive", "active": false, "components": [ { "type": "OnevoneRecevive" } ] },
	      { "name": "FireStick", "components": [ { "type": "Joystick", "thumb": "#IngamePage/FireStick/Thumb" }, { "type": "Thumb", "target": null } ],
	        "children": [ { "name": "Thumb", "components": [ { "type": "UISprite", "spriteName": "liang" } ] } ] } ] },
	  { "name": "BloodStripsPage", "components": [ { "type": "UIBloodStripsPage", "bsPrefabs": null, "bs_AI": [], "bs_RandomGift": [] } ] },
	  { "name": "Shengjila", "active": false },
	  { "name": "TrainWindow", "components": [ { "type": "UITrainWindow" } ], "children": [
	    { "name": "HandGuide", "active": false }, { "name": "MoveGuide", "active": false }, { "name": "ShootGuide", "active": false },
	    { "name": "BulletUIGuide", "active": false }, { "name": "bloodGuide", "active": false }, { "name": "acceleGuide", "active": false },
	    { "name": "leaveAwayGuide", "active": false }, { "name": "energyGuide", "active": false }, { "name": "LvUpGuide", "active": false },
	    { "name": "awardGuide", "active": false }, { "name": "finishGuide", "active": false, "components": [ { "type": "UITrainTypeID" } ] } ] },
	  { "name": "RewardPage", "active": false, "components": [ { "type": "TweenScale", "eventReceiver": null }, { "type": "UIRewardPage", "tweens": "#RewardPage", "rankInfos": [], "sprites": [] } ] },
	  { "name": "OnevoneRewardPage", "active": false, "components": [ { "type": "TweenScale", "eventReceiver": null },
	      { "type": "UIRewardPageOnevone", "tweens": "#OnevoneRewardPage", "shibai": [], "icon": "#OnevoneRewardPage/Icon", "zuanshi": null, "name": null, "wansheng": null, "num": null,
	        "center": "#OnevoneRewardPage/Center", "playerpos": "#OnevoneRewardPage/Center/PlayerPos", "aipos": "#OnevoneRewardPage/Center/AIPos",
	        "resultLabal": "#OnevoneRewardPage/Center/Result", "resultIcon": "#OnevoneRewardPage/Center/Result/Icon", "resultReward": "#OnevoneRewardPage/Center/Result/Reward",
	        "reslts": [
	          { "vic": "#OnevoneRewardPage/Center/Player/Vic", "fail": "#OnevoneRewardPage/Center/Player/Fail", "tie": "#OnevoneRewardPage/Center/Player/Tie", "killnum": "#OnevoneRewardPage/Center/Player/Kill",
	            "score": "#OnevoneRewardPage/Center/Player/Score", "icon": "#OnevoneRewardPage/Icon", "name": "#OnevoneRewardPage/Center/Player/Name" },
	          { "vic": "#OnevoneRewardPage/Center/AI/Vic", "fail": "#OnevoneRewardPage/Center/AI/Fail", "tie": "#OnevoneRewardPage/Center/AI/Tie", "killnum": "#OnevoneRewardPage/Center/AI/Kill",
	            "score": "#OnevoneRewardPage/Center/AI/Score", "icon": "#OnevoneRewardPage/Center/AI/Icon", "name": "#OnevoneRewardPage/Center/AI/Name" } ] } ],
	    "children": [
	      { "name": "Icon", "components": [ { "type": "UISprite" } ] },
	      { "name": "Center", "active": false, "children": [
	        { "name": "Result", "components": [ { "type": "UILabel" } ], "children": [ { "name": "Icon", "components": [ { "type": "UISprite" } ] }, { "name": "Reward", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "Player", "children": [ { "name": "Vic", "active": false }, { "name": "Fail", "active": false }, { "name": "Tie", "active": false },
	          { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Kill", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "AI", "children": [ { "name": "Vic", "active": false }, { "name": "Fail", "active": false }, { "name": "Tie", "active": false }, { "name": "Icon", "components": [ { "type": "UISprite" } ] },
	          { "name": "Name", "components": [ { "type": "UILabel" } ] }, { "name": "Kill", "components": [ { "type": "UILabel" } ] }, { "name": "Score", "components": [ { "type": "UILabel" } ] } ] },
	        { "name": "PlayerPos", "components": [ { "type": "Transform", "localPosition": [ -200, 0, -100 ] } ] },
	        { "name": "AIPos", "components": [ { "type": "Transform", "localPosition": [ 200, 0, -100 ] } ] } ] } ] },
	  { "name": "SavemePage", "active": false, "components": [ { "type": "TweenScale", "eventReceiver": null }, { "type": "UISavemePage", "tweens": "#SavemePage", "reviveFight": [] } ],
	    "children": [ { "name": "b_sureBtn", "children": [ { "name": "hint", "components": [ { "type": "UILabel" } ] } ] } ] },
	  { "name": "OptionPage", "active": false, "components": [ { "type": "TweenScale", "eventReceiver": null },
	      { "type": "UIOptionPage", "tween": "#OptionPage", "ranName": null, "hint": null, "musicGO": "#OptionPage/Music", "soundGO": "#OptionPage/Sound", "shakeGO": "#OptionPage/Shake" } ],
	    "children": [
	      { "name": "Music", "components": [ { "type": "UISprite" } ], "children": [ { "name": "label", "components": [ { "type": "UILabel" } ] } ] },
	      { "name": "Sound", "components": [ { "type": "UISprite" } ], "children": [ { "name": "label", "components": [ { "type": "UILabel" } ] } ] },
	      { "name": "Shake", "components": [ { "type": "UISprite" } ], "children": [ { "name": "label", "components": [ { "type": "UILabel" } ] } ] } ] } ] }
	""";

	// The UGUI canvas the fighters' HP bars sit on (HpFollowUGUI reads the CanvasScaler two levels up).
	const string HpBars = """
	{ "name": "HpCanvas", "layer": 5, "components": [ { "type": "Canvas" }, { "type": "CanvasScaler" } ], "children": [ { "name": "Bars", "layer": 5 } ] }
	""";

	// EasyTouch's move stick; the host's Thumb holds it like a finger.
	const string Sticks = """
	{ "name": "EasyTouch", "children": [ { "name": "MoveStick", "components": [ { "type": "ETCJoystick" }, { "type": "Thumb", "target": null } ] } ] }
	""";

	/// <summary>
	/// Tagged MainCamera, the tag Camera.main looks for; CameraPlayer's StartPos sits 12 units up
	/// and 8 back along z.
	/// </summary>
	const string MainCamera = """
	{ "name": "Main Camera", "tag": "MainCamera", "components": [ { "type": "Camera" }, { "type": "CameraPlayer", "StartPos": [ 0, 12, -8 ] } ] }
	""";

	/// <summary>
	/// The root carries the colliders and the Player script and is tagged Player; its trigger box
	/// spans y 0 to 2, centred at 1 like the CharacterController. Player's layermask of 256 has
	/// only bit 8 set, so it selects layer 8 alone. Bomb, arrow and dart all leave from the one
	/// Muzzle node at (0, 1, 0.8). anim_2 to anim_4 each hold a Drop clip whose event fires 0.3
	/// seconds in, and the arrow and dart clips call the same OnDartArrowShoot with Arrow or Dart.
	/// HpPoint, 2.5 up, serves as both bloodPos and HpPoint. The shandian trigger box reaches from
	/// z 0 to 8 ahead.
	/// </summary>
	const string PlayerJson = """
	{ "name": "player", "tag": "Player", "components": [
	    { "type": "CharacterController", "center": [ 0, 1, 0 ] },
	    { "type": "BoxCollider", "isTrigger": true, "center": [ 0, 1, 0 ], "size": [ 1, 2, 1 ] },
	    { "type": "AudioSource" },
	    { "type": "PlayerTransmitter", "pointA": "#" },
	    { "type": "Player", "audios": "#", "ac_vectory": [ "win0", "win1", "win2" ], "playermove": "#PlayerMove", "layermask": { "value": 256 },
	      "eff_levup": "@Prefabs/effects/LevUp", "eff_bulle": "@Prefabs/effects/EatAccel", "eff_yellow": "@Prefabs/effects/EatBullet", "eff_red": "@Prefabs/effects/EatBlood",
	      "eff_blood": "@Prefabs/effects/Blood", "eff_smoke": "#Smoke", "Transmitter": "@Prefabs/prop/Transmitter", "bloodPos": "#HpPoint", "HpPoint": "#HpPoint",
	      "collider_citie": "#citie", "xiaogenban": "#xiaogenban", "Ghost": "#PlayerMove/Model", "jingangzhao_enable": "#jingangzhao",
	      "xixuePrefab": "@Prefabs/prop/xixue", "jingzhihudunPrefab": "@Prefabs/prop/jingangzhao_anniu", "xuanzhuanhuduanPrefab": "@Prefabs/prop/ShieldAround",
	      "xuanzhuanfeibiaoPrefab": "@Prefabs/prop/Xuanzhuanfeibiao", "Tombstone": "@Prefabs/prop/Tombstone",
	      "bullseye": null, "TrainJiantou": null, "hintFailPrefabs": null, "HpTextPos": null, "uibs": null, "xiaogenbanPos": "#RobotPos",
	      "HpBarUGUI": null, "HpBarSlider": null, "HpBarLabel": null } ],
	  "children": [
	    { "name": "PlayerMove", "components": [
	        { "type": "TweenScale", "duration": 0.5, "eventReceiver": "#PlayerMove", "callWhenFinished": "OnTweenScaleFinish" },
	        { "type": "PlayerMove", "anim": "#PlayerMove/Model", "model": "#PlayerMove/Model", "ts": "#PlayerMove", "listRender": [], "jiguang_bullet": null,
	          "thumb_image_liang": "liang", "thumb_image_hui": "hui", "shandian": "#PlayerMove/shandian",
	          "bombTrans": "#PlayerMove/Muzzle", "bombPos": "#PlayerMove/Muzzle", "gongjianPos": "#PlayerMove/Muzzle", "feibiaoPos": "#PlayerMove/Muzzle",
	          "WeaponPos_Gun": "#PlayerMove/WeaponPos_Gun",
	          "anim_2": { "name": "anim_2", "animationClips": [ { "name": "Drop", "events": [ { "functionName": "OnDropBomb1", "stringParameter": "", "time": 0.3 } ] } ] },
	          "anim_3": { "name": "anim_3", "animationClips": [ { "name": "Drop", "events": [ { "functionName": "OnDartArrowShoot", "stringParameter": "Arrow", "time": 0.3 } ] } ] },
	          "anim_4": { "name": "anim_4", "animationClips": [ { "name": "Drop", "events": [ { "functionName": "OnDartArrowShoot", "stringParameter": "Dart", "time": 0.3 } ] } ] } } ],
	      "children": [
	        { "name": "Model", "components": [ { "type": "Animator" }, { "type": "AfterImageEffects" }, { "type": "AIPlayerAnimator" } ] },
	        { "name": "Muzzle", "components": [ { "type": "Transform", "localPosition": [ 0, 1, 0.8 ] } ] },
	        // The laser's beam sits 1.7 under its gun (PlayerMove.OnChangeGun), so the gun's mount is 1.7 over the muzzle.
	        { "name": "WeaponPos_Gun", "components": [ { "type": "Transform", "localPosition": [ 0, 2.7, 0.8 ] } ] },
	        { "name": "shandian", "components": [ { "type": "BoxCollider", "isTrigger": true, "center": [ 0, 1, 4 ], "size": [ 1, 1, 8 ] },
	          { "type": "Shandian", "bloodeff": "@Prefabs/effects/Blood", "shandian": "#PlayerMove/shandian" } ] } ] },
	    { "name": "HpPoint", "components": [ { "type": "Transform", "localPosition": [ 0, 2.5, 0 ] } ] },
	    { "name": "RobotPos", "components": [ { "type": "Transform", "localPosition": [ 1, 0, -1 ] } ] },
	    { "name": "Smoke", "active": false },
	    { "name": "jingangzhao" },
	    { "name": "citie", "active": false, "components": [ { "type": "SphereCollider", "isTrigger": true, "radius": 3 } ] },
	    { "name": "xiaogenban", "active": false, "components": [ { "type": "NavMeshAgent" }, { "type": "Animation" }, { "type": "xiaogenban", "ani": "#xiaogenban", "jiguangPos": "#xiaogenban", "PlyaerGO": null, "jiguang": null } ] } ] }
	""";

	/// <summary>
	/// AiPlayerList names the same bot prefab eleven times, and both HP bar prefab fields load
	/// Prefabs/UI/HpBar, so the blue variant is the same prefab. Each SoundMgr entry pairs a sound
	/// with the clip of the same name. Match reaches HpBarAndTextManager in this tree by name, so
	/// that name must stay as written.
	/// </summary>
	const string Managers = """
	{ "name": "Managers", "children": [
	  { "name": "AIManager", "components": [ { "type": "AIManager", "Pos": [], "AIList": [], "PlayerPos": [], "AIDieList": [],
	      "AiPlayerList": [ "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer",
	        "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer", "@Prefabs/AI/AIPlayer" ] } ] },
	  { "name": "HpBarAndTextManager", "components": [ { "type": "HpBarAndTextManager", "HpBarUGUIParent": null,
	      "HpBarUGUINew": "@Prefabs/UI/HpBar", "HpBarUGUINew_Blue": "@Prefabs/UI/HpBar", "MonsterList": [] } ] },
	  { "name": "GlobalUIData", "components": [ { "type": "GlobalUIData" } ] },
	  { "name": "SoundMgr", "components": [ { "type": "SoundMgr", "EffectList": [ { "sound": "FirstBlood", "audio": "FirstBlood" }, { "sound": "DoubleKill", "audio": "DoubleKill" },
	      { "sound": "MultiKill", "audio": "MultiKill" }, { "sound": "UnStoppable", "audio": "UnStoppable" }, { "sound": "ShutDown", "audio": "ShutDown" } ] } ] } ] }
	""";

	// The tutorial's markers and pickups, placed around the tutorial map at (0, 0, -200).
	const string Train = """
	{ "name": "TrainMgr", "components": [ { "type": "TrainMgr", "jiantou": "#Line", "arrow": "#Line",
	    "move1": "#move1", "move2": "#move2", "move3": "#move3", "shoot1": "#shoot1", "shoot2": "#shoot2", "leaveAway": "#leaveAway",
	    "bulletList": [ "#bullet1", "#bullet2" ], "bloodList": [ "#blood1" ], "energyList": [ "#energy1" ], "awardList": [ "#award1" ] } ],
	  "children": [
	    { "name": "Line", "components": [ { "type": "MapLine" } ] },
	    { "name": "move1", "components": [ { "type": "Transform", "localPosition": [ 0, 0, -194 ] } ] },
	    { "name": "move2", "active": false, "components": [ { "type": "Transform", "localPosition": [ 6, 0, -194 ] } ] },
	    { "name": "move3", "active": false, "components": [ { "type": "Transform", "localPosition": [ 6, 0, -200 ] } ] },
	    { "name": "shoot1", "active": false, "tag": "Boom", "components": [ { "type": "Transform", "localPosition": [ 10, 0, -200 ] }, { "type": "BoxCollider", "isTrigger": true, "center": [ 0, 1, 0 ], "size": [ 1, 2, 1 ] },
	      { "type": "AudioSource" }, { "type": "BombWood", "BombEffects": "@Prefabs/effects/BombEffects", "BombExEff": "@Prefabs/effects/BombExEff", "BombAudioS": "#shoot1" } ] },
	    { "name": "shoot2", "active": false, "tag": "Boom", "components": [ { "type": "Transform", "localPosition": [ 10, 0, -196 ] }, { "type": "BoxCollider", "isTrigger": true, "center": [ 0, 1, 0 ], "size": [ 1, 2, 1 ] },
	      { "type": "AudioSource" }, { "type": "BombWood", "BombEffects": "@Prefabs/effects/BombEffects", "BombExEff": "@Prefabs/effects/BombExEff", "BombAudioS": "#shoot2" } ] },
	    { "name": "bullet1", "active": false, "components": [ { "type": "Transform", "localPosition": [ -4, 0.4, -200 ] }, { "type": "SphereCollider", "isTrigger": true }, { "type": "MapBall", "_ballType": "bullet" } ] },
	    { "name": "bullet2", "active": false, "components": [ { "type": "Transform", "localPosition": [ -6, 0.4, -200 ] }, { "type": "SphereCollider", "isTrigger": true }, { "type": "MapBall", "_ballType": "bullet" } ] },
	    { "name": "blood1", "active": false, "components": [ { "type": "Transform", "localPosition": [ -4, 0.4, -196 ] }, { "type": "SphereCollider", "isTrigger": true }, { "type": "MapBall", "_ballType": "blood" } ] },
	    { "name": "leaveAway", "active": false, "components": [ { "type": "Transform", "localPosition": [ 0, 0, -186 ] } ] },
	    { "name": "energy1", "active": false, "components": [ { "type": "Transform", "localPosition": [ 4, 0.4, -186 ] }, { "type": "SphereCollider", "isTrigger": true }, { "type": "MapBall", "_ballType": "accel" } ] },
	    { "name": "award1", "active": false, "children": [ { "name": "Coin", "components": [ { "type": "SphereCollider", "isTrigger": true }, { "type": "Gold", "propType": "Gold" } ] } ],
	      "components": [ { "type": "Transform", "localPosition": [ -4, 0.4, -186 ] } ] } ] }
	""";
}

/// <summary>The player's thumb on a stick: `send MoveStick Hold "x y"` holds it over, `send MoveStick Release` lets go.</summary>
public class Thumb : MonoBehaviour
{
	/// <summary>
	/// Set by Match on the move stick only; when it is null, as on FireStick, Hold, Toward and
	/// Release only move this stick's own axes.
	/// </summary>
	public PlayerMove target;

	/// <summary>
	/// Parses the "x y" text of the send command: "0.5 -1", quoted or not, loses any surrounding
	/// quotes and splits into 0.5 and -1, which go through Push as (0.5, -1).
	/// </summary>
	public void Hold(string xy)
	{
		// Trim only strips quotes at the ends, and Split keeps empty parts, so the two numbers
		// must be separated by exactly one space: "1  0" gives an empty second part and
		// float.Parse throws, and text with no space throws at p[1].
		string[] p = xy.Trim('"').Split(' ');
		// Invariant culture means "0.5" is read as one half whatever the machine's locale.
		Push(new Vector2(float.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture)));
	}

	/// <summary>`send FireStick Toward AIPlayer(Clone)`: holds the stick toward that object, as a player aims by eye.</summary>
	public void Toward(string name)
	{
		GameObject go = Host.Find(name.Trim('"'));
		// A name that matches nothing leaves the stick as it was and only prints a line.
		if (go == null) { System.Console.WriteLine("no active GameObject " + name); return; }
		// The aim runs from the player to the target, not from this stick, so it is the same
		// whichever stick receives the command.
		Vector3 d = go.transform.position - Player.Instance.transform.position;
		// Height is dropped first, so a target above or below does not shorten the flat direction
		// after normalising.
		d.y = 0f;
		// Example: a target 3 units along x and 4 along z gives (0.6, 0.8), a full-length push.
		d = d.normalized;
		// World x and z become the stick's x and y, so pushing the stick up means moving along
		// world +z.
		Push(new Vector2(d.x, d.z));
	}

	/// <summary>
	/// Shared by Hold and Toward: the stick's own axes are set before PlayerMove is told, so both
	/// receive the same vector.
	/// </summary>
	void Push(Vector2 v)
	{
		Set(v);
		if (target) target.JoyStickControlMove(v);
	}

	/// <summary>
	/// Zeroes the axes and then calls PlayerMove's end-of-move handler, the counterpart of the
	/// JoyStickControlMove call that Push makes.
	/// </summary>
	public void Release()
	{
		Set(Vector2.zero);
		if (target) target.OnJoyStickControlMoveEnd();
	}

	/// <summary>
	/// Writes to whichever stick is on this object, looked up afresh on each call: MoveStick
	/// carries an ETCJoystick and FireStick a Joystick, and an object with neither is left
	/// untouched.
	/// </summary>
	void Set(Vector2 v)
	{
		ETCJoystick e = GetComponent<ETCJoystick>();
		// ETCJoystick keeps separate axis objects for x and y, while Joystick takes one Vector2.
		if (e) { e.axisX.axisValue = v.x; e.axisY.axisValue = v.y; }
		Joystick j = GetComponent<Joystick>();
		if (j) j.JoystickAxis = v;
	}
}
