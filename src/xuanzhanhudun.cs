/*
 * Shield trigger that sends BulletDisable to entering bullets owned by a player of another index,
 * and on exit turns the BoxCollider of such bullets named Ray back into a trigger.
 */
using UnityEngine;

public class xuanzhanhudun : MonoBehaviour {
	public int idx = -1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals("Bullet") && col.gameObject.GetComponent<InfoType>()){
			InfoType f = col.gameObject.GetComponent<InfoType>();
			// Ownership comes from the bullet's InfoType.ParentGo and its PlayerInfo index.
			if(f.ParentGo.GetComponent<PlayerInfo>().Idx != idx){
				col.gameObject.SendMessage("BulletDisable" , SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void OnTriggerExit(Collider col){
		if(col.gameObject.tag.Equals("Bullet") && col.gameObject.GetComponent<InfoType>()){
			InfoType f = col.gameObject.GetComponent<InfoType>();
			if(f.ParentGo.GetComponent<PlayerInfo>().Idx != idx && col.gameObject.name.Equals("Ray")){
				col.gameObject.GetComponent<BoxCollider>().isTrigger = true;
			}
		}
	}
}
