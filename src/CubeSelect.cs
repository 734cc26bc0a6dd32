/*
 * Highlights the tapped object named "Cube" in red and resets the previous selection to a fixed
 * blue. It relies on an EasyTouch tap event subscribed only while the component is enabled.
 */
using UnityEngine;

public class CubeSelect : MonoBehaviour {

    GameObject cube;

    void OnEnable()
    {
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }

    void OnDisable()
    {
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    // Use this for initialization
    void Start()
    {
        cube = null;
    }

    void On_SimpleTap(Gesture gesture)
    {
        // A tap on any other object, or on empty space, leaves the current selection unchanged.
        if (gesture.pickedObject != null && gesture.pickedObject.name == "Cube")
        {
            ResetColor();
            cube = gesture.pickedObject;
            cube.GetComponent<Renderer>().material.color = Color.red;
        }
    }

    void ResetColor()
    {
        if (cube != null)
        {
            cube.GetComponent<Renderer>().material.color = new Color(60f / 255f, 143f / 255f, 201f / 255f);
        }
    }
}
