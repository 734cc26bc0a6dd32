using UnityEngine;

public class CameraPlayer : MonoBehaviour {
	
	static CameraPlayer _instance;
	
	public static CameraPlayer Instance
	{
		get
		{
			// Awake overwrites whatever the getter stored here, so only reads after Awake return
			// the scene component.
			if(_instance == null)
			{
				_instance = new CameraPlayer();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Initial camera offset.
	/// </summary>
	public Vector3 StartPos;//相机初始偏移值

	void Awake ()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
