/*
 * Fills a UGUI name plate: the name and level text, a province label picked at random, and a fill
 * image showing level progress.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HpBarNameAndLV : MonoBehaviour {
    public GameObject LabelGo;
	public Text label_name,label_provice;
	public Text label_lv;
	public Image bg,lv_bg;
	List<string> list_Provice = new List<string>();
	void Start () {
		
	}
	/// <summary>
	/// 输入玩家姓名
	/// </summary>
	/// <param name="name">Name.</param>
	public void SetName(string name)
	{
		label_name.text = name;
	}
	public void RandomProvice()
	{
		// Every call appends these fifteen names again, so the list grows by 15 per call;
		// Range(0,15) picks an index from 0 to 14.
		list_Provice.Add("广东");
		list_Provice.Add("广西");
		list_Provice.Add("山东");
		list_Provice.Add("山西");
		list_Provice.Add("湖南");
		list_Provice.Add("湖北");
		list_Provice.Add("河南");
		list_Provice.Add("河北");
		list_Provice.Add("江苏");
		list_Provice.Add("浙江");
		list_Provice.Add("江西");
		list_Provice.Add("黑龙江");
		list_Provice.Add("新疆");
		list_Provice.Add("云南");
		list_Provice.Add("福建");

		label_provice.text = list_Provice[Random.Range(0,15)];
	}
	public void OnUpdateBglv(float cur,float all)
	{
		// The fill is cur/all, so 30 of 120 gives 0.25; nothing changes while the image is
		// inactive or disabled.
		if(lv_bg.isActiveAndEnabled)
         lv_bg.fillAmount = cur/all;
	}
	/// <summary>
	/// 输入玩家等级
	/// </summary>
	/// <param name="lv">Lv.</param>
	public void SetLv(int lv)
	{
		label_lv.text = lv.ToString();
	}
}
