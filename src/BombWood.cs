/*
 * Makes a pooled bomb pickup react to triggers. Touching a wall or gas removes it silently, while
 * a player or bullet also spawns two pooled effects and plays its sound. In both cases the shared
 * bomb count drops by one and the object leaves the spawner's list before going back to the pool.
 */
using UnityEngine;

public class BombWood : MonoBehaviour {
    [SerializeField]
    private GameObject BombEffects;
    [SerializeField]
    private GameObject BombExEff;
    [SerializeField]
    private AudioSource BombAudioS;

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
			CreateMapBall.boomCount--;
			CreateMapBall.Instance.Boom.Remove(this.gameObject);
			BulletPool.Return(this.gameObject);
        }

        if (col.gameObject.tag.Equals("Player")||col.gameObject.tag.Equals("Bullet"))
        {
			BulletPool.Get(BombEffects.name,this.transform.position,BombEffects.transform.rotation,"Prefabs/effects/");
			BulletPool.Get(BombExEff.name,this.transform.position,BombExEff.transform.rotation,"Prefabs/effects/");
            BombAudioS.Play();
			CreateMapBall.boomCount--;
			CreateMapBall.Instance.Boom.Remove(this.gameObject);
			BulletPool.Return(this.gameObject);
        }
    }
}
