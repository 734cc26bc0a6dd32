/*
 * Throws the object from pointA along an arc to a random nearby point at the same height, stepping
 * it in FixedUpdate. On landing it switches the player, and any AIPlayer on this object, to
 * fighting and disables itself. Start and OnEnable each pick x and z signs and a horizontal
 * offset, then solve the launch velocity for a flight of time seconds under gravity g.
 */
using UnityEngine;

public class PlayerTransmitter : MonoBehaviour {
	public Transform pointA;
	public Transform pointB;
	Vector3 speed;
	Vector3 Gravity;

	public float time = 3;
	public float g = -10;

	bool isSetFalse;

	Vector3 PosA;
	Vector3 PosB;

	int x, z;

	void Start ()
	{
		//x,Z方向乘上1,-1
		if (Random.Range (0, 10) > 5) {
			x = 1;
		} else {
			x = -1;
		}
		//x,Z方向乘上1,-1
		if (Random.Range (0, 10) > 5) {
			z = 1;
		} else {
			z = -1;
		}
		PosA = pointA.position;
		// Offsets are 1.0 to 1.9 per axis here and 0.5 to 0.9 in OnEnable.
		PosB = pointA.position + new Vector3((Random.Range(10,20)*0.1f) * x,0,(Random.Range(10,20)*0.1f) * z);
		transform.position = pointA.position;
		// With g = -10, time = 3 and no height change, vertical speed is −0.5×(−10)×3 = 15, which
		// brings y back to its start after 3 s.
		speed = new Vector3 ((PosB.x-pointA.position.x)/time, (PosB.y-pointA.position.y)/time - 0.5f * g * time, (PosB.z-pointA.position.z)/time);
		Gravity = Vector3.zero;
	}

	void OnEnable ()
	{
		//x,Z方向乘上1,-1
		if (Random.Range (0, 10) > 5) {
			x = 1;
		} else {
			x = -1;
		}
		//x,Z方向乘上1,-1
		if (Random.Range (0, 10) > 5) {
			z = 1;
		} else {
			z = -1;
		}
		PosA = pointA.position;
		PosB = pointA.position + new Vector3((Random.Range(5,10)*0.1f) * x,0,(Random.Range(5,10)*0.1f) * z);
		transform.position = pointA.position;
		speed = new Vector3 ((PosB.x-pointA.position.x)/time, (PosB.y-pointA.position.y)/time - 0.5f * g * time, (PosB.z-pointA.position.z)/time);
		Gravity = Vector3.zero;
		// Clearing dTime and isSetFalse lets a re-enabled transmitter fly a fresh arc.
		dTime = 0;
		isSetFalse = false;
	}

	float dTime;

	void FixedUpdate ()
	{
		if (!isSetFalse) {
			Gravity = new Vector3(0,(dTime += Time.fixedDeltaTime) * g,0);
			transform.Translate (speed * Time.fixedDeltaTime);
			transform.Translate (Gravity * Time.fixedDeltaTime);
			// Landing is detected when y drops back to the launch height; the AI path also
			// re-enables its NavMeshAgent and drops its shield.
			if (transform.position.y <= PosA.y) {
				//玩家开始攻击
				Player.Instance.OnChangePlayerState(PlayerState.Fight);

				if(GetComponent<AIPlayer>())
				{
					//机器人开始攻击
					GetComponent<AIPlayer>().OnChangeState(PlayerState.Fight);
					GetComponent<UnityEngine.NavMeshAgent>().enabled = true;
					GetComponent<AIPlayer>().IsShield = false;
				}

				isSetFalse = true;
				GetComponent<PlayerTransmitter> ().enabled = false;
			}
		}
	}
}
