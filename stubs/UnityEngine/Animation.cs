// Stand-in for Animator and Animation: they keep their parameters and state names and play no clips.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public void SetBool(string name, bool v) => parameters[name] = v;
		public void SetFloat(string name, float v) => parameters[name] = v;
		public void SetInteger(string name, int v) => parameters[name] = v;
		public void SetTrigger(string name) => parameters[name] = true;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo();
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
