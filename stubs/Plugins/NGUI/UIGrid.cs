// Stands in for NGUI's UIGrid: lays out its active children in cells along one row.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void LateUpdate()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// Every child on one line, in cells of NGUI's default width, 200.
	void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;

			t.localPosition = new Vector3(200f * x++, 0f, t.localPosition.z);
		}
	}
}
