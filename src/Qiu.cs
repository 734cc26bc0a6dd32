/*
 * A lobbed projectile. Start picks a landing point 3 units forward and 2.3 units down in its own
 * axes, shifted 1 unit left or right by qiupos. Shoot then aims at that point each frame and
 * pitches the nose up by a share of 15 degrees that shrinks as the gap closes, which traces an
 * arc. On landing, OnBombRoad rolls it 8 more units along its launch heading with the child
 * TweenRotation spinning. The roll stops when it arrives or touches a collider whose tag contains
 * "Wa". Touching the Player deals 20 damage and pushes it.
 */
using UnityEngine;
using System.Collections;

public class Qiu : MonoBehaviour
{
    public enum QiuPos { 
        Left,
        Mid,
        Right
    }

    public QiuPos qiupos = QiuPos.Left;

    public float moveSpeed = 5f;
    /// <summary>
    /// Holds the landing point first and the end of the roll afterwards.
    /// </summary>
    private Vector3 target;
    private float distance;
    public bool isArrived = false;

    public GameObject effects;
    public AudioClip ac_bomb;
    public LayerMask layermask;

    private int targetDis = 0;

    public Animator ani;

    private bool isRoad = false;

    /// <summary>
    /// The heading is taken at launch, so the roll follows the original forward and not the pitched
    /// one.
    /// </summary>
    private Vector3 drec = Vector3.zero;
    private Vector3 drec_v = Vector3.zero;

    private int damage_all = 20;

    // Use this for initialization
    void Start()
    {
        switch (qiupos)
        {
            case QiuPos.Left:
                target = this.transform.position + transform.forward * 3;
                target += transform.up * -2.3f;
                target += transform.right * -1;
                break;
            case QiuPos.Mid:
                target = this.transform.position + transform.forward * 3;
                target += transform.up * -2.3f;
                break;
            case QiuPos.Right:
                target = this.transform.position + transform.forward * 3;
                target += transform.up * -2.3f;
                target += transform.right * 1;
                break;
            default:
                break;
        }
        drec = transform.forward;
        drec_v = transform.up;
        distance = Vector3.Distance(this.transform.position, target);
        StartCoroutine(Shoot());
    }

    IEnumerator Shoot()
    {
        while (!isArrived)
        {
            Vector3 targetPosition = target;
            transform.LookAt(targetPosition);
            // At the starting distance the angle is 15, and halfway it is 7.5. The Min(1, ...)
            // caps it at 15, so the clamp at 45 is never reached.
            float angle = Mathf.Min(1, Vector3.Distance(transform.position, targetPosition) / distance) * 15;
            transform.rotation = transform.rotation * Quaternion.Euler(Mathf.Clamp(-angle, -45, 45), 0, 0);

            float currentDis = Vector3.Distance(transform.position, target);
            
            // Capping the step at the remaining distance stops the projectile from overshooting
            // the target.
            transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currentDis));
            // currentDis is measured before this frame's step.
            if (currentDis < 0.2f)
            {
                StartCoroutine(OnBombRoad());
                isArrived = true;
            }
            yield return null;
        }
    }

    void Update()
    {
        
    }

    IEnumerator OnBombRoad() {
        // The roll ends 8 units from the landing point along the launch heading.
        target = transform.position + drec * 8f;
        GetComponentInChildren<TweenRotation>().enabled = true;
        while (!isRoad)
        {
            Vector3 targetPosition = target;
            transform.LookAt(targetPosition);
            float currentDis = Vector3.Distance(transform.position, target);
            // With the default moveSpeed of 5, it rolls at 4 units per second.
            transform.Translate(Vector3.forward * Mathf.Min((moveSpeed -1)  * Time.deltaTime, currentDis));
            if (currentDis < 0.2f)
            {
                isRoad = true;
                GetComponentInChildren<TweenRotation>().enabled = false;
            }
            yield return null;
        }
    }

    private void OnTriggerEnter(Collider col) {
        // Matches any tag containing that substring and ends the roll early.
        if (col.tag.Contains("Wa"))
        {
            isRoad = true;
            GetComponentInChildren<TweenRotation>().enabled = false;
        }
        if (col.tag.Equals("Player")) {
            // DontRequireReceiver means a player without a TakeDamage handler raises no error.
            col.gameObject.SendMessage("TakeDamage", damage_all, SendMessageOptions.DontRequireReceiver);
            if (!Mire.Ismire)
            {
                // The knockback is 0.3 of the ball's forward direction, in world space as Move
                // takes it. It is skipped while Mire.Ismire is set.
                col.gameObject.GetComponent<CharacterController>().Move(transform.forward * 0.3f);
            }
        }
    }

    public void BulletDisable() {
        Destroy(gameObject);
    }
}
