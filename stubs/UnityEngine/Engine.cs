// Stand-in for the rest of the UnityEngine API the scripts call: Debug, Application, PlayerPrefs, SystemInfo,
// Screen, Input, assets, renderers, audio, animation, cameras and the plain physics components.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
	}

	public enum RuntimePlatform { Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static partial class Application
	{
		/// <summary>The game runs as on the phone whose Java side stubs/Android plays.</summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		/// <summary>
		/// Always reports a local network connection, whereas Unity reports the device's real
		/// state.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Only raises PlayerLoop's quit flag, whereas Unity's Application.Quit ends the player.
		/// </summary>
		public static void Quit() => PlayerLoop.QuitRequested = true;
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
	}

	/// <summary>Kept in a JSON file, prefs.json, in a folder the host sets.</summary>
	public static partial class PlayerPrefs
	{
		static string folder = Path.Combine(Path.GetTempPath(), "game-prefs");
		static Dictionary<string, JsonElement> values;

		public static string Folder { get => folder; set { folder = value; values = null; } }
		static string FilePath => Path.Combine(folder, "prefs.json");
		static Dictionary<string, JsonElement> Values =>
			values ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();

		/// <summary>
		/// Every set rewrites the whole file at once, whereas Unity keeps changes in memory until
		/// Save or quit.
		/// </summary>
		static void Set(string key, object v) { Values[key] = JsonSerializer.SerializeToElement(v); Save(); }
		public static void SetString(string key, string value) => Set(key, value);
		public static void SetInt(string key, int value) => Set(key, value);
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : defaultValue;
		public static void Save()
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	public static partial class SystemInfo
	{
		/// <summary>Stable on one machine: derived from the machine's name and user.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}
	}

	public static partial class Screen
	{
		/// <summary>
		/// A fixed 1366 by 768 screen, whereas Unity reports the real window's size.
		/// </summary>
		public static int width => 1366;
		public static int height => 768;
	}

	public enum KeyCode { Escape = 27, C = 99 }

	/// <summary>Reads what the host feeds it for the current frame.</summary>
	public static partial class Input
	{
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => KeysDown.Contains(key);
		public static bool GetMouseButtonDown(int button) => false;	// the host feeds no mouse buttons
	}

	// ---- assets ----
	public partial class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
	}
	public partial class AudioClip : Object { }
	public partial class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public partial class Sprite : Object { }
	public partial class Mesh : Object
	{
		public Bounds bounds = new Bounds(Vector3.zero, new Vector3(10f, 0f, 10f));
	}
	public partial class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		readonly HashSet<string> keywords = new HashSet<string>();
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public int renderQueue { get; set; } = 2000;
		public void SetFloat(string name, float value) => props[name] = value;
		public void SetInt(string name, int value) => props[name] = value;
		public void SetColor(string name, Color value) => props[name] = value;
		public Color GetColor(string name) => props.TryGetValue(name, out object v) ? (Color)v : Color.white;
		public void EnableKeyword(string k) => keywords.Add(k);
		public void DisableKeyword(string k) => keywords.Remove(k);
	}

	// ---- renderers, audio, cameras ----
	public partial class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get => mat ??= new Material { name = name }; set => mat = value; }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SkinnedMeshRenderer : Renderer { }
	public partial class MeshFilter : Component { public Mesh mesh; }

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying turns true whenever a clip is set and never turns false when the clip would
		/// end, unlike Unity.
		/// </summary>
		public void Play() => isPlaying = clip != null;
		/// <summary>
		/// Plays nothing, whereas Unity plays the clip at that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1f) { }
	}

	public partial class Camera : Behaviour
	{
		public int cullingMask = -1;
		public static Camera main => PlayerLoop.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		// A plain projection: the screen's centre looks at the camera's forward axis, one world unit a hundred pixels.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			return new Vector3(Screen.width / 2f + l.x * 100f, Screen.height / 2f + l.y * 100f, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) => transform.TransformPoint(new Vector3((s.x - Screen.width / 2f) / 100f, (s.y - Screen.height / 2f) / 100f, s.z));
	}

	public partial class ParticleSystem : Component { }

	[Serializable]
	public partial struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public static partial class GUI
	{
		/// <summary>
		/// Draws nothing, unlike Unity.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static partial class JsonUtility
	{
		static readonly JsonSerializerOptions opts = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), opts);
		public static string ToJson(object obj, bool prettyPrint) => JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(opts) { WriteIndented = prettyPrint });
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, opts);
	}
}

namespace UnityEngine.Rendering
{
	public enum BlendMode { Zero = 0, One = 1, DstAlpha = 7 }
}
