// Stands in for NGUI's UIScrollView and UIDragScrollView: the scroll position is kept as a drag amount from 0 to 1 on each axis.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public Vector2 dragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}

	// Scrolls vertically, a quarter of delta (NGUI's default wheel factor); a negative delta scrolls towards the end (drag amount 1).
	public void Scroll(float delta)
	{
		dragAmount.y = Mathf.Clamp01(dragAmount.y - delta * 0.25f);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
