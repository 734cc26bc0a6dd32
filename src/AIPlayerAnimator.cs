/*
 * Relays the bomb-drop and dart/arrow-shoot calls, string argument included, to the AIPlayer and
 * PlayerMove found on this object or its parents.
 */
using UnityEngine;

public class AIPlayerAnimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//投弹函数
	public void OnDropBomb1(string s){
		if(GetComponentInParent<AIPlayer>()){
			GetComponentInParent<AIPlayer>().OnDropBomb1(s);
		}
		// Not an else: when both components exist, both receive the call.
		if(GetComponentInParent<PlayerMove>()){
			GetComponentInParent<PlayerMove>().OnDropBomb1(s);
		}
	}
	//发射弓箭
	public void OnDartArrowShoot(string s){
		if(GetComponentInParent<AIPlayer>()){
			GetComponentInParent<AIPlayer>().OnDartArrowShoot(s);
		}
		if(GetComponentInParent<PlayerMove>()){
			GetComponentInParent<PlayerMove>().OnDartArrowShoot(s);
		}
	}
}
