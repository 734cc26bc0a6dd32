// Stands in for NGUI's UICamera: the UI cameras that take input; the last one enabled is the current camera.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static BetterList<UICamera> list = new BetterList<UICamera>();
	public static Camera currentCamera;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	void OnEnable()
	{
		list.Add(this);
		currentCamera = cachedCamera;
	}

	void OnDisable()
	{
		list.Remove(this);
		if (currentCamera == cachedCamera) currentCamera = (list.size > 0) ? list.buffer[list.size - 1].cachedCamera : null;
	}
}
