/*
 * Mire hazard that returns itself to the pool when it meets a wall or gas, and that shoves an
 * entering player. On player contact it sets the static Ismire flag and starts a coroutine. The
 * coroutine disables the player's etcj component, moves the controller toward the mire in ten
 * steps, re-enables etcj, and clears the flag a second later.
 */
using UnityEngine;
using System.Collections;

//泥潭
public class Mire : MonoBehaviour {

    public static bool Ismire = false;
    private bool isEnter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag.Contains("Wall")||col.tag.Equals("Gas"))
        {
			CreateMapBall.mireCount--;
			CreateMapBall.Instance.MireList.Remove(this.gameObject);
			BulletPool.Return(this.gameObject);
        }

        if(col.gameObject.tag.Equals("Player"))
        {
            Ismire = true;

            // Each of the ten moves is half this offset, so the total push is five times the
            // player-to-mire distance.
            Vector3 forward = this.transform.position - col.gameObject.transform.position;
           

            StartCoroutine(huaxing(col.gameObject.GetComponent<CharacterController>(), forward));
            

        }
    }

    IEnumerator huaxing(CharacterController cc, Vector3 v)
    {
        // isEnter makes triggers during the push and the one-second wait start no second push.
        if(!this.isEnter && cc)
        {
            this.isEnter = true;

            if(cc.GetComponentInChildren<PlayerMove>())
                cc.GetComponentInChildren<PlayerMove>().etcj.enabled = false;
            

            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.03f);
                if(cc)
                    cc.Move(v * 0.5f);
            }

            if(cc&&cc.GetComponentInChildren<PlayerMove>())
            cc.GetComponentInChildren<PlayerMove>().etcj.enabled = true;
            yield return new WaitForSeconds(1f);

            this.isEnter = false;
            Ismire = false;
        }
        

    }
}
