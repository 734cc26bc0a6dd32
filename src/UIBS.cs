/*
 * NGUI overhead plate with a name, level, province label and a five-segment bar. SetBDs clamps the
 * value to 0..bd_max and splits bd_max into five equal bands, filling each segment by how far the
 * value reaches into its band. setBDMax changes the maximum and redraws using the stored value.
 * SetRandomGift reuses the segments as a count of full pips and hides the province, level and
 * background.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// UI头顶板子 ,需要显示血量和头顶
/// </summary>
public class UIBS : MonoBehaviour {
    /// <summary>
    /// 砖块做替换
    /// </summary>
    public List<UISprite> bds;
    public UILabel label_name,label_provice;
    public UILabel label_lv;
    private int bd_val;
    private int bd_max = 100;
    public bool isActive = true;
	public UISprite bg,lv_bg;
	List<string> list_Provice = new List<string> ();
    void Start () {
	
	}
	
	void Update () {
	
	}
    /// <summary>
    ///输入玩家或者AI的等级
    /// </summary>
    /// <param name="lv">Lv.</param>
    public void SetLv(int lv)
    {
        label_lv.text = lv.ToString();
    }
    /// <summary>
    ///输入玩家姓名
    /// </summary>
    /// <param name="name">Name.</param>
    public void SetBSName(string name,bool IsPlayer)
	    {
		        label_name.text = name;
		 // Only a player's name is recoloured; other names keep their current colour.
		 if (IsPlayer)
			 label_name.color = Color.red;
		    }
    /// <summary>
    /// 设置血量，传入血量值
    /// </summary>
    /// <param name="val"></param>
    public void SetBDs(int val,bool IsPlayer)
    {
        val = Mathf.Clamp(val, 0, bd_max);
        bd_val = val;
        for(int i = 0 ; i < 5 ; i++)
        {
			// Non-player plates switch every segment to the alternate sprite.
			if (!IsPlayer)
				bds [i].spriteName = "zi dan";
            // bd_max/5 is integer division. With max 100 and value 47, segments 0 and 1 are full,
            // segment 2 is (47−40)/20 = 0.35 and the rest are empty.
            int p_min = bd_max / 5 * i;
            int p_max = bd_max / 5 * (i + 1);

            if (val >= p_min && val <= p_max) 
            {
                bds[i].fillAmount = (val - p_min) / (float)(bd_max / 5);
            }
            else if (val >= p_max)
            {
                bds[i].fillAmount = 1.0f;
            }
            else
            {
                bds[i].fillAmount = 0.0f;
            }
        }
    }
    /// <summary>
    /// 设置血量的最大值
    /// </summary>
    /// <param name="max"></param>
	public void setBDMax(int max,bool IsPlayer)
    {
        this.bd_max = max;
        SetBDs(bd_val,IsPlayer);
    }


    public void SetRandomGift(int num)
    {
		// num must lie between 0 and 5 to stay within the five segments.
		for (int i = 0; i < num; i++)
        {
			bds[i].fillAmount= 1;
        }
		for (int j = num; j < 5;j++)
        {
			bds [j].fillAmount = 0;
        }
		label_provice.gameObject.SetActive (false);
		label_lv.gameObject.SetActive (false);
		bg.gameObject.SetActive (false);
    }
	
	public void OnUpdateBglv(float cur,float all)
	{
		if(lv_bg.isActiveAndEnabled)
		    lv_bg.fillAmount = cur/all;
	}
	/// <summary>
	/// 激活某个人头顶
	/// </summary>
    public void MySetActive(bool flag)
    {
        // isActive records the last flag passed, matching the object's own active state.
        isActive = flag;
        gameObject.SetActive(flag);
    }
  
}
