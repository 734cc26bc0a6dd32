using UnityEngine;

public class CameraPlayer : MonoBehaviour {
	
	static CameraPlayer _instance;
	
	public static CameraPlayer Instance
	{
		get
		{
			// Before Awake this finds the scene component; Awake then stores it as well.
			if(_instance == null)
			{
				_instance = FindObjectOfType<CameraPlayer>();
				if(_instance == null)
					_instance = new GameObject("CameraPlayer").AddComponent<CameraPlayer>();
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
