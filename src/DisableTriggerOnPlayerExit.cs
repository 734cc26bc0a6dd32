/*
 * Acts as a child trigger on a projectile that tells its parent projectile component when it
 * touches terrain. When IsThroughWall is set, every callback does nothing. Entering a Block,
 * Stairs or wall-tagged collider sets isArrived on a BombRay, Arrow or Bullet parent, and a
 * BombRay also explodes. Wall-like hits make a Bullet or Dart parent show its wall effect. Stay
 * and exit on Block also set isArrived, so the flag is set while the projectile is inside or
 * leaving a block, not only on entry.
 */
using System;
using UnityEngine;

public class DisableTriggerOnPlayerExit : MonoBehaviour
{
    /// <summary>
    /// Set by the parent projectile, for example in Dart's Start.
    /// </summary>
    public bool IsThroughWall;

    void Start()
    {
    }

    public void OnTriggerExit(Collider other)
    {
        if (!IsThroughWall)
        {
            if (other.gameObject.CompareTag("Player"))
            {
            }
            if (other.gameObject.CompareTag("Block"))
            {
                if (GetComponentInParent<BombRay>())
                {
                    GetComponentInParent<BombRay>().isArrived = true;
                } 
                if (GetComponentInParent<Arrow>())
                {
                    GetComponentInParent<Arrow>().isArrived = true;
                }
                if (GetComponentInParent<Bullet>())
                {
                    GetComponentInParent<Bullet>().isArrived = true;
                }
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (!IsThroughWall)
        {
            // Each parent type is looked up separately, so a projectile without any of these
            // components is unaffected.
            if (other.gameObject.CompareTag("Block") || other.gameObject.CompareTag("Stairs") || other.gameObject.CompareTag("Wall") || other.gameObject.CompareTag("Wall2") || other.gameObject.CompareTag("Wall3"))
            {
                if (GetComponentInParent<BombRay>())
                {
                    GetComponentInParent<BombRay>().OnBombExplode();
                    // OnBombExplode runs before isArrived is set.
                    GetComponentInParent<BombRay>().isArrived = true;
                }

                if (GetComponentInParent<Arrow>())
                {
                    GetComponentInParent<Arrow>().isArrived = true;
                }
                if (GetComponentInParent<Bullet>())
                {
                    GetComponentInParent<Bullet>().isArrived = true;
                }
                // This check is reached only for the tags above, so the "Boom" and "Ques" name
                // checks apply only to objects that also carry one of those tags.
                if (other.gameObject.CompareTag("Wall") || other.name.Contains("Boom") || other.name.Contains("Ques") || other.gameObject.CompareTag("Wall2") || other.gameObject.CompareTag("Wall3"))
                {
                    if (GetComponentInParent<Bullet>())
                    {
                        GetComponentInParent<Bullet>().OnshowFxWall();
                    }

                    if (GetComponentInParent<Dart>())
                    {
                        GetComponentInParent<Dart>().OnshowFxWall();
                    }
                }


                // Wall and Stairs contacts also run BombRay's wall handling after the explosion
                // call above.
                if (other.gameObject.CompareTag("Wall") || other.gameObject.CompareTag("Stairs"))
                {
                    if (GetComponentInParent<BombRay>())
                    {
                        GetComponentInParent<BombRay>().isArrived = true;
                        GetComponentInParent<BombRay>().OnBombWall();
                    }
                }
            }
        }

    }

    void OnTriggerStay(Collider other)
    {
        if (!IsThroughWall)
        {
            // Sets the Block arrival again on every physics step that the contact lasts.
            if (other.gameObject.CompareTag("Block"))
            {
                if (GetComponentInParent<BombRay>())
                {
                    GetComponentInParent<BombRay>().isArrived = true;
                }
                if (GetComponentInParent<Arrow>())
                {
                    GetComponentInParent<Arrow>().isArrived = true;
                }
                if (GetComponentInParent<Bullet>())
                {
                    GetComponentInParent<Bullet>().isArrived = true;
                }
            }
        }

    }

    void OnEnable()
    {

    }


}
