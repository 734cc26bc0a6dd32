/*
 * Flies a thrown grenade along an arc to a point ahead of and below the launch point, then rolls
 * it a short way. Start fixes the target and launches Shoot. Landing calls OnBombExplode, and
 * OnBombWall bounces the grenade back once. Both retarget it and restart the OnBombRoad roll.
 */
using UnityEngine;
using System.Collections;

public class BombRay : InfoType {

	private Vector3 target;
	private float distance;
	public bool isArrived;
	public GameObject effects;
	public AudioClip ac_bomb;
	public LayerMask layermask;
	private PlayerState playerstate;

	private int targetDis;

	public float moveSpeed=5;

	private int damage_all;
	public Animator ani;
	private bool isRoad;
	private Vector3 drec;
	private Vector3 drec_v;
	
	private bool isfirst;


	void Start () {
		if(IsThroughWall)
		{
			GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall=true;
		}
		else
		{
			GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall=false;
		}

				drec=transform.forward;
				drec_v=transform.up;
				playerstate = Player.Instance.playermove.GetComponent<PlayerMove>().GetPlayerState();
	      // ShootDistance 2 gives a target 7 units ahead and 1.75 below, or 3.75 below while the
	      // shooter moves Downward.
	      targetDis=5+1*ShootDistance;	          

				target=transform.position+transform.forward*targetDis+transform.up*-1.75f;
                  if(playerstate==PlayerState.Downward)
                  {
                   target=transform.position+transform.forward*targetDis+transform.up*-3.75f;
                  }

				distance = Vector3.Distance (transform.position, target);	
				
				StartCoroutine (Shoot ());

		
	
		
	
	}


	IEnumerator Shoot(){
		while(!isArrived){
			Vector3 targetPosition=target;
			transform.LookAt(targetPosition);
			// The pitch-up shrinks from 45 degrees at launch to 0 at the target in proportion to
			// the remaining distance, so the path arcs. The step is capped at the remaining
			// distance, so it cannot overshoot.
			float angle=Mathf.Min(1,Vector3.Distance(transform.position,targetPosition)/distance)*45;
			transform.rotation=transform.rotation*Quaternion.Euler(Mathf.Clamp(-angle,-45,45),0,0);
			float currentDis=Vector3.Distance(transform.position,target);					
			transform.Translate(Vector3.forward*Mathf.Min(moveSpeed*Time.deltaTime,currentDis));
			if(currentDis<0.2f){
				isArrived=true;
				OnBombExplode();
			}
			yield return null;
		
		}	
	}

	void Update () {

	}

	public void OnBombExplode(){
		isArrived=true;
				target=transform.position+drec*2.0f;

		// Random.Range with ints excludes the upper bound, so one of Road1 to Road3 is set.
		int i=Random.Range(1,4);
		ani.SetBool("Road"+i,true);
			// One roll at a time: a wall hit after landing restarts it toward the new target.
			StopCoroutine ("OnBombRoad");
			StartCoroutine ("OnBombRoad");
	}

	public void OnBombWall(){
		isArrived=true;
		// Only the first wall hit bounces the grenade back 2 units and drops it 0.5; later hits
		// only keep isArrived set.
		if(!isfirst)
		{
				target=transform.position+drec*-2.0f+drec_v*-0.5f;
				isfirst=true;

				int i=Random.Range(1,4);
		        ani.SetBool("Road"+i,true);
				StopCoroutine ("OnBombRoad");
				StartCoroutine ("OnBombRoad");
		}

	}

	IEnumerator OnBombRoad(){
		while(!isRoad){
			Vector3 targetPosition=target;
			transform.LookAt(targetPosition);
			float currentDis=Vector3.Distance(transform.position,target);					
			// Rolls at moveSpeed minus 3, which is 2 units per second by default. Once isRoad is
			// set, any later start of this coroutine exits at once.
			transform.Translate(Vector3.forward*Mathf.Min((moveSpeed-3)*Time.deltaTime,currentDis));
			if(currentDis<0.2f){
				isRoad=true;
				
			}
			yield return null;
			
		}	
	}

	public void BulletDisable(){
		Destroy (gameObject);
	}

}
