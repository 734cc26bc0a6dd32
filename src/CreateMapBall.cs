/*
 * Spawns and tops up collectible balls and props across a rectangle around OriginalPos, taking
 * them from BulletPool and parenting them under this object. Start resets the static live counts
 * and fills the map, and Update then refills on a randomized timer. MapBall decrements the same
 * static counts when a ball is eaten or touches a wall, so each refill spawns only the shortfall
 * below ballCount. OnRandomGiftCreateBall scatters a burst of balls around a given position. The
 * lazy Instance lets MapBall reach the scene's spawner. Map index 4 disables all spawning.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateMapBall : MonoBehaviour {

    public List<GameObject> BulletList;
    public GameObject accelBall;
    public GameObject bloodBall;
    public GameObject bulletBall;

	public List<GameObject> Boom;
	public List<GameObject> RandomGift;
	public List<GameObject> MireList;
	public GameObject boom;
	public GameObject randomGift;
	public GameObject mire;
	
    /// <summary>
    /// These counts are static so MapBall can change them without a reference. Static values
    /// outlive a scene, which is why Start zeroes them.
    /// </summary>
    public static int boomCount;
    public static int randomGiftCount;
	public static int mireCount;
    public static int accelBallCount;
    public static int bloodBallCount;
    public static int bulletBallCount;
    /// <summary>
    /// Target number of live balls; each refill spawns ballCount minus the three ball counts.
    /// </summary>
    public int ballCount = 50;
	public int boomgenerateCount = 5;
    public Transform OriginalPos;
    public float XRange;
    public float ZRange;

    /// <summary>
    /// Seconds until the next refill. It starts at 2, so the first refill comes about two seconds
    /// after Start.
    /// </summary>
    protected float createTimeDel = 2f;
	/// <summary>
	/// Extra delay added to each refill interval, set in Start: 20 seconds in one-versus-one
	/// scenes, 0 otherwise.
	/// </summary>
	private float onevoneRefreshTime = 20f;
    private static CreateMapBall _instance = null;
    public static CreateMapBall Instance
    {
        get
        {
            if (_instance == null)
            {
                // The scene's component, else one on a new GameObject; Awake overwrites it when
                // the scene instance loads.
                _instance = FindObjectOfType<CreateMapBall>();
                if (_instance == null)
                    _instance = new GameObject("CreateMapBall").AddComponent<CreateMapBall>();
            }
            return _instance;
        }
    }
    void Awake()
    {
        // Claiming the singleton here means the getter never searches for or creates another
        // spawner once the scene instance has woken.
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
		// Map index 4 gets no spawning at all; Update checks the same index.
		if(MapMgr.Instance.index == 4)
		{
			return;
		}
		
            accelBallCount = 0;
            bloodBallCount = 0;
            bulletBallCount = 0;
			randomGiftCount = 0;
			boomCount = 0;
			mireCount = 0;

        createBall(ballCount);
		CreateProp(boomgenerateCount);
		if(UIManager.Instance.sceneType == SceneIDType.OneVOne)
		{
			onevoneRefreshTime = 20;
		}
		else
		{
			onevoneRefreshTime = 0;
		}
    }

    // Update is called once per frame
    void Update()
    {
		if(MapMgr.Instance.index == 4)
		{
			return;
		}
        // The frame's time is subtracted each rendered frame, so the interval is in seconds.
        float deltaTime = Time.deltaTime;
        if (createTimeDel <= 0)
        {
            // The next interval is 1.5 to 3.5 seconds, or 21.5 to 23.5 in one-versus-one. Example:
            // a target of 50 with 30 bullet, 5 blood and 3 accel balls alive spawns 12. A
            // shortfall of zero or less spawns none.
            createTimeDel = 2.0f + Random.Range(-0.5f,1.5f) + onevoneRefreshTime;
            createBall(ballCount - bloodBallCount - bulletBallCount - accelBallCount);
			CreatePropUpdate();
        }
        else
        {
            createTimeDel -= deltaTime;
        }
    }

    void createBall(int sum)
    {
        for (int i = 0; i < sum; i++)
        {
            GameObject ball = null;
            // Integer Random.Range returns 1 to 99. About 60 of 99 rolls give a bullet ball, 20 a
            // blood ball and 19 an accel ball, and every roll picks one of the three prefabs.
            int index = Random.Range(1, 100);
            if (index <= 60)
            {
                ball = BulletPool.Get(bulletBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                bulletBallCount++;
            }
            else if (index <= 80)
            {
                ball = BulletPool.Get(bloodBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                bloodBallCount++;
            }
            else if (index <= 100)
            {
                ball = BulletPool.Get(accelBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                accelBallCount++;
            }
            // Balls are fetched at the origin, then parented under the spawner and moved to a
            // random spot.
            ball.transform.parent = transform;
            ball.transform.position = randPos();
        }
    }

    Vector3 randPos()
    {
        // Returns a uniform point in the rectangle OriginalPos plus or minus XRange by plus or
        // minus ZRange, keeping OriginalPos's height.
        Vector3 pos = OriginalPos.position;
        float randomX = Random.Range(-XRange, XRange);
        float randomZ = Random.Range(-ZRange, ZRange);
        pos = pos + new Vector3(randomX, 0, randomZ);

        return pos;
    }
	
	
	
	/// <summary>
	/// Places the initial props: num bombs and num gifts at height 0.08, plus a fixed two mires on
	/// the ground. Each prop is added to its list and counted.
	/// </summary>
	private void CreateProp(int num)
	{
		for (int i = 0; i < num; i++)
        {
            GameObject ball = null;

            ball = BulletPool.Get(boom.name,Vector3.zero, boom.transform.rotation, "Prefabs/prop/");
			Boom.Add(ball);
            boomCount++;
            ball.transform.parent = transform;
            Vector3 pos = randPos();
            pos.y = 0.08f;
            ball.transform.position = pos;
        }
		for (int i = 0; i < num; i++)
        {
            GameObject ball = null;

            ball = BulletPool.Get(randomGift.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
			RandomGift.Add(ball);
            randomGiftCount++;
            ball.transform.parent = transform;
            Vector3 pos = randPos();
            pos.y = 0.08f;
            ball.transform.position = pos;
        }
		for(int i = 0; i < 2; i++)
		{
			GameObject ball = null;
			
			ball = BulletPool.Get(mire.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
			MireList.Add(ball);
			mireCount++;
			ball.transform.parent = transform;
			Vector3 pos = randPos();
			pos.y = 0.0f;
			ball.transform.position = pos;
		}
	}
	
	private void CreatePropUpdate()
	{
		// Spawns only the bombs missing from boomgenerateCount; with 5 wanted and 3 counted, two
		// more appear. These spawns leave boomCount unchanged, and it is reset below.
		for (int i = 0; i < boomgenerateCount - boomCount; ++i)
        {
            GameObject ball = null;

            ball = BulletPool.Get(boom.name,Vector3.zero, boom.transform.rotation, "Prefabs/prop/");
			Boom.Add(ball);
            ball.transform.parent = transform;
            Vector3 pos = randPos();
            pos.y = 0.08f;
            ball.transform.position = pos;
        }
		// Fills the gift shortfall in the same way, without touching randomGiftCount.
		for (int i = 0; i < boomgenerateCount - randomGiftCount; ++i)
        {
            GameObject ball = null;

            ball = BulletPool.Get(randomGift.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
			RandomGift.Add(ball);
            ball.transform.parent = transform;
            Vector3 pos = randPos();
            pos.y = 0.08f;
            ball.transform.position = pos;
        }
		// Counters are set back to boomgenerateCount after refilling.
		boomCount = boomgenerateCount;
		randomGiftCount = boomgenerateCount;
		
		// Only the missing mires are spawned, then the counter is set back to two.
		for(int  i = 0; i < 2 - mireCount; ++i)
		{
			GameObject ball = null;
			
			ball = BulletPool.Get(mire.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
			MireList.Add(ball);
			ball.transform.parent = transform;
			Vector3 pos = randPos();
			pos.y = 0.0f;
			ball.transform.position = pos;
		}
		mireCount = 2;
	}
	
    /// <summary>
    /// Scatters balls near pos. Type 0 spawns ten mixed balls. Type 2 spawns 2 to 5 blood balls,
    /// type 4 spawns 3 to 6 blood balls and type 3 spawns 2 to 5 bullet balls. Any other type,
    /// including 1, spawns 4 to 7 accel balls. Every burst raises the shared counts, which can make
    /// the next refill smaller.
    /// </summary>
    public void OnRandomGiftCreateBall(Vector3 pos,int type = 0)
    {
        if (type == 0)
        {
            for (int i = 0; i < 10; i++)
            {
                GameObject ball = null;
                // Rolls 1 to 99: 40 outcomes give a bullet ball, 50 a blood ball and 9 an accel
                // ball.
                int index = Random.Range(1, 100);
                if (index <= 40)
                {
                    ball = BulletPool.Get(bulletBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                    bulletBallCount++;
                }
                else if (index <= 90)
                {
                    ball = BulletPool.Get(bloodBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                    bloodBallCount++;
                }
                else if (index <= 100)
                {
                    ball = BulletPool.Get(accelBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                    accelBallCount++;
                }
                ball.transform.parent = transform;
                ball.transform.position = RandomGiftRandPos(pos);
            }
        }
        else
        {
            if (type == 2)
            {
                int ballnum = Random.Range(2, 6);
                for (int i = 0; i < ballnum; i++)
                {
                    GameObject ball = null;

                    ball = BulletPool.Get(bloodBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                    ball.transform.parent = transform;
                    ball.transform.position = RandomGiftRandPos(pos);
                    bloodBallCount++;
                }
            }
            else
            {
                if (type == 3)
                {
                    int ballnum = Random.Range(2, 6);
                    for (int i = 0; i < ballnum; i++)
                    {
                        GameObject ball = null;

                        ball = BulletPool.Get(bulletBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                        ball.transform.parent = transform;
                        ball.transform.position = RandomGiftRandPos(pos);
                        bulletBallCount++;
                    }
                }
                else
                {
                    if (type == 4)
                    {
                        int ballnum = Random.Range(3, 7);
                        for (int i = 0; i < ballnum; i++)
                        {
                            GameObject ball = null;

                            ball = BulletPool.Get(bloodBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                            ball.transform.parent = transform;
                            ball.transform.position = RandomGiftRandPos(pos);
                            bloodBallCount++;
                        }
                    }
                    else
                    {
                        int ballnum = Random.Range(4, 8);
                        for (int i = 0; i < ballnum; i++)
                        {
                            GameObject ball = null;

                            ball = BulletPool.Get(accelBall.name, Vector3.zero, Quaternion.identity, "Prefabs/prop/");
                            ball.transform.parent = transform;
                            ball.transform.position = RandomGiftRandPos(pos);
                            accelBallCount++;
                        }
                    }
                }
            }
        }
    }

    Vector3 RandomGiftRandPos(Vector3 pos)
    {

        // Integer ranges exclude the top value, so x shifts by -2 to 1 and z by -2 to 2 whole
        // units; the height is fixed at 0.38.
        return new Vector3(Random.Range(-2, 2) + pos.x, 0.38f, Random.Range(-2, 3) + pos.z);
    }

    /// <summary>
    /// Returns the gift at that list position, or null when id is not below the list count.
    /// </summary>
    public GameObject GetRandomGift(int id)
    {
        GameObject go = null;
        if (RandomGift.Count > id)
            go = RandomGift[id];

        return go;
    }

    /// <summary>
    /// Signed angle in degrees from the +Y axis: (1, 1) gives 45 and (-1, 0) gives -90. An x of
    /// exactly 0 counts as positive.
    /// </summary>
    public float GetAngle(Vector2 to)
    {
        float angle = Vector2.Angle(new Vector2(0, 1), to);

        return (to.x < 0f) ? -angle : angle;
    }
}
