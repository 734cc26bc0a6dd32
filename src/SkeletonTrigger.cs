/*
 * Spawns one Skeleton prefab at StartPos and gives it the patrol waypoints and start point. Every
 * 20 seconds, starting after 10, it spawns a new one only if the last one has been destroyed. A
 * Player entering or leaving this trigger starts or ends the monster's attack.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkeletonTrigger : MonoBehaviour {

    public GameObject Skeleton;
    public List<Transform> ListPos;
    public Transform StartPos;

    GameObject monsterGo;
    Monster monsterSkeleton;

	// Use this for initialization
	void Start () {
        monsterGo = Instantiate(Skeleton, StartPos.position, Quaternion.identity);
        // The fields are set right after Instantiate, before the new Monster's Start runs, so
        // Start finds them ready.
        if (monsterGo.GetComponent<Monster>())
        {
            monsterSkeleton = monsterGo.GetComponent<Monster>();
            monsterSkeleton.ListPos = ListPos;
            monsterSkeleton.StartPos = StartPos;
        }
        InvokeRepeating("GenerateMonster", 10f, 20f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col) {
        // Unity's null check is false once the monster has been destroyed, so a dead monster
        // receives no calls.
        if (monsterGo && col.gameObject.tag.Equals("Player"))
        {
            monsterSkeleton.AttackPlayer(col.gameObject);
        }
    }

    void OnTriggerExit(Collider col) {
        if (monsterGo && col.gameObject.tag.Equals("Player"))
        {
            monsterSkeleton.EndAttackPlayer();
        }
    }

    public void GenerateMonster() {
        // Only refills the slot after the previous monster has been destroyed.
        if (monsterGo == null)
        {
            monsterGo = Instantiate(Skeleton, StartPos.position, Quaternion.identity);
            if (monsterGo.GetComponent<Monster>())
            {
                monsterSkeleton = monsterGo.GetComponent<Monster>();
                monsterSkeleton.ListPos = ListPos;
                monsterSkeleton.StartPos = StartPos;
            }
        }
    }
}
