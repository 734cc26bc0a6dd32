using UnityEngine;

/// <summary>
/// Holds no state or behaviour yet; the empty Start and Update cost a call each frame while
/// attached.
/// </summary>
public class UIDailyLoginTrigger : MonoBehaviour
{


	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
