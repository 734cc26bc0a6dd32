/*
 * Trigger that deals 10 damage to players whose index differs from idx, on entry and every 2
 * seconds while they stay, each time sending a pooled blood effect from the victim toward
 * TarPlayer.
 */
using UnityEngine;
using System;

public class xixuedafa : MonoBehaviour {
	public int idx;
	public GameObject TarPlayer;
	public GameObject BloodEff;
	
	float timer;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// 碰到人物的时候，人物掉血，并且子弹飞向自己，补充血量
	/// </summary>
	/// <param name="col">Col.</param>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals("Player") && idx != col.gameObject.GetComponent<PlayerInfo>().Idx ){
			col.gameObject.SendMessage("TakeDamage" , 10 ,SendMessageOptions.DontRequireReceiver);
			
			GameObject BloodP = BulletPool.Get(BloodEff.name,col.gameObject.transform.position, BloodEff.transform.rotation , "Prefabs/effects/");
			BloodP.GetComponent<xixueEff>().EndPoint = TarPlayer.transform;
			BloodP.SetActive(true);
		}
	}

	/// <summary>
	/// 碰到人物并且在人物身上的时候
	/// 	如果时间到了2s中多飞出一次血液
	/// </summary>
	/// <param name="col">Col.</param>
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag.Equals("Player")){
			// timer is one field for all colliders, so two opposing players inside advance it
			// twice as fast.
			if(idx != col.gameObject.GetComponent<PlayerInfo>().Idx ){
				timer += Time.deltaTime;
			}
			
			if(timer >= 2f){
				col.gameObject.SendMessage("TakeDamage" , 10 ,SendMessageOptions.DontRequireReceiver);
				GameObject BloodP = BulletPool.Get(BloodEff.name,col.gameObject.transform.position, BloodEff.transform.rotation ,"Prefabs/effects/");
				BloodP.GetComponent<xixueEff>().EndPoint = TarPlayer.transform;
				BloodP.SetActive(true);
				
				
				// Not reset on exit, so leftover time carries into the next stay.
				timer = 0;
			}
		}
	}
}
