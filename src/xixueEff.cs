using UnityEngine;
using System.Collections;

/// <summary>
/// Blood effect that curves from a drained player back to EndPoint, then returns itself to the
/// pool.
/// </summary>
public class xixueEff : MonoBehaviour {
	/// <summary>
	/// 攻击的终点
	/// </summary>
	public Transform EndPoint;
	
	/// <summary>
	/// 是否到达目的地
	/// </summary>
	private bool IsArrived;
	
	/// <summary>
	/// 起点到终点的距离
	/// </summary>
	private float Distance;
	
	/// <summary>
	/// 特效的移动速度
	/// </summary>
	public float MoveSpeed = 5f;
	
	// Use this for initialization
	void Start () {
		if(EndPoint){
			Distance = Vector3.Distance(transform.position , EndPoint.position);
		}
	}
	
	/// <summary>
	/// Pooled objects are enabled again on reuse, so state and distance are reset here as well as
	/// in Start; the move starts here only, since OnEnable also runs before the first Start.
	/// </summary>
	void OnEnable(){
		IsArrived = false;
		if(EndPoint){
			Distance = Vector3.Distance(transform.position , EndPoint.position);
		}
		StartCoroutine("EffMove");
	}

	IEnumerator EffMove(){
		while(!IsArrived) {
			if(EndPoint){
				Vector3 targetPosition = EndPoint.position;
				
				transform.LookAt(targetPosition);
				
				// Tilt shrinks from 45 degrees to 0 as the remaining distance falls, which gives a
				// curved path.
				float angle = Mathf.Min(1f, Vector3.Distance(transform.position, targetPosition)/Distance) * 45f;
				
				transform.rotation = transform.rotation * Quaternion.Euler(Mathf.Clamp(-angle, -45f, 45f),0, 0);
				
				float currentDis = Vector3.Distance(transform.position, EndPoint.position);
				
				//转换
				transform.Translate(Vector3.forward * Mathf.Min(MoveSpeed * Time.deltaTime, currentDis));
				
				if(currentDis < 0.5f) {
					IsArrived = true;
					BulletPool.Return (gameObject);
				}
				yield return null;
			}else{
				IsArrived = true;
				BulletPool.Return (gameObject);
				yield return null;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Keeps a pooled object from moving while inactive.
	/// </summary>
	void OnDisable(){
		StopAllCoroutines();
	}
}
