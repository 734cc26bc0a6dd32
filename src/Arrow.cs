/*
 * Flies a projectile toward a point ahead of it and resolves what it hits. Start picks the target
 * from ShootDistance and the shooter's movement state, then starts the Shoot coroutine, which
 * steers and moves the object each frame until it is within 0.2 units of that point.
 * OnTriggerEnter handles monsters and player or bot colliders. It spawns pooled hit effects,
 * applies damage, updates daily-mission counters kept in PlayerData and destroys the arrow. When a
 * player or bot dies from the hit, the shooter found through ParentGo gains experience.
 */
using UnityEngine;
using System.Collections;

public class Arrow : InfoType {
   
    public GameObject bloodeff,walleff;
   
    /// <summary>
    /// Base damage. Monsters receive it unchanged; against players it is raised by the shooter's
    /// level and by a crit, then cut by the target's defense.
    /// </summary>
    public int Damage = 20;
    public float moveSpeed = 5.0f;

    private Vector3 target;
    private float distance;

    public bool isArrived = false;
    public AudioSource audios_Arrow;
    private PlayerState playerstate;

    /// <summary>
    /// Forward reach in units, set in Start from ShootDistance.
    /// </summary>
    private int targetDis;
    private int damage_all;
    private bool IsHurt;

    /// <summary>
    /// Stops the kill hint from playing twice for the same arrow.
    /// </summary>
    private bool isPlayHint = false;
    
    // Update is called once per frame
    void Update()
    {
 

    }

    void Start()
    {
        // Copies this arrow's flag onto the child trigger component so both agree on passing
        // through walls.
        if (IsThroughWall)
            GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall = true;
        else
            GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall = false;
        playerstate = Player.Instance.playermove.GetComponent<PlayerMove>().GetPlayerState();

        // Example: ShootDistance 2 gives 6 + 4 = 10 units ahead, aimed half a unit below the
        // launch height.
        targetDis = 6 + 2 * ShootDistance;

        target = transform.position + transform.forward * targetDis + transform.up * -0.5f;
        // Upward and Downward replace the target with a short fixed 4-unit shot, raised 2.5 or
        // lowered 1.8 units; Normal and Accelerate keep the reach-based target.
        switch (playerstate)
        {
            case PlayerState.Normal:
                break;
            case PlayerState.Accelerate:
                break;
            case PlayerState.Upward:
                target = transform.position + transform.forward * 4 + transform.up * 2.5f;
                break;
            case PlayerState.Downward:
                target = transform.position + transform.forward * 4 + transform.up * -1.8f;
                break;
            default:
                break;
        }
        // Length of the whole flight, used by Shoot to scale the aiming tilt.
        distance = Vector3.Distance(transform.position, target);
 
        StartCoroutine(Shoot());
        audios_Arrow.Play();

        isPlayHint = false;

    }

    IEnumerator Shoot() 
    {
        
        while (!isArrived) 
        {
            Vector3 targetPosition = target;
            transform.LookAt(targetPosition);
            // The tilt is up to 5 degrees at launch and shrinks with the remaining distance; with
            // 10 units in total and 4 left it is 2 degrees. The negative X rotation raises the
            // nose, which gives a slight arc.
            float angle = Mathf.Min(1, Vector3.Distance(transform.position, targetPosition) / distance) * 5;
            transform.rotation = transform.rotation * Quaternion.Euler(Mathf.Clamp(-angle, -45, 45), 0, 0);

            float currentDis = Vector3.Distance(transform.position, target);
            // Moving along the local forward follows the tilted heading, and the step is capped at
            // the remaining distance so the arrow does not pass the target.
            transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currentDis));
       
            // This uses the distance measured before this frame's step, so arrival is registered
            // one frame after the step that closes the gap.
            if (currentDis < 0.2f)
            {

                isArrived = true;
     
              

            }
        
            yield return null;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // A monster hit spawns an effect chosen by the monster's object name. TakeDamage is sent
        // as a message, so monsters without that method are ignored, and then the monster is
        // pointed at the shooter.
        if (col.gameObject.tag.Equals("Monster"))
        {
            // Only the player's shots count toward the daily mission counters.
            if (GetInfoType() == KPIFType.Player)
            {

                int monsterHits = PlayerData.GetInt(UIDailyMissionMgr.Key4, 0);
                monsterHits += 1;
                PlayerData.SetInt(UIDailyMissionMgr.Key4, monsterHits);
            }
            if (col.gameObject.name.Equals("Skeleton(Clone)"))
            {
                BulletPool.Get(walleff.name, transform.position, walleff.transform.rotation, "Prefabs/effects/");
            }
            else
                if (col.gameObject.name.Contains("Spider"))
                    BulletPool.Get(bloodeff.name, transform.position, bloodeff.transform.rotation, "Prefabs/effects/");
                else if (col.gameObject.name.Equals("Crocodile(Clone)"))
                    BulletPool.Get(bloodeff.name, transform.position, bloodeff.transform.rotation, "Prefabs/effects/");
            
            col.gameObject.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
            // ParentGo is the shooter; without it the monster is not told who fired.
            if (col.gameObject.GetComponent<MonsterInfo>() && ParentGo)
            {
                col.gameObject.GetComponent<MonsterInfo>().SetPlayer(ParentGo.GetComponent<PlayerInfo>());
            }
            Destroy(gameObject);
        } 
        
        // Player and bot objects are recognised by a substring of their names.
        if (col.gameObject.name.Contains("layer"))
        {
            // 自己打不到自己
            if (col.gameObject.GetComponent<PlayerInfo>() && ParentGo && col.gameObject.GetComponent<PlayerInfo>().Idx == ParentGo.GetComponent<PlayerInfo>().Idx)
                return;

            BulletPool.Get(bloodeff.name, transform.position, bloodeff.transform.rotation, "Prefabs/effects/");
            if (col.gameObject.GetComponent<PlayerInfo>() && ParentGo)
            {
                PlayerInfo enemyPlayer = col.gameObject.GetComponent<PlayerInfo>();
                PlayerInfo selfplayer = ParentGo.GetComponent<PlayerInfo>();
                int shibi = 0;

                // With Crit, a roll of 0 to 19 out of 0 to 99 (a 20% chance) sets shibi to 1,
                // which doubles the damage below.
                if (selfplayer.Crit)
                {
                    shibi = Random.Range(0, 100);
                    if (shibi < 20)
                        shibi = 1;
                    else
                        shibi = 0;
                }
                // Example: Damage 20, shooter LV 3 and a crit give (20 + 3 - 1) * 2 = 44.
                damage_all = (Damage + selfplayer.LV-1) * (shibi + 1);


                // Defense is a percentage cut rounded down, so 44 at Defense 25 becomes floor(44 *
                // 0.75) = 33; Defense of 0 or less leaves the damage unchanged.
                if (enemyPlayer.Defense > 0)
                {
                    damage_all = Mathf.FloorToInt(damage_all * (float)(1 - enemyPlayer.Defense * 0.01));
                }

                enemyPlayer.TakeDamage(damage_all);

                // Both the player and a bot get a 0.3-scaled push along the arrow's forward,
                // converted to the hit object's local axes, unless Mire.Ismire is set. The arrow
                // is destroyed in either case.
                if (!IsHurt && col.gameObject.name.Equals("player"))
                {
                    if(Mire.Ismire == false)
                    {
                        Vector3 moveVec1 = col.gameObject.transform.InverseTransformDirection(transform.forward);
                        col.gameObject.GetComponent<CharacterController>().Move(moveVec1 * 0.3f);
                    }
                    
                    Destroy(this.gameObject);
                }

                if (col.gameObject.name.Equals("AIPlayer"))
                {
                    if (Mire.Ismire == false)
                    {
                        Vector3 moveVec1 = col.gameObject.transform.InverseTransformDirection(transform.forward);
                        col.gameObject.GetComponent<CharacterController>().Move(moveVec1 * 0.3f);
                    }

                    Destroy(this.gameObject);
                }
				
                // HP is checked after TakeDamage, so this branch runs on the hit that brings HP to
                // zero or below.
                if(col.gameObject.GetComponent<PlayerInfo>() && col.gameObject.GetComponent<PlayerInfo>().HP_Cur <= 0)
                {
                    // The shooter gains a third of the victim's Score as experience.
                    selfplayer.AddExp(enemyPlayer.Score * 0.33f);
                    
                    if(col.gameObject.name.Equals("player"))
                    {
                        // Turns off the dead player's controller, collider and movement object,
                        // then hands over to the death handler.
                        col.gameObject.GetComponent<CharacterController>().enabled = false;
                        col.gameObject.GetComponent<BoxCollider>().enabled = false;
                        col.gameObject.GetComponentInChildren<PlayerMove>().gameObject.SetActive(false);
						Player.Instance.OnPlayerDie();
                    }
                    if(col.gameObject.name.Equals("AIPlayer"))
                    {
                        // Integer Random.Range excludes its upper bound, so one of the clips at
                        // indices 0 to 2 plays.
                        int index = Random.Range(0, 3);
                        Player.Instance.audios.clip = Player.Instance.ac_vectory[index];
                        Player.Instance.audios.Play();

                        col.gameObject.GetComponent<AIPlayer>().OnAIPlayerDie();
                        if (GetInfoType() == KPIFType.Player)
                        {
                            // Counts bot kills made by the player's shots for the daily mission.
                            int kills = PlayerData.GetInt(UIDailyMissionMgr.Key6, 0);
                            kills += 1;
                            PlayerData.SetInt(UIDailyMissionMgr.Key6, kills);

                            if (!isPlayHint)
                            {
                                // 播放“消灭敌军目标达成”
                                UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().PlayHint();
                                isPlayHint = true;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Gives other components a way to remove the arrow outright with Destroy, as the hit paths
    /// above also do.
    /// </summary>
    public void BulletDisable()
    {
        Destroy(this.gameObject);
    }
}
