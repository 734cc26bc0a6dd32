using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scenes, built as Unity would load them: each holds just the root objects the code reaches there,
/// with the inspector values the code needs. Fields left unset get blank placeholders.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		SceneManager.Register("logo", Splash);
		SceneManager.Register("startScene", StartScene);
		SceneManager.Register("1", Match);
	}

	/// <summary>A new object in the scene (under parent, if given) with these components.</summary>
	public static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>Fields the scene leaves empty on purpose, so they get no placeholder.</summary>
	public static void None(Component c, params string[] fields) => Serialization.Given(c, fields);

	/// <summary>An inspector value of a private serialized field.</summary>
	static void InspectorField(Component c, string field, object value)
	{
		c.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(c, value);
		None(c, field);
	}

	/// <summary>The fighters' preview models, indexed by role (0 to 10), for the menu's and the 1v1 pages.</summary>
	static void ModelMgr()
	{
		var models = Obj("UIModelMgr", null, typeof(UIModelMgr)).GetComponent<UIModelMgr>();
		None(models, "UIBomb", "UIArrow", "UIArrow_1", "UIDart", "UIRaygun", "UIFireBottle", "UIDuqidan", "UIJiguangqiang", "UIDiandanqiang", "UIHuoqiu");
		models.UiModelList = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < 11; i++) models.UiModelList.Add(Resources.Load<GameObject>("Prefabs/UIModel/UIModel"));
	}

	/// <summary>Build index 0: the splash.</summary>
	static void Splash()
	{
		GameObject manager = Obj("UIManager", null, typeof(UIManager));
		None(manager.GetComponent<UIManager>(), "zhandanren_logo2", "easyTouch", "startPage", "ingamePage", "bullseye", "bloodStripsPage",
			"rewardPage", "onevonerewardPage", "savemePage", "optionPage", "trainWindow", "confList");
		GameObject root = Obj("UI Root", null);
		Obj("LogoPage", root.transform, typeof(UILogoPage));
		Obj("WindowMount", root.transform, typeof(UIWindowMount));
	}
}
