using UnityEngine;

/// <summary>
/// Singleton holder with a scene instance assigned in Awake.
/// </summary>
public class GlobalStateManager : MonoBehaviour {

    public GlobalStateManager()
    { 
    }
    private static GlobalStateManager _instance;
    public static GlobalStateManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // The scene's component, else one on a new GameObject, until Awake replaces it.
                _instance = FindObjectOfType<GlobalStateManager>();
                if (_instance == null)
                    _instance = new GameObject("GlobalStateManager").AddComponent<GlobalStateManager>();
            }
            return _instance;
        }
    }
	// Use this for initialization
    void Awake()
    {
        _instance = this;
       
    }
	void Start () {
	    
	}
	
}
