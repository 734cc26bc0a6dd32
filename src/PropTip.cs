using UnityEngine;
using System.Collections;

public class PropTip : MonoBehaviour {
	public UILabel PropName;
	public UILabel PropIntroduce;	

	private TweenScale ts;

	private int IntroPosx;

	// Use this for initialization
	void Start () {
		ts = GetComponent<TweenScale>();
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows the tooltip for three seconds, then plays the scale tween backwards and hides it after
	/// another half second.
	/// </summary>
	public void OnShowPropTip(string _name,string intro){
		PropName.text = _name + "：";
		PropIntroduce.text = intro;
		gameObject.SetActive(true);

		// Wide introductions are shifted further right so the name label, placed to their left,
		// stays on screen.
		if(PropIntroduce.width > 500){
			IntroPosx = 105;
		}else {
			IntroPosx = 35;
		}
		Vector3 IntroPos = PropIntroduce.transform.localPosition;
		IntroPos.x = IntroPosx;
		PropIntroduce.transform.localPosition = IntroPos;
		Vector3 NamePos = PropName.transform.localPosition;
		// Puts the name directly left of the introduction: centre distance is half of each width.
		NamePos.x =IntroPos.x - PropIntroduce.width /2 - PropName.width /2;
		PropName.transform.localPosition = NamePos;
		
		ts.PlayForward();
		// Started by name so it can be stopped by name: a tip shown again restarts the hide timer.
		StopCoroutine("OnHidePropTip");
		StartCoroutine("OnHidePropTip");
	}

	IEnumerator OnHidePropTip(){
		yield return new WaitForSeconds (3f);
		ts.PlayReverse();
		yield return new WaitForSeconds (0.5f);
		gameObject.SetActive(false);
	}
}
