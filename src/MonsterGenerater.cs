using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds prefab and waypoint slots for each monster type and only exposes them in the inspector.
/// </summary>
public class MonsterGenerater : MonoBehaviour {

    [Header("骷髅人")]
    public GameObject Skeleton;
    public List<Transform> ListPosSkeleton;

    [Header("蜘蛛")]
    public GameObject Spider;
    public List<Transform> ListPosSpider;

    [Header("鳄鱼")]
    public GameObject Crocodile;
    public List<Transform> ListPosCrocodile;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
