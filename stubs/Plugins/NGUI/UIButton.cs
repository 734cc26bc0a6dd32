// Stands in for NGUI's UIButtonColor and UIButton: a button state, its normal sprite, its enabled switch and
// the handlers a tap calls (set in the inspector, here in the prefab data).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Pressed, Disabled }

	State mState = State.Normal;

	public State state { get { return mState; } }

	public void SetState(State state, bool immediate)
	{
		mState = state;
	}
}

public class UIButton : UIButtonColor
{
	string mNormalSprite;

	/// <summary>The methods a tap calls, each sent by name to its target object with its parameter's value, or else this button, as the argument.</summary>
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// A tap reaches the handlers only while the button is enabled.
	void OnClick()
	{
		if (!isEnabled) return;
		foreach (EventDelegate d in onClick) d.target.SendMessage(d.method, d.parameter != null ? d.parameter.value : this, SendMessageOptions.DontRequireReceiver);
	}

	// The sprite name shown by the UISprite on the button's object.
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	// A disabled button has its collider off and shows the Disabled state.
	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return enabled && (col == null || col.enabled);
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			SetState(value ? State.Normal : State.Disabled, true);
		}
	}
}

/// <summary>One handler of a button: a method name sent to a target object, with an optional parameter.</summary>
[System.Serializable]
public class EventDelegate
{
	public GameObject target;
	public string method;
	public Parameter parameter;

	/// <summary>A handler's argument: the named field of an object, read when the handler is called.</summary>
	[System.Serializable]
	public class Parameter
	{
		public MonoBehaviour obj;
		public string field;

		public object value { get { return obj.GetType().GetField(this.field).GetValue(obj); } }
	}
}
