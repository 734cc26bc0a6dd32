/*
 * Scene-wide factory for overhead health bars. Awake publishes the component through the static
 * Instance. Each Get method instantiates the red or blue bar prefab under a shared parent, points
 * that bar's HpFollowUGUI at the given target and returns the new bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class HpBarAndTextManager : MonoBehaviour {
	public static HpBarAndTextManager Instance;

	[Header("格子血条挂载点")]
	public GameObject HpBarUGUIParent;
	[Header("格子血条")]
	public GameObject HpBarUGUINew;
	public GameObject HpBarUGUINew_Blue;
	public List<GameObject> MonsterList;
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public GameObject GetHpBarUGUINew(GameObject target)
    {
        GameObject tmpGo = AddChild(HpBarUGUIParent, HpBarUGUINew);
        tmpGo.GetComponent<HpFollowUGUI>().target = target.transform;
        return tmpGo;
    }

	public GameObject GetHpBarUGUINew_Blue(GameObject target)
	{
		GameObject tmpGo = AddChild(HpBarUGUIParent, HpBarUGUINew_Blue);
		tmpGo.GetComponent<HpFollowUGUI>().target = target.transform;
		return tmpGo;
	}
	
	/// <summary>
	/// Resets local position, rotation and scale, and copies the parent's layer, which HpFollowUGUI
	/// later uses to look up its camera; with a null parent the copy stays unparented.
	/// </summary>
	GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = GameObject.Instantiate(prefab);
		
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			
			go.layer = parent.layer;
		}
		return go;
	}









}
