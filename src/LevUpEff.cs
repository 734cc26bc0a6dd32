using UnityEngine;

/// <summary>
/// Pins an effect under its owner each frame at a fixed height of 0.2, falling back to the local
/// player.
/// </summary>
public class LevUpEff : MonoBehaviour {

    public GameObject parentGo;
    Vector3 newPos = Vector3.zero;
    // Use this for initialization
    void Start()
    {
    }
	// Update is called once per frame
	void Update () 
    {
        if (parentGo == null)
            parentGo = Player.Instance.gameObject;
        newPos = parentGo.transform.position;
        newPos.y = 0.2f;
        transform.position = newPos;
	}
}
