using UnityEngine;
using System.Collections;

/// <summary>
/// Companion shot: flies straight forward until it is within 0.2 units of its target, then triggers
/// its effect.
/// </summary>
public class xiaogenbanJiguang : MonoBehaviour {
	public Vector3 target;
	public bool isArrived;
	public PlayerInfo player;
	public GameObject effect;
	public int idx =- 1;

	/// <summary>
	/// 激光移动速度
	/// </summary>
	public float moveSpeed = 5;

	/// <summary>
	/// 小跟班伤害
	/// </summary>
	private int damage = 10;

	// Use this for initialization
	void Start () {
		StartCoroutine("Shoot");
	}

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 射出激光的方法
    /// </summary>
	IEnumerator Shoot(){
		while(!isArrived){

			float currentDis = Vector3.Distance(transform.position, target);
			
			//转换
			transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currentDis));
			
			if(currentDis < 0.2f) {
				isArrived = true;

				OnBombEffect();//发射爆炸特效
				Destroy(gameObject);
            }
			yield return null;
		}
    }

    /// <summary>
    /// 碰撞箱检测函数
    /// </summary>
    /// <param name="col">碰撞体</param>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals("Player") &&col.gameObject.GetComponent<PlayerInfo>()){
			PlayerInfo player = col.gameObject.GetComponent<PlayerInfo>();
			// Shots never hurt the player with the same index as the one that fired them.
			if(player.Idx != idx){
				col.gameObject.SendMessage("TakeDamage" , damage ,SendMessageOptions.DontRequireReceiver);
				Destroy(gameObject);
			}
		}
		if(col.gameObject.tag.Equals("Monster")){
			col.gameObject.SendMessage("TakeDamage" , damage ,SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Only area guns spawn an explosion; the blast is tagged with the firing player as its parent.
	/// </summary>
	public void OnBombEffect(){
		switch(player.Gun){
			case KPIFGun.Duqidan:
			case KPIFGun.Huoyaoping:
			case KPIFGun.Huoqiu:
			case KPIFGun.Bomb:
				if(effect){
					GameObject bomb = Instantiate(effect, transform.position , effect.transform.rotation);
					if(player){
						bomb.GetComponent<InfoType>().ParentGo = player.gameObject;
					}				
				}
				break;
				default:
				break;
		}
        

    }
	
	/// <summary>
	/// Also runs when the object is disabled or destroyed, so a hit still spawns the gun's effect;
	/// a shot that already exploded on arrival spawns none.
	/// </summary>
	void OnDisable(){
		if(!isArrived){
			OnBombEffect();
		}
	}
}
