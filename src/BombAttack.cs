/*
 * Applies a bomb blast's damage to whatever enters its trigger, using the owner and side inherited
 * from InfoType. Monsters get a TakeDamage message. Players and AI players take damage reduced by
 * their defense, are pushed along the blast's forward axis and may die, which credits the owner.
 * OnEnable re-arms the box collider that a player hit switches off.
 */
using UnityEngine;

public class BombAttack : InfoType {

	private int Damage=20;

	private int targetDis;


	private int damage_all;

	/// <summary>
	/// Keeps the kill hint from playing more than once each time this blast is enabled.
	/// </summary>
	private bool isPlayHint;
	void Start () {

        isPlayHint = false;
	}
	

	void Update () {
	
	}

	void OnEnable(){
		
		
		GetComponent<BoxCollider> ().enabled = true;
		
		isPlayHint = false;
	}
	
	void OnTriggerEnter(Collider col){		
		// Player-owned blasts add one to the daily monster-hit count under Key4 before sending the
		// message, whether or not the monster has a TakeDamage receiver.
		if (col.gameObject.tag.Equals ("Monster")) {
			if(GetInfoType()==KPIFType.Player)
			{
				int monsterHits=PlayerData.GetInt(UIDailyMissionMgr.Key4, 0);
				monsterHits++;
				PlayerData.SetInt(UIDailyMissionMgr.Key4,monsterHits);
			}
			col.gameObject.SendMessage("TakeDamage",Damage,SendMessageOptions.DontRequireReceiver);
			
			if(col.gameObject.GetComponent<MonsterInfo>() && ParentGo)
			{
                col.gameObject.GetComponent<MonsterInfo>().SetPlayer(ParentGo.GetComponent<PlayerInfo>());
            }
		}

		// The name test matches both "player" and "AIPlayer". A blast never harms the object whose
		// PlayerInfo Idx equals its owner's.
		if(col.gameObject.name.Contains("layer"))
		{
			if (ParentGo != null&&col.gameObject.GetComponent<PlayerInfo>().Idx==ParentGo.GetComponent<PlayerInfo>().Idx) {
				return;
			}
			PlayerInfo playerinfo=col.gameObject.GetComponent<PlayerInfo>();
			if(col.gameObject.name.Equals("AIPlayer"))
			{
				damage_all=Damage;
				if(playerinfo.Defense>0)
				{				
					// Defense is a percentage, so with Defense 25 the 20 damage becomes floor(20 *
					// 0.75) = 15. Defense above 100 gives a negative value, which the next check
					// skips.
					damage_all=Mathf.FloorToInt(damage_all*(float)(1-playerinfo.Defense*0.01));
				}
				if(damage_all>=0)
				{  
					playerinfo.BombAttackColling(damage_all);
				}
				if(!Mire.Ismire)
				{
					Vector3 dirv3=col.gameObject.transform.InverseTransformDirection(transform.forward);
					col.gameObject.transform.Translate(dirv3*0.6f);
					// AI players are pushed 0.6 units, and the collider is switched off only when
					// Mire.Ismire is false.
					GetComponent<BoxCollider> ().enabled = false;
				}
				
			}
			if(col.gameObject.name.Equals("player"))
			{
				damage_all=Damage;
				if(playerinfo.Defense>0)
				{				
					damage_all=Mathf.FloorToInt(damage_all*(float)(1-playerinfo.Defense*0.01));
				}
				if(damage_all>=0)
				{  
					playerinfo.BombAttackColling(damage_all);
				}
				if(!Mire.Ismire)
				{
					Vector3 dirv3=col.gameObject.transform.InverseTransformDirection(transform.forward);
					col.gameObject.transform.Translate(dirv3*0.3f);
				}
				GetComponent<BoxCollider> ().enabled = false;
			}
			
			// On death the owner gains a third of the victim's Score as experience, and then the
			// local player or the AI player is shut down.
			if(playerinfo&&playerinfo.HP_Cur<=0)
			{
				if(ParentGo!=null)
				{
					ParentGo.GetComponent<PlayerInfo>().AddExp(playerinfo.Score*0.33f);
				}
				if(col.gameObject.name.Equals("player"))
				{
					col.gameObject.GetComponent<CharacterController>().enabled=false;
					col.gameObject.GetComponent<BoxCollider>().enabled=false;
                    col.gameObject.GetComponentInChildren<PlayerMove>().gameObject.SetActive(false);
                    
                    Player.Instance.OnPlayerDie();
					
				}
				if(col.gameObject.name.Equals("AIPlayer"))
				{
					Player.Instance.audios.clip=Player.Instance.ac_vectory[0];
					Player.Instance.audios.Play();					
					col.gameObject.GetComponent<AIPlayer>().OnAIPlayerDie();
                    if (GetInfoType() == KPIFType.Player)
                    {
                        int kills = PlayerData.GetInt(UIDailyMissionMgr.Key6, 0);
                        kills++;
                        PlayerData.SetInt(UIDailyMissionMgr.Key6, kills); 
                        if(!isPlayHint){
														UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().PlayHint();
														isPlayHint=true;
												}
                    }

				}
			}
		}
	}
}
