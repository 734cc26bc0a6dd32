using UnityEngine;
using UnityEngine.UI;

public class TempBuy : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Public and parameterless, so the inspector can pick it as a click handler.
    /// </summary>
    public void handleOnClick()
	{
     }
}
