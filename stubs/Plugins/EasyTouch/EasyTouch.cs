// Stands in for EasyTouch: the host raises a tap by calling On_SimpleTap with a Gesture; the 3D pickable layer is kept as set.
using System;
using UnityEngine;

public static class EasyTouch
{
	public static Action<Gesture> On_SimpleTap;

	static LayerMask mPickableLayer3D;

	// The host picks nothing by camera, so the cameras and picking flags are taken and not kept.
	public static void AddCamera(Camera cam, bool guiCam) { }

	public static void RemoveCamera(Camera cam) { }

	public static void SetEnableAutoSelect(bool enable) { }

	public static void SetAutoUpdatePickedObject(bool value) { }

	public static LayerMask Get3DPickableLayer()
	{
		return mPickableLayer3D;
	}

	public static void Set3DPickableLayer(LayerMask mask)
	{
		mPickableLayer3D = mask;
	}
}

public class Gesture
{
	public GameObject pickedObject;
}
