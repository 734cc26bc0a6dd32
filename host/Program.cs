// The host: does Unity's part for the game's scripts. It registers the scenes, loads scene 0, runs
// frames at a fixed step and reads plain lines on standard input for the player's taps:
//   send <GameObject name> <Method> [arg]   key <KeyCode>   wait <seconds>   show [GameObject name]   quit
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	/// <summary>Where LoginGlobe posts; the host sets it as the inspector would.</summary>
	public static string ServerUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:9701/index.php";

	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		PlayerPrefs.Folder = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? System.IO.Path.Combine(Directory.GetCurrentDirectory(), ".save");
		Start();
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try { Run(line); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
			catch (Exception e) { Console.WriteLine("Exception: " + (e.InnerException ?? e)); }
		}
	}

	/// <summary>Registers the scenes in build order and loads the first, as Unity does at launch.</summary>
	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene(0);
		PlayerLoop.Step();
	}

	public static void Run(string line)
	{
		string[] p = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		switch (p[0])
		{
			case "wait":
				Wait(float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "send":
				GameObject go = Find(p[1]) ?? throw new ArgumentException("no active GameObject " + p[1]);
				// Only the phone's Java side answers a purchase: the billing callback is not an input line's to send.
				if (line.Contains("PayListener") && go.GetComponent<PayControl>() != null) throw new ArgumentException("send cannot reach PayControl's billing callback PayListener");
				// A tap reaches a button only through its collider, as NGUI's camera finds it.
				if (p[2] == "OnClick" && go.GetComponent<Collider>() is Collider c && !c.enabled)
					Console.WriteLine("(" + p[1] + " is disabled)");
				else
					go.SendMessage(p[2], p.Length > 3 ? p[3] : null);
				PlayerLoop.Step();
				break;
			case "key":
				// A key (the phone's back key is Escape) held down for one frame.
				Input.KeysDown.Add(Enum.Parse<KeyCode>(p[1]));
				PlayerLoop.Step();
				Input.KeysDown.Clear();
				break;
			case "show":
				Console.Write(Show(p.Length > 1 ? p[1] : null));
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("send <GameObject> <Method> [arg] | key <KeyCode> | wait <seconds> | show [GameObject] | quit");
				break;
		}
	}

	public static void Wait(float seconds)
	{
		for (float t = 0f; t < seconds && !PlayerLoop.QuitRequested; t += PlayerLoop.FrameTime) PlayerLoop.Step();
	}

	/// <summary>An active object by name or by path from a root (a/b/c); name#n is the n-th of several with that name.</summary>
	public static GameObject Find(string name)
	{
		int n = 1, hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) name = name.Substring(0, hash);
		else n = 1;
		return (n == 1 ? GameObject.Find(name) : null)
			?? PlayerLoop.Live().Where(g => g.activeInHierarchy && (g.name == name || Path(g).EndsWith("/" + name))).Skip(n - 1).FirstOrDefault();
	}

	static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

	/// <summary>The screen: active objects under the named one (or every root), with their labels' text and sprites' names.</summary>
	public static string Show(string name)
	{
		var sb = new StringBuilder();
		var roots = name == null
			? PlayerLoop.Live().Where(g => g.transform.parent == null && g.activeInHierarchy)
			: new[] { Find(name) ?? throw new ArgumentException("no active GameObject " + name) };
		foreach (GameObject root in roots) Show(root.transform, 0, sb);
		return sb.ToString();
	}

	static void Show(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy) return;
		sb.Append(' ', depth * 2).Append(t.name);
		foreach (UILabel l in t.GetComponents<UILabel>()) if (l.enabled) sb.Append(" [\"").Append(l.text).Append("\"]");
		foreach (UnityEngine.UI.Text l in t.GetComponents<UnityEngine.UI.Text>()) if (l.enabled) sb.Append(" [\"").Append(l.text).Append("\"]");
		foreach (UnityEngine.UI.Slider b in t.GetComponents<UnityEngine.UI.Slider>()) sb.Append(" (").Append(b.value.ToString("0.##")).Append(')');
		foreach (UIProgressBar b in t.GetComponents<UIProgressBar>()) sb.Append(" (").Append(b.value.ToString("0.##")).Append(')');
		foreach (UISprite s in t.GetComponents<UISprite>()) if (s.enabled && !string.IsNullOrEmpty(s.spriteName)) sb.Append(" <").Append(s.spriteName).Append('>');
		sb.AppendLine();
		foreach (Transform c in t) Show(c, depth + 1, sb);
	}
}
