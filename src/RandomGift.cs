/*
 * Destructible gift box that keeps its own health bar while enabled. Enabling it resets health to
 * 60 of 100, fetches a bar from HpBarAndTextManager and refreshes it every half second, and
 * disabling it destroys that bar. Each bullet hit takes 20. At zero the shooter's owner gains 20
 * experience, an effect spawns, the spawner may drop balls, two clips play and the box returns to
 * the pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomGift : MonoBehaviour {

    [SerializeField]
    private GameObject eff;
    [SerializeField]
    private GameObject eff_gold;
    [SerializeField]
    private GameObject eff_diamond;

    private Slider HpBarSlider;
    private GameObject HpBarUGUI;
    public Transform HpPoint;

    public AudioClip ac_lifangti;
    public AudioClip ac_gold;

    private float HP_Max;
    private float HP_Cur;
	// Use this for initialization
	void Start () {
        HP_Max = 100f;
        HP_Cur = 60f;
	}

	void OnEnable()
	{
		HP_Max = 100f;
		HP_Cur = 60f;
		HpBarUGUI = HpBarAndTextManager.Instance.GetHpBarUGUINew(this.HpPoint.gameObject);
		HpBarSlider = HpBarUGUI.GetComponent<Slider>();
		HpBarUGUI.GetComponent<HpBarNameAndLV>().LabelGo.SetActive(false);
		// The bar shows values divided by 20, so a maximum of 100 reads as 5 and a current 60
		// reads as 3.
		InvokeRepeating("UpdateHpSlider", 1.0f, 0.5f);
	}

	void UpdateHpSlider()
	{
		if (HpBarSlider)
		{
			HpBarSlider.maxValue = HP_Max / 20;
			HpBarSlider.value = HP_Cur / 20;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
		if (col.tag.Contains("Wall")||col.tag.Equals("Gas"))
		{
			CreateMapBall.randomGiftCount--;
			CreateMapBall.Instance.RandomGift.Remove(this.gameObject);
			BulletPool.Return(this.gameObject);
		}

        if(col.gameObject.tag.Equals("Bullet"))
        {
            // Starting from 60, the third bullet brings HP_Cur to 0 and enters the destruction
            // branch.
            HP_Cur -= 20f;
			HpBarSlider.maxValue = HP_Max / 20;
			HpBarSlider.value = HP_Cur / 20;
            if(HP_Cur<=0)
            {
                if(col.gameObject.GetComponentInParent<InfoType>())
                {
                    col.gameObject.GetComponentInParent<InfoType>().ParentGo.GetComponent<PlayerInfo>().AddExp(20);
                }
                Instantiate(eff, this.transform.position, eff.transform.rotation);
                // Integer Random.Range excludes the upper bound, so num is 1 to 4. A roll of 1
                // drops nothing, while 2 to 4 are passed to the spawner.
                int num = Random.Range(1, 5);
                switch (num)
                {
                    case 1:
                        break;
                    case 2:
                    case 3:
                    case 4:
                        CreateMapBall.Instance.OnRandomGiftCreateBall(this.transform.position,num);
                        break;
                    default:
                        int numX = Random.Range(4, 8);
                        for(int i=0;i<numX;i++)
                        {
                            BulletPool.Get(eff_gold.name,this.transform.position,eff_gold.transform.rotation,"Prefabs/prop/");
                        }
                        break;
                }

                Player.Instance.OnPlayAudio(ac_lifangti);
                Player.Instance.OnPlayAudio(ac_gold);

				CreateMapBall.randomGiftCount--;
				CreateMapBall.Instance.RandomGift.Remove(this.gameObject);
				BulletPool.Return(this.gameObject);
            }
        }
    }

	void OnDisable()
	{
        Destroy(HpBarUGUI);
	}
}
