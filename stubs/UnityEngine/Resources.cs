// Stand-in for UnityEngine.Resources and Object.Instantiate: prefabs are JSON files under Resources/,
// cloned with their serialized fields; missing art is a blank asset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Resources
	{
		/// <summary>Folder of the prefab JSON files; by default Resources/ beside the program.</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(Root, path + ".json");
			if (File.Exists(file))
			{
				if (!cache.TryGetValue(path, out Object prefab) || !(prefab is GameObject))
					cache[path] = prefab = Serialization.BuildPrefab(File.ReadAllText(file), path);
				var go = (GameObject)prefab;
				return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
			}
			// A missing prefab or component logs a warning and returns null; Unity's
			// Resources.Load returns null without logging.
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				Debug.LogWarning("Resources.Load: no resource at " + path);
				return null;
			}
			// Any other asset type with no file becomes a blank instance, named after the last
			// part of the path and cached; Unity returns null instead.
			if (!cache.TryGetValue(path, out Object asset) || !type.IsInstanceOfType(asset))
				cache[path] = asset = Serialization.BlankAsset(type, Path.GetFileName(path));
			return asset;
		}
	}

	// Copies a GameObject hierarchy with its components' serialized fields, pointing references
	// inside the copy at the copy.
	static class Cloner
	{
		public static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				var copy = (Object)Activator.CreateInstance(original.GetType(), true);
				Serialization.CopyFields(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			PlayerLoop.BeginBuild();
			try
			{
				GameObject root = CopyTree(src, map);
				foreach (var pair in map.ToArray())
					if (pair.Key is Component c) Serialization.CopyFields(c, pair.Value, map);
				root.name = src.name + "(Clone)";
				if (parent != null) root.transform.SetParent(parent, false);
				if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
				return map[original];
			}
			finally { PlayerLoop.EndBuild(); }
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
				PlayerLoop.Woken(copy);
			}
			foreach (Transform child in src.transform.children)
				CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}
	}

	public static class Serialization
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly ConditionalWeakTable<Component, HashSet<string>> given = new ConditionalWeakTable<Component, HashSet<string>>();

		// The fields Unity would serialize: public or [SerializeField], not static, readonly or [NonSerialized].
		internal static FieldInfo[] Fields(Type t)
		{
			if (fieldCache.TryGetValue(t, out FieldInfo[] f)) return f;
			var list = new List<FieldInfo>();
			for (Type k = t; k != null && k != typeof(Object) && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo fi in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!fi.IsInitOnly && !fi.IsNotSerialized && (fi.IsPublic || fi.IsDefined(typeof(SerializeField))) && Serializable(fi.FieldType))
						list.Add(fi);
			return fieldCache[t] = list.ToArray();
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsGenericType || t.IsAbstract || t.IsInterface) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType())) f.SetValue(dst, Copy(f.GetValue(src), map));
		}

		static object Copy(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case string _: return v;
				case Array a:
					Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
					return na;
				case IList l:
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in l) nl.Add(Copy(e, map));
					return nl;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum) return v;
			object copy = t.IsValueType ? v : Activator.CreateInstance(t, true);
			CopyFields(v, copy, map);
			return copy;
		}

		public static Object BlankAsset(Type type, string name)
		{
			var a = (Object)Activator.CreateInstance(type, true);
			a.name = name;
			return a;
		}

		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		static Type FindType(string name) => FindType(name, typeof(Component));
		static Type FindType(string name, Type baseType)
		{
			if (typeCache.TryGetValue(name, out Type t)) return t;
			t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); } })
				.FirstOrDefault(x => (x.FullName == name || x.Name == name) && baseType.IsAssignableFrom(x));
			if (t == null) throw new ArgumentException("unknown type " + name);
			return typeCache[name] = t;
		}

		// ---- prefabs from JSON ----
		internal static GameObject BuildPrefab(string json, string path)
		{
			using JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
			var pending = new List<(Component, JsonElement)>();
			GameObject root = BuildObject(doc.RootElement, null, true, pending);
			foreach (var (c, e) in pending) SetFields(c, e, root);
			FillPlaceholders(root);
			return root;
		}

		/// <summary>Builds a live object tree from the same JSON shape as a prefab (for the host's scenes).</summary>
		public static GameObject Build(string json)
		{
			using JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
			var pending = new List<(Component, JsonElement)>();
			PlayerLoop.BeginBuild();
			try
			{
				GameObject root = BuildObject(doc.RootElement, null, false, pending);
				foreach (var (c, e) in pending) SetFields(c, e, root);
				return root;
			}
			finally { PlayerLoop.EndBuild(); }
		}

		static GameObject BuildObject(JsonElement e, Transform parent, bool asset, List<(Component, JsonElement)> pending)
		{
			var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", asset);
			if (e.TryGetProperty("active", out JsonElement a)) go.activeSelfFlag = a.GetBoolean();
			if (e.TryGetProperty("tag", out JsonElement tg)) go.tag = tg.GetString();
			if (e.TryGetProperty("layer", out JsonElement ly)) go.layer = ly.GetInt32();
			if (parent != null) go.transform.SetParent(parent, false);
			if (e.TryGetProperty("components", out JsonElement comps))
				foreach (JsonElement ce in comps.EnumerateArray())
				{
					Type t = FindType(ce.GetProperty("type").GetString());
					Component c = t == typeof(Transform) ? go.transform : go.GetComponent(t) != null && t.IsSealed ? go.GetComponent(t) : Attach(go, t);
					pending.Add((c, ce));
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement ch in children.EnumerateArray()) BuildObject(ch, go.transform, asset, pending);
			return go;
		}

		static Component Attach(GameObject go, Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = go;
			go.components.Add(c);
			if (go.activeInHierarchy) PlayerLoop.Woken(c);
			return c;
		}

		static void SetFields(Component c, JsonElement e, GameObject root)
		{
			var set = given.GetOrCreateValue(c);
			// The last "type" names the class; an earlier one is the component's own field of that name.
			JsonProperty[] props = e.EnumerateObject().ToArray();
			int classKey = Array.FindLastIndex(props, x => x.Name == "type");
			for (int i = 0; i < props.Length; i++)
			{
				JsonProperty p = props[i];
				if (i == classKey) continue;
				FieldInfo f = Fields(c.GetType()).FirstOrDefault(x => x.Name == p.Name)
					?? throw new ArgumentException(c.GetType().Name + " has no serialized field " + p.Name);
				f.SetValue(c, Value(p.Value, f.FieldType, root));
				set.Add(f.Name);
			}
		}

		static object Value(JsonElement v, Type t, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (v.ValueKind == JsonValueKind.String)
			{
				string s = v.GetString();
				if (typeof(Object).IsAssignableFrom(t))
				{
					if (s.StartsWith("#"))
					{
						Transform found = s.Length == 1 ? root.transform : root.transform.Find(s.Substring(1));
						if (found == null) throw new ArgumentException("no child " + s + " in " + root.name);
						if (t == typeof(GameObject)) return found.gameObject;
						return typeof(Component).IsAssignableFrom(t) ? found.GetComponent(t) : null;
					}
					if (s.StartsWith("@")) return Resources.Load(s.Substring(1), t);
					return BlankAsset(t, s);
				}
				if (t.IsEnum) return Enum.Parse(t, s);
				if (t == typeof(string)) return s;
			}
			if (t == typeof(string)) return v.ToString();
			if (t == typeof(bool)) return v.GetBoolean();
			if (t.IsEnum) return Enum.ToObject(t, v.GetInt32());
			if (t.IsPrimitive) return Convert.ChangeType(v.GetDouble(), t);
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var items = v.EnumerateArray().Select(x => Value(x, et, root)).ToList();
				if (t.IsArray) { Array arr = Array.CreateInstance(et, items.Count); for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i); return arr; }
				var list = (IList)Activator.CreateInstance(t);
				foreach (object o in items) list.Add(o);
				return list;
			}
			// A struct or [Serializable] class: an object of its fields, or an array of its numbers in order.
			// An asset (a ScriptableObject, an animator controller) written in place: its serialized fields, then OnEnable as on load.
			if (typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject) && v.ValueKind == JsonValueKind.Object)
			{
				if (v.TryGetProperty("type", out JsonElement at)) t = FindType(at.GetString(), typeof(ScriptableObject));
				var asset = (Object)Activator.CreateInstance(t, true);
				foreach (JsonProperty p in v.EnumerateObject())
					if (p.Name == "name") asset.name = p.Value.GetString();
					else if (p.Name != "type") { FieldInfo f = Fields(t).First(x => x.Name == p.Name); f.SetValue(asset, Value(p.Value, f.FieldType, root)); }
				MethodInfo onEnable = Messages.Find(t, "OnEnable");
				onEnable?.Invoke(asset, null);
				return asset;
			}
			object obj = Activator.CreateInstance(t, true);
			FieldInfo[] fs = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsInitOnly).ToArray();
			if (v.ValueKind == JsonValueKind.Array)
			{
				int i = 0;
				foreach (JsonElement x in v.EnumerateArray()) fs[i].SetValue(obj, Value(x, fs[i++].FieldType, root));
			}
			else
				foreach (JsonProperty p in v.EnumerateObject())
				{
					FieldInfo f = fs.First(x => x.Name == p.Name);
					f.SetValue(obj, Value(p.Value, f.FieldType, root));
				}
			return obj;
		}

		/// <summary>
		/// Gives each serialized UnityEngine.Object field left unset a blank placeholder: a child named after the
		/// field carrying the field's component type, or a blank asset. Fields the data set, even to null, stay.
		/// </summary>
		public static void FillPlaceholders(GameObject root)
		{
			// Unity leaves such unset references unassigned; only this stub fills them with
			// placeholder children or blank assets.
			foreach (GameObject g in root.Hierarchy(true).ToArray())
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour)) continue;
					given.TryGetValue(c, out HashSet<string> set);
					foreach (FieldInfo f in Fields(c.GetType()))
					{
						Type t = f.FieldType;
						if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract || (set != null && set.Contains(f.Name)) || f.GetValue(c) is Object o && !ReferenceEquals(o, null))
							continue;
						if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
						{
							Transform child = g.transform.Find(f.Name) ?? new GameObject(f.Name, g.isAsset).transform;
							child.SetParent(g.transform, false);
							object value = t == typeof(GameObject) ? child.gameObject : (object)(child.GetComponent(t) ?? Attach(child.gameObject, t));
							f.SetValue(c, value);
						}
						else f.SetValue(c, BlankAsset(t, f.Name));
					}
				}
		}

		/// <summary>Marks fields of a component as set on purpose, so FillPlaceholders leaves them as they are.</summary>
		public static void Given(Component c, params string[] fields)
		{
			foreach (string f in fields) given.GetOrCreateValue(c).Add(f);
		}
	}
}
