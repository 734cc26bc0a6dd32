// Stand-in for Animator and Animation: they keep their parameters and state names and play no clips. A bool
// set on, or a trigger, enters the controller's clip of that name; the clip's events are sent to the Animator's
// object once the clip has run for each event's time, as Unity's animation events are.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly List<(AnimationClip clip, AnimationEvent e, RuntimeAnimatorController from, float due)> events = new List<(AnimationClip, AnimationEvent, RuntimeAnimatorController, float)>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public void SetBool(string name, bool v) { parameters[name] = v; if (v) Play(name); }
		public void SetFloat(string name, float v) => parameters[name] = v;
		public void SetInteger(string name, int v) => parameters[name] = v;
		public void SetTrigger(string name) { parameters[name] = true; Play(name); }

		// A clip already running is not started again.
		void Play(string clipName)
		{
			if (runtimeAnimatorController == null) return;
			foreach (AnimationClip clip in runtimeAnimatorController.animationClips)
				if (clip.name == clipName && !events.Exists(x => x.clip == clip))
					foreach (AnimationEvent e in clip.events) events.Add((clip, e, runtimeAnimatorController, Time.time + e.time));
		}

		// A controller swapped in meanwhile drops the old one's events.
		void Update()
		{
			foreach (var x in events.ToArray())
				if (Time.time >= x.due)
				{
					events.Remove(x);
					if (x.from == runtimeAnimatorController) SendMessage(x.e.functionName, x.e.stringParameter);
				}
		}
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo();
	}

	public partial class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	public partial class AnimationClip : Object
	{
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	[Serializable]
	public class AnimationEvent
	{
		public string functionName, stringParameter;
		public float time;
	}

	public struct AnimatorStateInfo
	{
		public float length => 1f;
	}

	public partial class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public partial class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	public partial class Animation : Behaviour
	{
		string clipName = "";
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name };
		public bool Play(string name) { clipName = name; return true; }
		public void CrossFade(string name) => clipName = name;
		public bool IsPlaying(string name) => clipName == name;
	}
}
