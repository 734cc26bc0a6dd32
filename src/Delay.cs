/*
 * Adds DelayInvoke to any MonoBehaviour, running an action once after a delay in scaled seconds on
 * a coroutine owned by that host.
 */
using UnityEngine;
using System.Collections;

public static class Delay
{
    public static Coroutine DelayInvoke(this MonoBehaviour host, System.Action action, float delaySeconds)
    {
        return host.StartCoroutine(_delay(action, delaySeconds));
    }

    static IEnumerator _delay(System.Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }
}
