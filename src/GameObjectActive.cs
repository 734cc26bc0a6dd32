using UnityEngine;

/// <summary>
/// Hides its own object.
/// </summary>
public class GameObjectActive : MonoBehaviour {
	public int active_time = 3;
	private float timer_check;
	// Use this for initialization
	void Start () {
		// timer_check starts at active_time, so the object is hidden active_time seconds after it
		// first shows.
		Invoke ("SetGameobjectactive", active_time); 
		timer_check = active_time;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down to exactly 0, then hides again and restarts the countdown from active_time.
		if (timer_check > 0) {
			timer_check -=  Time.deltaTime;
		}

		if (timer_check < 0) {
			timer_check = 0;
		}

		if (timer_check == 0) {
			SetGameobjectactive();
			timer_check = active_time;
		}
	}

	void SetGameobjectactive()
	{
		gameObject.SetActive (false);
	}
}
