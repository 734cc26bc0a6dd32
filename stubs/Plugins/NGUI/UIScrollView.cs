// Stands in for NGUI's UIScrollView and UIDragScrollView: the scroll position is kept as a drag amount from 0 to 1 on each axis.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }

	public Movement movement = Movement.Vertical;
	public float scrollWheelFactor = 0.25f;
	public Vector2 dragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}

	// A negative delta scrolls towards the end (drag amount 1).
	public void Scroll(float delta)
	{
		if (movement == Movement.Horizontal)
			dragAmount.x = Mathf.Clamp01(dragAmount.x - delta * scrollWheelFactor);
		else
			dragAmount.y = Mathf.Clamp01(dragAmount.y - delta * scrollWheelFactor);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
