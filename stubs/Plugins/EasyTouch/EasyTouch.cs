// Stands in for EasyTouch: the host raises a tap by calling On_SimpleTap with a Gesture; the picking settings are kept as set.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class EasyTouch
{
	public static Action<Gesture> On_SimpleTap;

	static List<Camera> mCameras = new List<Camera>();
	static bool mAutoSelect = true;
	static bool mAutoUpdatePickedObject = true;
	static LayerMask mPickableLayer3D;

	public static void AddCamera(Camera cam, bool guiCam)
	{
		mCameras.Add(cam);
	}

	public static void RemoveCamera(Camera cam)
	{
		mCameras.Remove(cam);
	}

	public static void SetEnableAutoSelect(bool enable)
	{
		mAutoSelect = enable;
	}

	public static void SetAutoUpdatePickedObject(bool value)
	{
		mAutoUpdatePickedObject = value;
	}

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
