using UnityEngine;

public class PlayerManager : MonoBehaviour {
	private static PlayerManager _instance;
	
	public static PlayerManager Instance

  	{
		get
		{
			// The scene's component, else one on a new GameObject, so Unity's lifecycle methods run on it.
			if(_instance == null)
			{
				_instance = FindObjectOfType<PlayerManager>();
				if(_instance == null)
					_instance = new GameObject("PlayerManager").AddComponent<PlayerManager>();
			}
		     return _instance;
		}
	}	


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
}
