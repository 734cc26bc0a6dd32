using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds references to the model's animators and to weapon and effect anchor points, all assigned
/// in the editor.
/// </summary>
public class PlayerModel : MonoBehaviour {
	public AfterImageEffects Ghost;
	public Animator anim;
	public GameObject model;

	public Animator anim_gatling;//机枪炮台的动画
	public GameObject effects_gatling;

	public Animator anim_bomb;

	public Animator anim_gongjian;
	public Transform ArrowPos;//弓箭的发射位置
	public GameObject gongjian;


	public GameObject anim_feibiao;
	public Transform DartPos;//飞镖的发射始点

	public Animator anim_raygun;
    public GameObject shandian;//电弹枪闪电
   
    public Transform WeaponPos;//武器的位置
    public Transform DuqidanPos;//毒气弹的位置
    public Transform WeaponPos_Gun;//棒棒枪的位置位置
    public Transform diandanqiangPos;//点弹枪的位置

    public List<SkinnedMeshRenderer> listRender;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
