using UnityEngine;

public class jingzhihuduan : MonoBehaviour {
	public int idx = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Returned to the pool once the player has moved more than 0.5 units sideways from it.
		if(Mathf.Abs(transform.position.x - Player.Instance.transform.position.x) > 0.5f){
			BulletPool.Return (gameObject);
		}
	}

	void OnTriggerExit(Collider col){
	}

	public void OnSetFalse(){
		BulletPool.Return (gameObject);
	}
}
