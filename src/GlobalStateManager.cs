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
                // Built with new, not attached to a GameObject, until Awake replaces it.
                _instance = new GlobalStateManager();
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
