// Stands in for NGUI's UIButtonColor and UIButton: a button state, its normal sprite and its enabled switch.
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
