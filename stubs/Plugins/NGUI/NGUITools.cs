// Stands in for NGUI's NGUITools helpers that the scripts call.
using UnityEngine;

public static class NGUITools
{
	// Instantiates prefab under parent (an empty child when prefab is null), at the parent's origin, on its layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (prefab != null) ? (GameObject)Object.Instantiate(prefab) : new GameObject();
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	// All active, enabled components of type T in the scene.
	public static T[] FindActive<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>();
	}

	// min to max, both included.
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
