/*
 * Drives a collectible ball from spawn to pickup. Each enable registers the ball in the spawner's
 * BulletList. A trigger from a player or bot object starts a magnet phase in which Update pulls
 * the ball toward a point 2 units above that object. On reaching that point, EatProp applies the
 * ball's effect, grants experience, decrements the spawner's static count and returns the ball to
 * BulletPool. Touching a wall or gas also decrements the count and returns the ball.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapBall : MonoBehaviour
{
    public enum MapBallType
    {
        bullet,
        blood,
        accel,
    }
    public MapBallType _ballType;

    protected GameObject uiRoot;
    protected UIInGamePage uiInGamePage;
    public AudioClip ac;
    // Use this for initialization
    void Start()
    {
        uiRoot = GameObject.Find("UI Root");
        uiInGamePage = uiRoot.transform.FindChild("IngamePage").GetComponent<UIInGamePage>();
    }

    void OnEnable()
    {
        CreateMapBall.Instance.BulletList.Add(this.gameObject);
        // Pooled balls are reused, so the eat state is cleared each time one comes back.
        IsEat = false;
    }

    GameObject player;
    bool IsEat = false;
    void Update()
    {
        if (IsEat)
        {
            if(player)
            {
                // Uses the position from before this frame's step; once the ball is within 0.2
                // units of the point it is consumed.
                if (Vector3.Distance(player.transform.position + new Vector3(0, 2, 0), this.transform.position) < 0.2f)
                {
                    if(this.gameObject.GetComponentInChildren<Animator>())
                    {
                        Animator anim = this.gameObject.GetComponentInChildren<Animator>();
                        anim.SetBool("eat", false);
                        anim.enabled = false;
                    }
                    IsEat = false;
                    EatProp(player);
                }
                // Moves up to 10 units per second toward the point above the collector.
                Vector3 newpos = Vector3.MoveTowards(this.transform.position, player.transform.position + new Vector3(0, 2, 0), Time.deltaTime * 10);
                if (this.gameObject.GetComponentInChildren<Animator>())
                {
                    Animator anim = this.gameObject.GetComponentInChildren<Animator>();
                    anim.enabled = true;
                    anim.SetBool("eat", true);
                }
                transform.position = newpos;
            }            
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Tags containing Wall, or equal to Gas, remove the ball and lower its type's count, which
        // keeps the spawner's count matched to the live balls.
        if(other.tag.Contains("Wall") || other.tag.Equals("Gas"))
        {
            switch (_ballType)
            {
                    case MapBall.MapBallType.bullet:
                        CreateMapBall.bulletBallCount--;
                        break;
                    case MapBall.MapBallType.blood:
                        CreateMapBall.bloodBallCount--;
                        break;
                    case MapBall.MapBallType.accel:
                        CreateMapBall.accelBallCount--;
                        break;
                    default:
                        break;
            }
            CreateMapBall.Instance.BulletList.Remove(this.gameObject);
            BulletPool.Return(this.gameObject);
        }
       
        // Names containing these substrings become the collector; a later trigger from another
        // such object replaces it.
        if(other.name.Contains("layer") || other.name.Contains("citie"))
        {
            player = other.gameObject;
            IsEat = true;
        }

    }
    void EatProp(GameObject go)
    {
        // Every ball type is worth 10 before any multiplier.
        float scoreAdd = 0;
        if(_ballType == MapBallType.bullet)
        {
            scoreAdd = 10;
            if(go.name.Equals("player"))
            {

                // Only the human player gets the UI bullet gain, the sound and a pooled effect.
                // LevUpEff keeps that effect at the player's position at height 0.2.
                uiInGamePage.AddBulletBall(10);
                Player.Instance.audios.clip = ac;
                Player.Instance.audios.Play();
                GameObject effpos = BulletPool.Get(Player.Instance.eff_yellow.name, Player.Instance.eff_yellow.transform.position, Player.Instance.eff_yellow.transform.rotation, "Prefabs/effects/");
                effpos.GetComponent<LevUpEff>().parentGo = Player.Instance.gameObject;
                    
            }
                    
            CreateMapBall.bulletBallCount--;
        }
        else if(_ballType == MapBallType.blood)
        {
            CreateMapBall.bloodBallCount--;

            // AddHp does nothing for the player or the bots, so HP_Cur carries the 20.
            if(go.GetComponent<PlayerInfo>())
            {
                go.GetComponent<PlayerInfo>().AddHp(20);
                go.GetComponent<PlayerInfo>().HP_Cur += 20;
            }
                    
            scoreAdd = 10;
            if(go.name.Equals("player"))
            {
                Player.Instance.audios.clip = ac;
                Player.Instance.audios.Play();
                GameObject effpos = BulletPool.Get(Player.Instance.eff_red.name, Player.Instance.eff_red.transform.position, Player.Instance.eff_red.transform.rotation, "Prefabs/effects/");
                effpos.GetComponent<LevUpEff>().parentGo = Player.Instance.gameObject;
            }
        }
        else if(_ballType == MapBallType.accel)
        {
            scoreAdd = 10;

            if(go.name.Equals("player"))
            {
                // Passes 0.5 to the UI page's AddAccelBall.
                uiInGamePage.AddAccelBall(0.5f);
                Player.Instance.audios.clip = ac;
                Player.Instance.audios.Play();
                GameObject effpos = BulletPool.Get(Player.Instance.eff_bulle.name, Player.Instance.eff_bulle.transform.position, Player.Instance.eff_bulle.transform.rotation, "Prefabs/effects/");
                effpos.GetComponent<LevUpEff>().parentGo = Player.Instance.gameObject;
            }
            
            CreateMapBall.accelBallCount--;
        }

        if(go.name.Equals("player"))
        {
            // With Jifenzengjia set, the gain scales by level: above 15 times 2, 10 to 15 times
            // 1.7, 5 to 9 times 1.45 and below 5 times 1.2. Example: LV 12 gives 10 * 1.7 = 17
            // experience.
            if(go.GetComponent<PlayerInfo>() && go.GetComponent<PlayerInfo>().Jifenzengjia)
            {
            
                if(go.GetComponent<PlayerInfo>().LV > 15)
                    scoreAdd *= 2;
                else if(go.GetComponent<PlayerInfo>().LV >= 10)
                    scoreAdd *= 1.7f;
                else if(go.GetComponent<PlayerInfo>().LV >= 5)
                    scoreAdd *= 1.45f;
                else
                    scoreAdd *= 1.2f;
               

            }
         
            if(go.GetComponent<PlayerInfo>())
            {
         
                go.GetComponent<PlayerInfo>().AddExp(scoreAdd);
            }
        }
        else if(go.name.Equals("AIPlayer"))
        {
            // AIPlayer is used through PlayerInfo, so bots follow the same level table as the
            // player.
            PlayerInfo info = go.GetComponent<AIPlayer>();
            
            if(info.Jifenzengjia)
            {
                
                if(info.LV > 15)
                    scoreAdd *= 2;
                else if(info.LV >= 10)
                    scoreAdd *= 1.7f;
                else if(info.LV >= 5)
                    scoreAdd *= 1.45f;
                else
                    scoreAdd *= 1.2f;
                
                
            }
            
            info.AddExp(scoreAdd);
        }
        // Deregisters the ball and returns it to the pool. A collector named neither player nor
        // AIPlayer still consumes it but gains no experience.
        CreateMapBall.Instance.BulletList.Remove(this.gameObject);
        BulletPool.Return(this.gameObject);
        
        
    }


    void OnDisable()
    {

    }

}
