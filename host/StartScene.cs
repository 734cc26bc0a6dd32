using UnityEngine;

public static partial class Scenes
{
	/// <summary>startScene: the main menu.</summary>
	static void StartScene()
	{
		GameObject manager = Obj("UIManager", null, typeof(UIManager));
		None(manager.GetComponent<UIManager>(), "zhandanren_logo2", "easyTouch", "ingamePage", "bullseye", "bloodStripsPage",
			"rewardPage", "onevonerewardPage", "savemePage", "optionPage", "trainWindow", "confList");
		GameObject root = Obj("UI Root", null);
		GameObject start = Obj("StartPage", root.transform, typeof(UIStartPage));
		manager.GetComponent<UIManager>().startPage = start;
		Obj("WindowMount", root.transform, typeof(UIWindowMount));
		Obj("DlgMount", root.transform, typeof(UIDlgMount));
		StartSceneServices(root.transform);
	}
}
