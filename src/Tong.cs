/*
 * When a player or bullet touches it, the object plays its Bomb animation, stops its scale tween,
 * spawns three spider prefabs once and destroys itself three seconds later.
 */
using UnityEngine;

public class Tong : MonoBehaviour {

    public GameObject Spider1;
    public GameObject Spider2;
    public GameObject Spider3;

    Animation ani;
    bool IsGenerate;
    TweenScale ts;
	// Use this for initialization
	void Start () {
        ani = this.GetComponent<Animation>();
        IsGenerate = false;
        ts = this.GetComponent<TweenScale>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag.Equals("Player")||col.gameObject.tag.Equals("Bullet"))
        {
            if(ani)
            {
                ani.Play("Bomb");
            }
            if(ts)
            {
                ts.enabled = false;
            }
            // IsGenerate keeps later hits within those three seconds from spawning more spiders,
            // though each hit still schedules another Destroy.
            if(!IsGenerate)
            {
                GenerateSpider();
            }
            Destroy(this.gameObject, 3f);
        }
    }

    void GenerateSpider()
    {
        this.IsGenerate = true;
        Instantiate(Spider1, this.transform.position, this.transform.rotation);
        // The spiders are offset by 1 unit on x and by half a unit on x and z, so the three do not
        // start on one spot.
        Instantiate(Spider2,this.transform.position+new Vector3(1f,0f,0f),this.transform.rotation);
        Instantiate(Spider3,this.transform.position+new Vector3(0.5f,0f,0.5f),this.transform.rotation);
    }
}
