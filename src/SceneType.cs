using UnityEngine;

public class SceneType : MonoBehaviour {

    // Use this for initialization

    void Start () {
        // Hands this scene's type to the UI manager when the object starts.
        UIManager.Instance.sceneType=scenetype;

    }

    public SceneIDType  scenetype;


}
