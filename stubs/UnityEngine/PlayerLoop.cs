// Stand-in for Unity's player loop: the driver the host calls once a frame, with the simulated clock,
// the script callbacks, coroutines, Invoke, delayed Destroy and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class PlayerLoop
	{
		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		static readonly List<GameObject> deferred = new List<GameObject>();
		static int deferDepth;
		static float fixedAccumulator;
		internal static bool LoadingAsset;

		/// <summary>Seconds of real time one frame stands for.</summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>Set by Application.Quit: the host ends its loop.</summary>
		public static bool QuitRequested;

		public static IEnumerable<GameObject> Live() => live.ToArray();
		internal static void Register(GameObject go) => live.Add(go);

		/// <summary>Forgets every object and timer, for a fresh start (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject go in live.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			live.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); deferred.Clear();
			deferDepth = 0; fixedAccumulator = 0f; QuitRequested = false;
			SceneManager.Reset();
			Time.Reset();
		}

		// Objects built in one go (a scene, a clone) wake together once all their fields are set.
		public static void BeginBuild() => deferDepth++;
		public static void EndBuild()
		{
			if (--deferDepth > 0) return;
			GameObject[] pending = deferred.ToArray();
			deferred.Clear();
			foreach (GameObject go in pending)
				if (go.activeInHierarchy) ActiveChanged(go, true);
		}

		internal static void Woken(Component c)
		{
			if (deferDepth > 0) { if (!deferred.Contains(c.gameObject)) deferred.Add(c.gameObject); return; }
			Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.destroyed || !(c is Behaviour b)) return;
			if (!b.awoken) { b.awoken = true; Messages.Call(c, "Awake"); }
			if (b.enabled && !b.enabledCalled && !c.destroyed && c.gameObject.activeInHierarchy) { b.enabledCalled = true; Messages.Call(c, "OnEnable"); }
		}

		static void Sleep(Component c)
		{
			if (c is Behaviour b && b.enabledCalled) { b.enabledCalled = false; Messages.Call(c, "OnDisable"); }
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset) return;
			if (nowActive && deferDepth > 0) { if (!deferred.Contains(go)) deferred.Add(go); return; }
			foreach (GameObject g in go.Hierarchy(true).ToArray())
			{
				if (nowActive != g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (nowActive) Wake(c);
					else { Sleep(c); if (c is MonoBehaviour mb) StopCoroutines(mb, x => true); }
				}
			}
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			if (value) Wake(b); else Sleep(b);
		}

		/// <summary>Runs one frame: fixed steps, Start, Update, Invoke, coroutines, LateUpdate, end of frame.</summary>
		public static void Step()
		{
			Time.Advance(FrameTime);
			RunStarts();
			fixedAccumulator += Time.deltaTime;
			// Catch-up is capped at ten fixed steps per frame, and any time left over stays in the
			// accumulator for later frames; Unity bounds this catch-up through
			// Time.maximumDeltaTime instead.
			for (int n = 0; fixedAccumulator >= Time.fixedDeltaTime && n < 10; n++)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				ForEachBehaviour(b => { if (b.started) Messages.Call(b, "FixedUpdate"); });
				Physics.Simulate();
			}
			RunStarts();
			ForEachBehaviour(b => { if (b.started) Messages.Call(b, "Update"); });
			RunInvokes();
			ResumeCoroutines(false);
			ForEachBehaviour(b => { if (b.started) Messages.Call(b, "LateUpdate"); });
			ResumeCoroutines(true);
			RunDestroys();
			SceneManager.RunPendingLoad();
		}

		// Start runs once, before the behaviour's first FixedUpdate or Update.
		static void RunStarts() => ForEachBehaviour(b => { if (!b.started) { b.started = true; Messages.Call(b, "Start"); } });

		static void ForEachBehaviour(Action<Behaviour> action)
		{
			foreach (GameObject go in live.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour b && b.enabled && b.awoken && !c.destroyed && go.activeInHierarchy)
						action(b);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object is inactive or destroyed");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (ReferenceEquals(co.owner, owner) && which(co)) { co.done = true; coroutines.Remove(co); }
		}

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; coroutines.Remove(co); return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; coroutines.Remove(co); }
					continue;
				}
				object y = top.Current;
				co.waitFrame = Time.frameCount;
				co.wait = y;
				co.kind = WaitKind.NextFrame;
				switch (y)
				{
					case WaitForSeconds w: co.kind = WaitKind.Seconds; co.until = Time.time + w.seconds; return;
					case WaitForEndOfFrame _: co.kind = WaitKind.EndOfFrame; return;
					case Coroutine _: case AsyncOperation _: co.kind = WaitKind.Other; return;
					case IEnumerator nested: co.stack.Push(nested); continue;
					default: return;
				}
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!co.owner) { co.done = true; coroutines.Remove(co); continue; }
				bool ready = co.kind switch
				{
					WaitKind.EndOfFrame => endOfFrame,
					WaitKind.NextFrame => !endOfFrame && co.waitFrame < Time.frameCount,
					WaitKind.Seconds => !endOfFrame && Time.time >= co.until,
					_ => !endOfFrame && (co.wait is Coroutine c ? c.done : ((AsyncOperation)co.wait).isDone),
				};
				if (ready) Advance(co);
			}
		}

		// ---- Invoke ----
		class InvokeEntry { public MonoBehaviour owner; public string method; public float due, repeat; }

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			invokes.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.OrderBy(x => x.due).ToArray())
			{
				if (!e.owner) { invokes.Remove(e); continue; }
				if (e.due > Time.time || !invokes.Contains(e) || !e.owner.gameObject.activeInHierarchy) continue;
				if (e.repeat > 0f) e.due += e.repeat; else invokes.Remove(e);
				Messages.Call(e.owner, e.method);
			}
		}

		// ---- Destroy ----
		internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

		static void RunDestroys()
		{
			foreach (var d in destroys.ToArray())
				if (d.time <= Time.time) { destroys.Remove(d); if (d.obj) DestroyNow(d.obj); }
		}

		internal static void DestroyNow(Object obj)
		{
			// A Transform falls through to the last branch, which only flags it destroyed; Unity
			// refuses to destroy a Transform component and logs an error instead.
			if (obj is GameObject go)
			{
				GameObject[] all = go.Hierarchy(true).ToArray();
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray()) Sleep(c);
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray()) Finish(c);
				go.transform.parent?.children.Remove(go.transform);
				foreach (GameObject g in all) { g.destroyed = true; live.Remove(g); }
			}
			else if (obj is Component c && !(c is Transform))
			{
				Sleep(c);
				Finish(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Finish(Component c)
		{
			if (c is Behaviour b && b.awoken) Messages.Call(c, "OnDestroy");
			if (c is MonoBehaviour mb) { StopCoroutines(mb, x => true); CancelInvoke(mb, null); }
			c.destroyed = true;
		}

		internal static void UnloadScene()
		{
			foreach (GameObject go in live.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
		}
	}

	public partial class Behaviour { internal bool enabledCalled; }

	enum WaitKind { NextFrame, Seconds, EndOfFrame, Other }

	public class YieldInstruction { }

	public sealed partial class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int waitFrame;
		internal float until;
		internal object wait;
		internal WaitKind kind;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}

	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static partial class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		/// <summary>
		/// Every clock here, realtimeSinceStartup included, moves only by the fixed dt that Step
		/// passes in, whereas Unity's real-time values follow the wall clock.
		/// </summary>
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f; timeScale = 1f; frameCount = 0; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static partial class SceneManager
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static (int index, AsyncOperation op)? pending;
		static Scene active;

		/// <summary>The host registers each scene's builder in build order: index 0 first.</summary>
		public static void Register(string name, Action build) => scenes.Add((name, build));
		internal static void Reset() { scenes.Clear(); pending = null; active = default; }

		public static Scene GetActiveScene() => active;
		public static void LoadScene(string name) => LoadSceneAsync(name);
		public static void LoadScene(int index) => LoadSceneAsync(index);
		public static AsyncOperation LoadSceneAsync(string name)
		{
			int i = scenes.FindIndex(s => s.name == name);
			if (i < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return null; }
			return LoadSceneAsync(i);
		}
		/// <summary>
		/// This stub does not check the index, so an out-of-range index throws later, when
		/// RunPendingLoad runs at the end of the frame; Unity logs an error and returns null right
		/// away.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(int index)
		{
			var op = new AsyncOperation();
			pending = (index, op);
			return op;
		}

		internal static void RunPendingLoad()
		{
			if (pending == null) return;
			var (index, op) = pending.Value;
			op.progress = 0.9f;
			if (!op.allowSceneActivation) return;
			pending = null;
			PlayerLoop.UnloadScene();
			active = new Scene { name = scenes[index].name, buildIndex = index };
			var before = new HashSet<GameObject>(PlayerLoop.Live());
			PlayerLoop.BeginBuild();
			try
			{
				scenes[index].build();
				foreach (GameObject go in PlayerLoop.Live())
					if (!before.Contains(go) && go.transform.parent == null) Serialization.FillPlaceholders(go);
			}
			finally { PlayerLoop.EndBuild(); }
			op.progress = 1f;
			op.isDone = true;
		}
	}
}
