using UnityEngine;

public class StairsTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        // Logs an error on any trigger entry and has no other effect.
        Debug.LogError("asdfasd");
    }
}
