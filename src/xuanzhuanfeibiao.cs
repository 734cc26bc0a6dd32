using UnityEngine;

public class xuanzhuanfeibiao : MonoBehaviour {
	public GameObject feibiao;
	public GameObject bloodPrefab;

	public int idx = -1;

    /// <summary>
    /// 飞镖伤害
    /// </summary>
	private float damage = 10f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 碰撞箱碰到玩家或者怪物时飞镖飞镖掉血
    /// </summary>
    /// <param name="col"></param>
	void OnTriggerEnter(Collider col){
		// Hits every Player or Monster but the player with the same index as its owner.
		if(col.gameObject.GetComponent<PlayerInfo>() && col.gameObject.GetComponent<PlayerInfo>().Idx == idx){
			return;
		}
		if(col.gameObject.tag.Equals("Player")|| col.gameObject.tag.Equals("Monster")){
			col.gameObject.SendMessage("TakeDamage" , damage ,SendMessageOptions.DontRequireReceiver);
			Instantiate(bloodPrefab,transform.position , Quaternion.identity);//在碰撞箱的位置实例化一个血液
		}
	}
}
