using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forwards its attack to the Monster assigned in Mons.
/// </summary>
public class Crocodile : MonoBehaviour
{
	public Monster Mons;
	
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Attack()
    {
        // Throws if Mons was never assigned.
        Mons.Attack();
    }
}
