// Stand-in for Animator and Animation: they keep their parameters and state names and play no clips.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public string CurrentState { get; private set; } = "";
		public void SetBool(string name, bool v) => parameters[name] = v;
		public void SetFloat(string name, float v) => parameters[name] = v;
		public void SetInteger(string name, int v) => parameters[name] = v;
		public void SetTrigger(string name) => parameters[name] = true;
		public void ResetTrigger(string name) => parameters.Remove(name);
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
		public void Play(string state) => CurrentState = state;
		public void Play(string state, int layer) => CurrentState = state;
		public void Play(string state, int layer, float normalizedTime) => CurrentState = state;
		public void CrossFade(string state, float duration) => CurrentState = state;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(CurrentState);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public float length => 1f;
		public float normalizedTime => 0f;
		public bool IsName(string name) => state == name;
	}

	public partial class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	public partial class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public partial class Animation : Behaviour
	{
		public string clipName = "";
		readonly System.Collections.Generic.Dictionary<string, AnimationState> states = new System.Collections.Generic.Dictionary<string, AnimationState>();
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name };
		public bool isPlaying => clipName != "";
		public bool Play() => true;
		public bool Play(string name) { clipName = name; return true; }
		public void CrossFade(string name) => clipName = name;
		public void CrossFade(string name, float fadeLength) => clipName = name;
		public bool IsPlaying(string name) => clipName == name;
		public void Stop() => clipName = "";
	}
}
