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
