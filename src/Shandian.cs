/*
 * Runs a lingering lightning zone that slows, pushes and periodically damages opposing players
 * inside its trigger, and hurts monsters that enter it. Start shows the shandian visual and plays
 * its sound. OnTriggerEnter and OnTriggerStay both count down the shared timer_check and deal
 * damage when it reaches zero. Both also handle kills with experience, death calls and daily
 * mission counters. OnTriggerExit restores speed through OnRecover, and BulletDisable makes the
 * collider solid.
 */
using UnityEngine;

public class Shandian : InfoType
{
    public GameObject bloodeff;

    private bool IsHurt = false;

    private int targetDis; //目标飞行距离

    public GameObject shandian;
    public AudioSource audios_shandian;
    public int Damage = 20;
    int damage_all = 0;
    /// <summary>
    /// One countdown is shared by every player in the zone; it starts at 0.5 s and resets to 2 s
    /// after a hit in OnTriggerStay.
    /// </summary>
    float timer_check = 0.5f;
    /// <summary>
    /// Cleared before each kill's hint check, so the hint can show for every kill that is handled.
    /// </summary>
    bool isPlayHint;
    void Start()
    {
        shandian.SetActive(true);

        if (audios_shandian)
        {
            audios_shandian.Play();
        }

        isPlayHint = false;
    }


    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        GetComponent<BoxCollider>().isTrigger = true;
        if (col.gameObject.tag.Equals("Monster"))
        {
            // Monsters take the flat Damage once on entry; OnTriggerStay handles only objects with
            // a PlayerInfo.
            col.gameObject.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
            if (col.gameObject.GetComponent<MonsterInfo>() && ParentGo)
            {
                col.gameObject.GetComponent<MonsterInfo>().SetPlayer(ParentGo.GetComponent<PlayerInfo>());
            }
        }
        // Matches names containing "layer", such as "player" and "AIPlayer"; the owner, matched by
        // Idx, is skipped.
        if (col.gameObject.name.Contains("layer"))
        {
            if (col.gameObject.GetComponent<PlayerInfo>() && ParentGo && ParentGo.GetComponent<PlayerInfo>() && col.gameObject.GetComponent<PlayerInfo>().Idx == ParentGo.GetComponent<PlayerInfo>().Idx)
            {
                return;
            }
            if (col.gameObject.GetComponent<PlayerInfo>() && ParentGo)
            {

                // Slows the target until OnTriggerExit calls OnRecover.
                col.gameObject.GetComponent<PlayerInfo>().OnDecelerate();
                if (timer_check > 0)
                {
                    timer_check -= Time.deltaTime;
                }
                // Clamping to 0 lets the exact == 0 check fire once the countdown passes zero.
                if (timer_check < 0f)
                {
                    timer_check = 0f;
                }
                if (timer_check == 0)
                {
                    // The hit on entry subtracts raw Damage from HP_Cur directly, without the
                    // level, crit and defense scaling used in OnTriggerStay.
                    col.gameObject.GetComponent<PlayerInfo>().HP_Cur -= Damage;
                    timer_check = 0.5f;
                }

                if (!IsHurt && col.gameObject.name.Equals("player"))
                {
                    if (!Mire.Ismire)
                    {
                        // Converts the zone's forward into the target's local space before Move,
                        // and pushes 0.3 units unless Mire.Ismire is set.
                        Vector3 newDir = col.gameObject.transform.InverseTransformDirection(transform.forward);
                        col.gameObject.GetComponent<CharacterController>().Move(newDir * 0.3f);
                    }
                }
                if (col.gameObject.name.Equals("AIPlayer"))
                {
                    if (!Mire.Ismire)
                    {
                        Vector3 newDir = col.gameObject.transform.InverseTransformDirection(transform.forward);
                        col.gameObject.GetComponent<CharacterController>().Move(newDir * 0.3f);
                    }
                }

                if (col.gameObject.GetComponent<PlayerInfo>().HP_Cur <= 0)
                {
                    isPlayHint = false;
                    if (ParentGo.GetComponent<PlayerInfo>())
                    {
                        // The owner gains 33% of the victim's Score as experience.
                        ParentGo.GetComponent<PlayerInfo>().AddExp(col.gameObject.GetComponent<PlayerInfo>().Score * 0.33f);
                    }
                    if (col.gameObject.name.Equals("player"))
                    {
                        col.gameObject.GetComponent<CharacterController>().enabled = false;
                        col.gameObject.GetComponent<BoxCollider>().enabled = false;
                        col.gameObject.GetComponentInChildren<PlayerMove>().gameObject.SetActive(false);

                        Player.Instance.OnPlayerDie();
                    }
                    if (col.gameObject.name.Equals("AIPlayer"))
                    {
                        // The index is 0 to 2, so ac_vectory needs at least three clips.
                        int ran_idx = UnityEngine.Random.Range(0, 3);
                        Player.Instance.audios.clip = Player.Instance.ac_vectory[ran_idx];
                        Player.Instance.audios.Play();

                        col.gameObject.GetComponent<AIPlayer>().OnAIPlayerDie();

                        // Only zones owned by a player update the daily kills counter and show the
                        // hint.
                        if (GetInfoType() == KPIFType.Player)
                        {
                            int kills = PlayerData.GetInt(UIDailyMissionMgr.Key6, 0);
                            kills += 1;
                            PlayerData.SetInt(UIDailyMissionMgr.Key6, kills);

                            if (!isPlayHint)
                            {
                                UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().PlayHint();
                                isPlayHint = true;
                            }
                        }
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name.Contains("layer"))
        {
            if (col.gameObject.GetComponent<PlayerInfo>())
            {
                // Undoes the slow from OnDecelerate when a player leaves.
                col.gameObject.GetComponent<PlayerInfo>().OnRecover();
            }
        }
    }

    void OnTriggerStay(Collider col)
    {
        // Runs on every physics step for any object with a PlayerInfo inside, not only for names
        // containing "layer".
        if (col.gameObject.GetComponent<PlayerInfo>())
        {
            PlayerInfo defensePlayerInfo = col.gameObject.GetComponent<PlayerInfo>();
            PlayerInfo playerInfo = ParentGo.GetComponent<PlayerInfo>();
            if (defensePlayerInfo.Idx == playerInfo.Idx)
            {
                return;
            }
            defensePlayerInfo.OnDecelerate();
            if (timer_check > 0)
            {
                // Inside physics callbacks Time.deltaTime gives the fixed step, so at 0.02 s the
                // first 0.5 s takes about 25 steps and each later 2 s wait takes about 100.
                timer_check -= Time.deltaTime;
            }
            if (timer_check < 0f)
            {
                timer_check = 0f;
            }
            if (timer_check == 0)
            {
                int isCrit = 0;
                if (playerInfo.Crit)
                {
                    isCrit = UnityEngine.Random.Range(0, 100);
                    if (isCrit < 20)
                    {
                        isCrit = 1;
                    }
                    else
                    {
                        isCrit = 0;
                    }
                }

                // For example, Damage 20 at LV 3 gives 24, doubled to 48 on a 20% crit; Defense 25
                // then cuts it to floor(48 × 0.75) = 36.
                damage_all = (Damage + (playerInfo.LV - 1) * 2) * (isCrit + 1);

                if (defensePlayerInfo.Defense > 0)
                {
                    damage_all = Mathf.FloorToInt(damage_all * (float)(1 - defensePlayerInfo.Defense * 0.01));
                }

                // Defense over 100 makes the result negative, and such hits are skipped.
                if (damage_all >= 0)
                {
                    defensePlayerInfo.TakeDamage(damage_all);
                }
                // A longer 2 s gap separates repeat hits.
                timer_check = 2.0f;
            }

            // Uses the same kill handling as OnTriggerEnter.
            if (col.gameObject.GetComponent<PlayerInfo>().HP_Cur <= 0)
            {
                isPlayHint = false;
                if (ParentGo.GetComponent<PlayerInfo>())
                {
                    ParentGo.GetComponent<PlayerInfo>().AddExp(col.gameObject.GetComponent<PlayerInfo>().Score * 0.33f);
                }
                if (col.gameObject.name.Equals("player"))
                {
                    col.gameObject.GetComponent<CharacterController>().enabled = false;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    col.gameObject.GetComponentInChildren<PlayerMove>().gameObject.SetActive(false);

                    Player.Instance.OnPlayerDie();
                }
                if (col.gameObject.name.Equals("AIPlayer"))
                {
                    int ran_idx = UnityEngine.Random.Range(0, 3);
                    Player.Instance.audios.clip = Player.Instance.ac_vectory[ran_idx];
                    Player.Instance.audios.Play();

                    col.gameObject.GetComponent<AIPlayer>().OnAIPlayerDie();
                    if (GetInfoType() == KPIFType.Player)
                    {
                        int kills = PlayerData.GetInt(UIDailyMissionMgr.Key6, 0);
                        kills += 1;
                        PlayerData.SetInt(UIDailyMissionMgr.Key6, kills);

                        if (!isPlayHint)
                        {
                            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().PlayHint();
                            isPlayHint = true;
                        }
                    }

                }
            }
        }
    }


    public void BulletDisable()
    {
        // Makes the zone's collider solid so it no longer acts as a trigger volume; OnTriggerEnter
        // sets it back to a trigger when it next fires.
        GetComponent<BoxCollider>().isTrigger = false;
    }
}
