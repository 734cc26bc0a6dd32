/*
 * Throws this object from pointA in an arc to a random nearby landing point and stops it there.
 * The launch velocity is set on each enable. FixedUpdate then adds a gravity term that grows with
 * elapsed time until the object is within 0.2 of the landing point or drops below -0.1.
 */
using UnityEngine;

public class GoldPup : MonoBehaviour {

    
    public Transform pointA;
    public Transform pointB;
    private Vector3 speed;
    private Vector3 Gravity;
    public float time = 3f;
    public float g = -10;
    private bool isSetFalse = false;
    private Vector3 PosA;
    private Vector3 PosB;
    int x, z;
    float dTime;
    // Use this for initialization
    void Start()
    {
        // Range(0, 10) > 5 holds for 6 to 9, so each axis goes positive four times in ten.
        if (UnityEngine.Random.Range(0, 10) > 5)
            x = 1;
        else
            x = -1;
        if (UnityEngine.Random.Range(0, 10) > 5)
            z = 1;
        else
            z = -1;
        PosA = pointA.position;
        PosB = pointA.position + new Vector3(UnityEngine.Random.Range(10, 15) * 0.1f * x, 0, UnityEngine.Random.Range(10, 15) * 0.1f * z);
        this.transform.position = pointA.position;
        // The horizontal parts cover the offset in time seconds. The vertical part, -0.5 * g *
        // time, is 15 with the defaults: the launch speed that brings the object back to its start
        // height after time seconds.
        speed = new Vector3((PosB.x - pointA.position.x) / time, (PosB.y - pointA.position.y) / time - 0.5f * g * time, (PosB.z - pointA.position.z) / time);
        Gravity = Vector3.zero;


       
	}
	
	// Update is called once per frame
    void FixedUpdate()
    {
        if (!isSetFalse)
        {
            // The vertical gravity speed is g times the seconds since enable, so the fall speeds
            // up linearly.
            Gravity.y = g * (dTime += Time.fixedDeltaTime);
            this.transform.Translate(speed * Time.fixedDeltaTime*1.2f);
            this.transform.Translate(Gravity * Time.fixedDeltaTime);
            if (Vector3.Distance(this.transform.position, PosB) <= 0.2f)
                isSetFalse = true;
            if (transform.position.y <= -0.1f)
                isSetFalse = true;
        }
    }

    /// <summary>
    /// Repeats the setup on each activation so a pooled object is thrown again, with offsets of 1.0
    /// to 1.9 units per axis, and resets the timer. On the first activation Start runs after this
    /// and replaces the landing point with its 1.0 to 1.4 range.
    /// </summary>
    void OnEnable()
    {
        isSetFalse = false;
        dTime = 0;
        if (UnityEngine.Random.Range(0, 10) > 5)
            x = 1;
        else
            x = -1;
        if (UnityEngine.Random.Range(0, 10) > 5)
            z = 1;
        else
            z = -1;
        PosA = pointA.position;
        PosB = pointA.position + new Vector3(UnityEngine.Random.Range(10, 20) * 0.1f * x, 0, UnityEngine.Random.Range(10, 20) * 0.1f * z);
        this.transform.position = pointA.position;
        speed = new Vector3((PosB.x - pointA.position.x) / time, (PosB.y - pointA.position.y) / time - 0.5f * g * time, (PosB.z - pointA.position.z) / time);
        Gravity = Vector3.zero;
    }
    

    
}
