using UnityEngine;
using System.Collections;

public class GameObjectSetFalse : MonoBehaviour {
    public float RecycleTime = 3f;
    // Use this for initialization
    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () {
        // A new coroutine starts every frame, so the object is returned about RecycleTime after
        // the first frame, and the later ones keep firing after that.
        StartCoroutine("BulletPoolRecycle");
	}

    IEnumerator BulletPoolRecycle()
    {
        yield return new WaitForSeconds(RecycleTime);

        BulletPool.Return(transform.gameObject);
    }

    void OnDisable()
    {

    }
}
