using UnityEngine;

public class PlayerManager : MonoBehaviour {
	private static PlayerManager _instance;
	
	public static PlayerManager Instance

  	{
		get
		{
			// Uses new instead of a scene component, so the instance has no GameObject and Unity's
			// lifecycle methods are not called on it.
			if(_instance == null)
			  _instance = new PlayerManager();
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
