/*
 * Keeps a UGUI element over a world-space target: each frame the target is projected by the main
 * camera and divided by the canvas scale ratio to get the anchored position. FindCameraForLayer
 * checks NGUI's UI cameras, then the main camera, then all active cameras, for one whose culling
 * mask includes the layer. Start stores that camera in uiCamera only when a target is already set.
 */
using UnityEngine;
using UnityEngine.UI;

public class HpFollowUGUI : MonoBehaviour {
    public Transform target;//跟随模型
	public	Camera uiCamera;//血条的相机
	void Start () {
		if (target!=null) {
            uiCamera=FindCameraForLayer(gameObject.layer);
		}
	}
	
	void Update () {
        // Reads target every frame, so it must be assigned before the first Update.
        GetComponent<RectTransform>().anchoredPosition = WorldToScreenPoint(target.position);
	}

    /// <summary>
	/// 查找物体所在的Camera
	/// 根据给定物体所在层，获取对应Camera
	/// </summary>
	/// <param name="layer">Layer.</param>
	public Camera FindCameraForLayer (int layer)
	{
		int mask = 1 << layer;
		
		// First we check among the Active cameras
		for (int i = 0; i < UICamera.list.size; ++i)
		{
			Camera cam = UICamera.list.buffer[i].cachedCamera;
			if (cam && (cam.cullingMask & mask) != 0) return cam;
		}
		
		// Next we check the main camera
		Camera main = Camera.main;
		if (main != null && (main.cullingMask & mask) != 0) return main;
		
		Camera[] cameras = NGUITools.FindActive<Camera>();
		
		for (int i = 0, imax = cameras.Length; i < imax; ++i)
		{
			Camera cam = cameras[i];
			if (cam && (cam.cullingMask & mask) != 0) return cam;
		}
		return null;
	}

    /// <summary> 
    /// 模型头顶坐标转UGUI的ScreenPoint坐标 
    /// </summary> 
    /// <param name="worldPosition">模型头顶坐标，一般是世界坐标</param> 
    /// <returns>UGUI的ScreenPoint坐标</returns> 
    public  Vector2 WorldToScreenPoint(Vector3 worldPosition){
        // Expects the CanvasScaler on this object's grandparent.
        CanvasScaler scaler = gameObject.transform.parent.parent.gameObject.GetComponent<CanvasScaler>();
        //获取rootCanvas到screen之间的比率 
        float ratio = Screen.width / scaler.referenceResolution.x * (1 - scaler.matchWidthOrHeight) + Screen.height / scaler.referenceResolution.y * scaler.matchWidthOrHeight;
        Vector2 screenPosition = RectTransformUtility.WorldToScreenPoint(Camera.main, worldPosition);
    
        // Dividing by the ratio turns screen pixels into canvas units, so a point at x = 800 px
        // becomes 400 at ratio 2.
        return new Vector2(screenPosition.x / ratio, screenPosition.y / ratio);
    }
}
