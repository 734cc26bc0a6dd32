/*
 * Replays the scale tween and numbers the rank rows whenever the reward page is enabled. OnRestart
 * clears the bullet pool and loads the start scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIRewardPage : MonoBehaviour
{
	public GameObject[] rankInfos;
	public GameObject rankInfoPlayer;
	public TweenScale tweens;
	public UISprite[] sprites;
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public void OnRestart()
	{
		BulletPool.dict.Clear();
		SceneManager.LoadScene("startScene");
	}

	void OnEnable()
	{
		Debug.Log("OnEnable");
		tweens.ResetToBeginning();
		tweens.PlayForward();
		SetRankInfo();
	}

	void SetRankInfo()
	{
		// Ranks are 1-based in array order: the first row is YELLOW and every later row is RED.
		int idx = 0;
		foreach(GameObject rankInfo in rankInfos)
		{
			++idx;
			RankInfo ri = rankInfo.GetComponent<RankInfo>();
			ri.sIdx = idx;
			ri.sColorType = idx == 1 ? RankInfo.ColorType.YELLOW : RankInfo.ColorType.RED;
			ri.SetColorType();
		}
	}
}
