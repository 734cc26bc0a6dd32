/*
 * Holds blood-strip prefab and placement settings and keeps UIManager's score ranking current.
 * GlobalUIData.Instance is fetched in Start and fetched again on every Update while it is still
 * null.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBloodStripsPage : MonoBehaviour
{
    [Tooltip("血条预设")]
    public GameObject bsPrefabs;
    protected GameObject bs_player;
    [SerializeField]
    private List<GameObject> bs_AI;
	[SerializeField]
	private List<GameObject> bs_RandomGift;
    protected bool bs_isLoad = false;
    protected int bs_posz = 1;//在z轴的随机偏移值
    protected Vector3 bs_off = new Vector3(0,45,0);//初始偏移值

	protected GlobalUIData GUDInstance;
    void Start ()
    {
		if (null == GUDInstance)
		{
			initGlobalUIDataInstance();
		}

    }

	private void initGlobalUIDataInstance()
	{
		GUDInstance = GlobalUIData.Instance;

	}

    /// <summary>
    /// Overwrites the name and score of the entry with the same idx, or appends a new entry when
    /// none matches; when the ranking list is null it only logs a message.
    /// </summary>
    public void ReFreshNameAndScore(int idx, string name, int score)
    {
        List<UIManager.ScoreRankSort> sRss = UIManager.Instance.scoreRankSorts;
        if (sRss != null)
        {
            UIManager.ScoreRankSort data = sRss.Find(delegate(UIManager.ScoreRankSort tmp)
            {
                if (tmp.idx == idx)
                    return true;
                else
                    return false;
            });
            if (data == null)
            {
                sRss.Add(new UIManager.ScoreRankSort(idx, name, score));
            }
            else
            {
                data.name = name;
                data.score = score;
            }
        }
        else Debug.Log("sRss is null");
    }
    void Update ()
    {
		if (null == GUDInstance)
		{
			initGlobalUIDataInstance();
		}

    }




}
