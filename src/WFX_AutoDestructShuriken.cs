/*
 * Removes a particle effect object half a second after CheckIfAlive starts, deactivating it when
 * OnlyDeactivate is set and destroying it otherwise.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class WFX_AutoDestructShuriken : MonoBehaviour {

    public bool OnlyDeactivate;
    void OnEnable()
    {
    }

    IEnumerator CheckIfAlive ()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);

             if (OnlyDeactivate) { gameObject.SetActive(false) ;} else {Destroy(gameObject); } ;

            // The break ends the loop after one pass, so the wait happens only once.
            break;
        }
    }
}
