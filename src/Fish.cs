/*
 * Moves a fish between random waypoints in pos. Each leg of the MoveToPos coroutine turns the fish
 * toward the next point over rotateTime while Update drifts it forward. It then re-aims briefly
 * from where it ended up, tweens its position to the point and starts the next leg. OnEnable
 * resets the fish to the first waypoint and starts the loop; OnDisable stops it and removes the
 * tweens.
 */
using UnityEngine;
using System.Collections;

public class Fish : MonoBehaviour
{
    public Vector3[] pos;
    int pos_count = 0;
    int curIdx = 0;
    int nextIdx = 0;

    float time;
    float speed = 0.3f;
    float angle;
    float driftSpeed = 0.5f;

    //转身所需时间
    float rotateTime = 2.0f;

    TweenRotation twRotate;
    bool isRotate;

    void Start()
    {

    }

    void Update()
    {
        if(isRotate)
        {
            // While turning, the fish also drifts forward at driftSpeed units per second, so the
            // leg is re-aimed after the turn.
            transform.Translate(0, 0, Time.deltaTime * driftSpeed);
        }
    }

    void OnEnable()
    {
        curIdx = 0;
        // The code reads pos[0] directly, so pos must hold at least one point.
        pos_count = pos.Length;

        transform.localPosition = pos[curIdx];

        if(twRotate == null)
        {
            twRotate = gameObject.AddComponent<TweenRotation>();
        }

        StartCoroutine("MoveToPos");
    }

    void OnDisable()
    {
        StopAllCoroutines();
        // Removing both tweens lets OnEnable add a fresh rotation tween and restart from waypoint
        // zero.
        Destroy(twRotate);
        twRotate = null;

        if (gameObject.GetComponent<TweenPosition>())
        {
            Destroy(gameObject.GetComponent<TweenPosition>());
        }
    }

    int CurIdx
    {    
        get
        {
            return curIdx;
        }

        set
        {
            // Values at or past pos_count wrap to 0.
            curIdx = (value < pos_count) ? value : 0;
        }
    }

    int NextIdx
    {
        get
        {
            return nextIdx;
        }
    }

    void SetNextIdx()
    {
        // The offset runs from 1 to pos_count - 2, since integer Random.Range excludes its
        // maximum; with five points and curIdx 3, offsets 1 to 3 give 4, 0 or 1 after the modulo,
        // never 3 itself.
        nextIdx = curIdx + Random.Range(1, pos_count - 1);
        nextIdx %= pos_count;
    }

    IEnumerator MoveToPos()
    {
        Vector2 v1 = new Vector2(pos[CurIdx].x, pos[CurIdx].z);
        SetNextIdx();
        Vector2 v2 = new Vector2(pos[NextIdx].x, pos[NextIdx].z);

        angle = CreateMapBall.Instance.GetAngle(v2 - v1);
        //***由于3dMax中，朝向属性值以欧拉角(-pi,pi)范围存储***//
        Vector3 myAngle = transform.localEulerAngles;
        // localEulerAngles reports y from 0 to 360, so values above 180 are made negative before
        // becoming the tween's start, e.g. 270 becomes -90.
        if (myAngle.y > 180)
            myAngle.y -= 360;

        twRotate.from = myAngle;
        twRotate.to = new Vector3(0, angle, 0);
        twRotate.duration = rotateTime;
        twRotate.ResetToBeginning();
        twRotate.PlayForward();
        isRotate = true;

        yield return new WaitForSeconds(rotateTime);

        isRotate = false;

        ///***拐弯后鱼的位置和朝向会变化，重设终点和方向***///
        Vector2 re_v1 = new Vector2(transform.localPosition.x, transform.localPosition.z);
        Vector2 re_v2 = new Vector2(pos[NextIdx].x, pos[NextIdx].z);
        float re_len = Vector2.Distance(re_v1, re_v2);
        angle = CreateMapBall.Instance.GetAngle(re_v2 - re_v1);
        myAngle = transform.localEulerAngles;
        if (myAngle.y > 180)
            myAngle.y -= 360;

        twRotate.from = myAngle;
        twRotate.to = new Vector3(0, angle, 0);
        twRotate.duration = 0.2f;
        twRotate.ResetToBeginning();
        twRotate.PlayForward();

        // Leg time is the distance left after the turn over speed, e.g. 3 units at 0.3 takes 10
        // seconds.
        TweenPosition.Begin(gameObject, re_len / speed, pos[NextIdx]);

        yield return new WaitForSeconds(re_len / speed);

        // Each finished leg starts the next leg as a new coroutine.
        curIdx = NextIdx;
        StartCoroutine(MoveToPos());
    }
}
