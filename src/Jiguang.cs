/*
 * Empty component; Start and Update have no body.
 */
using UnityEngine;

public class Jiguang : MonoBehaviour {

    void Start () {
		
	}
	
	void Update () {
		
	}
}
