/*
 * Handles a pickup touched by a player. It finds the PlayerInfo on the collider or on a parent,
 * and credits one gold or one diamond only while the current map index is 1. It then returns the
 * pickup's parent object to the pool and plays the pickup clip through the player's audio source.
 */
using UnityEngine;

public class Gold : MonoBehaviour {

    public Prop propType;
    public AudioClip ac;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag.Equals("Player"))
        {
            PlayerInfo pfo;
            if(col.GetComponent<PlayerInfo>())
            {
                pfo=col.GetComponent<PlayerInfo>();
            }
            else
            {
                pfo=col.GetComponentInParent<PlayerInfo>();
            }

            if(propType==Prop.Gold&&MapMgr.Instance.index==1)
            {
                pfo.AddGold(1);
                GoldMgr.Instance.AddCoins(1);
            }
            else if (propType == Prop.Diamond && MapMgr.Instance.index == 1)
            {
                pfo.AddDiamond(1);
                JewelMgr.Instance.AddJewel(1);
            }

			BulletPool.Return(this.gameObject.transform.parent.gameObject);
            Player.Instance.audios.clip = ac;
            Player.Instance.audios.Play();
        }
    }
}
