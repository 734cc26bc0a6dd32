/*
 * Shrinks a button to 95% scale while it is pressed and restores full scale in any other state.
 */
using UnityEngine;

public class MyButtonState : MonoBehaviour {

	public void OnClick(UIButton button){
		if (button.state == UIButtonColor.State.Pressed) {
			button.transform.localScale = Vector3.one * 0.95f ;
		}
		else button.transform.localScale = Vector3.one  ;
	}
}
