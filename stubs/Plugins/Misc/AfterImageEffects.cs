// Stands in for the AfterImageEffects asset: the motion-trail component the scripts switch on and off; it draws nothing here.
using UnityEngine;

public class AfterImageEffects : MonoBehaviour
{
}
