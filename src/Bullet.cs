/*
 * Moves a pooled bullet in a straight line toward a point set by its range and the shooter's
 * vertical state, and applies hits on trigger contact. Each enabling resets the flight and
 * restarts Shoot, and disabling stops it, so objects reused through BulletPool start fresh.
 * Monster hits send TakeDamage and spawn an effect. Player and AI hits deal damage that scales
 * with level, may be critical and is reduced by defense; they also push the target and may kill
 * it, which credits the owner.
 */
using UnityEngine;
using System.Collections;

public class Bullet : InfoType {


	public int Damage=5;
    public bool IsShootMulti=false;
	private Vector3 target;
	private float distance;
	public float moveSpeed=5;
	 public bool isArrived;

	public AudioSource audios_gatling;
	private PlayerState playerstate;

	public GameObject walleff;
	public GameObject bloodeff;

	private int targetDis;
	private int damage_all;

	private Vector3 drec=Vector3.zero;


	public GameObjectSetFalse goSetFlase;
	private bool isPlayHint;
	private bool IsHurt;
	/// <summary>
	/// Unity calls OnEnable before Start, so on first use this repeats OnEnable's setup with the
	/// same values. Unlike OnEnable, it starts no coroutine.
	/// </summary>
	void Start(){
		if(IsThroughWall)
		{
			GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall=true;
		}
		else
		{
			GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall=false;
		}

		drec=transform.forward;
		playerstate = Player.Instance.playermove.GetComponent<PlayerMove>().GetPlayerState();
	      targetDis=6+2*ShootDistance;
		target=transform.position+transform.forward*targetDis;
		
		switch(playerstate)
		{
		    case PlayerState.Normal:
		               
		                    break;
		              case PlayerState.Accelerate:
		               
                         break;
		              case PlayerState.Upward:
		               target=transform.position+transform.forward*4+transform.up*2.5f;
                       break;
		              case PlayerState.Downward:
		                target=transform.position+transform.forward*4+transform.up*-1.8f;
                            break;
		            default:
		               		break;
		            }
		
		distance = Vector3.Distance (transform.position, target);
	}
	
	void OnEnable(){
        if (IsThroughWall)
        {
            GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall = true;
        }
        else
        {
            GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall = false;
        }
		isArrived = false;
		drec = transform.forward;
		playerstate = Player.Instance.playermove.GetComponent<PlayerMove>().GetPlayerState();
		// ShootDistance 1 gives 6 + 2 = 8 units of straight flight. The Upward and Downward states
		// replace this with a fixed point 4 units ahead and 2.5 up or 1.8 down.
		targetDis=6+2*ShootDistance;
		target=transform.position+transform.forward*targetDis;

		switch(playerstate)
		{
		    case PlayerState.Normal:
		               
		                    break;
		              case PlayerState.Accelerate:
		               
                         break;
		              case PlayerState.Upward:
		               target=transform.position+transform.forward*4+transform.up*2.5f;
                       break;
		              case PlayerState.Downward:
		                target=transform.position+transform.forward*4+transform.up*-1.8f;
                            break;
		            default:
		               		break;
		            }
		
		distance = Vector3.Distance (transform.position, target);
		
		StartCoroutine (Shoot ());
		if(audios_gatling){
			audios_gatling.Play();
		}
		
		isPlayHint = false;
	}

	void OnDisable(){
		// Stops Shoot when the pool deactivates the bullet, so a returned bullet does not keep
		// flying.
		StopAllCoroutines ();
	}
	
	IEnumerator Shoot(){
		while(!isArrived){
			float currentDis=Vector3.Distance(transform.position,target);
						
			// Each frame moves at most the remaining distance, so the bullet stops at the target.
			// Flight ends once it is within 0.2 units.
			transform.Translate(Vector3.forward*Mathf.Min(moveSpeed*Time.deltaTime,currentDis));
						
			if(currentDis<0.2f){
				isArrived=true;
			}
						
			yield return null;
		
		}	
	}

	
	void OnTriggerEnter(Collider col){		
		if (col.gameObject.tag.Equals ("Monster")) {
			if(GetInfoType()==KPIFType.Player)
			{
				int monsterHits=PlayerData.GetInt(UIDailyMissionMgr.Key4, 0);
				monsterHits++;
				PlayerData.SetInt(UIDailyMissionMgr.Key4,monsterHits);
			}
			col.gameObject.SendMessage("TakeDamage",Damage,SendMessageOptions.DontRequireReceiver);
			
			if(col.gameObject.GetComponent<MonsterInfo>() && ParentGo){
				col.gameObject.GetComponent<MonsterInfo>().SetPlayer(ParentGo.GetComponent<PlayerInfo>());
			}
			
			// Skeletons get the wall effect rather than blood. Any other monster gets no effect,
			// but the bullet is still returned.
			if(col.gameObject.name.Equals("Skeleton(Clone)")){
								BulletPool.Get(walleff.name,transform.position,( walleff.transform.rotation) , "Prefabs/effects/");
			}
			else if(col.gameObject.name.Contains("Spider")){
								BulletPool.Get(bloodeff.name,transform.position,( bloodeff.transform.rotation) , "Prefabs/effects/");
			}
			else if(col.gameObject.name.Equals("Crocodile(Clone)")){
						
						BulletPool.Get(bloodeff.name,transform.position,( bloodeff.transform.rotation) , "Prefabs/effects/");
			}
			BulletDisable();
		}
		
		if(col.gameObject.name.Contains("layer"))
		{
			// Hits on the shooter itself, matched by PlayerInfo Idx, are ignored and the bullet
			// flies on.
			if(col.gameObject.GetComponent<PlayerInfo>()&&ParentGo&&col.gameObject.GetComponent<PlayerInfo>().Idx==ParentGo.GetComponent<PlayerInfo>().Idx)
			{
				return;
			}
            
			
			BulletPool.Get(bloodeff.name,transform.position,( bloodeff.transform.rotation) , "Prefabs/effects/");

			if(col.gameObject.GetComponent<PlayerInfo>()&&ParentGo){
				PlayerInfo playerinfo=col.gameObject.GetComponent<PlayerInfo>();
				PlayerInfo playerinfo_s=ParentGo.GetComponent<PlayerInfo>();
				int isCrit=0;
				if(playerinfo_s.Crit)
				{
					isCrit=Random.Range(0,100);
					if(isCrit<20)
					{
						isCrit=1;
					}
					else
					{
						isCrit=0;
					}
				}
				
				// With Damage 5, shooter LV 3 and a critical hit (a 20% chance when Crit is set),
				// this is (5 + 2) * 2 = 14. A target Defense of 30 then gives floor(14 * 0.7) = 9.
				damage_all=(Damage+playerinfo_s.LV-1)*(isCrit+1);
				if(playerinfo.Defense>0){
					damage_all=Mathf.FloorToInt(damage_all*(float)(1-playerinfo.Defense*0.01));			
				}
			 					 
				playerinfo.TakeDamage(damage_all);

                // The push uses CharacterController.Move, so it respects collisions. The bullet is
                // returned here, but the death check below still runs in this call.
                if (col.gameObject.name.Equals("player")){
					if(!Mire.Ismire)
					{
					    col.gameObject.GetComponent<CharacterController>().Move(transform.forward*0.3f);					
					}
					BulletDisable();
				}
				
				if(col.gameObject.name.Equals("AIPlayer")){

					if(!Mire.Ismire)
					{
                        col.gameObject.GetComponent<CharacterController>().Move(transform.forward*0.3f);
					}
					BulletDisable();
					
				}
				
				// A kill credits the shooter with a third of the victim's Score as experience.
				if(playerinfo.HP_Cur<=0){
					playerinfo_s.AddExp(playerinfo.Score*0.33f);

					if(col.gameObject.name.Equals("player")){
						col.gameObject.GetComponent<CharacterController>().enabled=false;
						col.gameObject.GetComponent<BoxCollider>().enabled=false;
                        col.gameObject.GetComponentInChildren<PlayerMove>().gameObject.SetActive(false);
                       
                        Player.Instance.OnPlayerDie();
						
					}
					if(col.gameObject.name.Equals("AIPlayer")){
						// One of the first three victory clips is played at random.
						int i_sound=Random.Range(0,3);
						Player.Instance.audios.clip=Player.Instance.ac_vectory[i_sound];
						Player.Instance.audios.Play();						
						col.gameObject.GetComponent<AIPlayer>().OnAIPlayerDie();
                        if (GetInfoType() == KPIFType.Player)
                        {
                            int kills = PlayerData.GetInt(UIDailyMissionMgr.Key6, 0);
                            kills++;
                            PlayerData.SetInt(UIDailyMissionMgr.Key6, kills);                            
                            // Player-side kills add to the Key6 count and play the in-game hint
                            // once each time the bullet is enabled.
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

    public void OnshowFxWall(){
		
		// The wall effect spawns half a unit ahead along the direction captured at enable time.
		BulletPool.Return(transform.gameObject);
 
		BulletPool.Get(walleff.name,transform.position+drec*0.5f,walleff.transform.rotation,"Prefabs/effects/");
	}
	public void BulletDisable(){
        if (!IsShootMulti)
        {
            BulletPool.Return(transform.gameObject);
        }
        else
        {
            // A multi-shot bullet returns its parent object, so the group is pooled as one.
            BulletPool.Return(transform.parent.gameObject);
        }
		  
	}
}
