/*
 * Holds two waypoint arrays as a scene singleton and builds iTween path-move arguments in one
 * shared Hashtable. OnZhadanMove sends a given object along paths at a linear speed of 6. Each
 * start, update and complete callback goes back to this object's matching handler, with a float,
 * bool or string argument. In the editor, the path is drawn as gizmos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Path1 : MonoBehaviour {

    public Transform[] paths;

    public Transform[] paths2;

    private static Path1 _instance;

    /// <summary>
    /// Reused for every move; it is cleared before each fill because Hashtable.Add throws on a key
    /// that already exists.
    /// </summary>
    private Hashtable args = new Hashtable();

    /// <summary>
    /// Before any Path1 has passed Awake this finds the scene's component, or adds one to a new
    /// GameObject when the scene has none.
    /// </summary>
    public static Path1 Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<Path1>();
                if (_instance == null)
                    _instance = new GameObject("Path1").AddComponent<Path1>();
            }
            return _instance;
        }
    }

    void Awake() {
        // Awake overwrites the field, so the last Path1 to wake becomes the instance.
        _instance = this;
    }

    // Use this for initialization
    void Start () {
        args.Clear();
        args.Add("path", paths);
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("speed", 10.0f);
        // iTween adds no extra segment from the object's current position to the path's first
        // node.
        args.Add("movetopath", false);
        args.Add("onstart", "AnimationStart");
        args.Add("onstartparams", 5f);
        args.Add("onstarttarget", gameObject);

        args.Add("onupdate", "AnimationUpdate");
        args.Add("onupdatetarget", gameObject);
        args.Add("onupdateparams", true);

        args.Add("oncomplete", "AnimationEnd");
        args.Add("oncompleteparams", "end");
        args.Add("oncompletetarget", gameObject);
    }

    void OnDrawGizmos() {
        // Draws the straight segments in yellow and the smoothed curve in red.
        iTween.DrawLine(paths, Color.yellow);
        iTween.DrawPath(paths, Color.red);
    }

    /// <summary>
    /// Each handler's parameter type matches the value set under its params key.
    /// </summary>
    private void AnimationUpdate(bool f) { 
        
    }

    private void AnimationStart(float f) { 
        
    }

    private void AnimationEnd(string f) {
        
    }

    public void OnZhadanMove(GameObject go) {
        // The shared table is rebuilt on every call, replacing whatever Start put in it.
        args.Clear();
        args.Add("path", paths);
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("speed", 6.0f);
        args.Add("movetopath", false);
        args.Add("onstart", "AnimationStart");
        args.Add("onstartparams", 5f);
        args.Add("onstarttarget", gameObject);

        args.Add("onupdate", "AnimationUpdate");
        args.Add("onupdatetarget", gameObject);
        args.Add("onupdateparams", true);

        args.Add("oncomplete", "AnimationEnd");
        args.Add("oncompleteparams", "end");
        args.Add("oncompletetarget", gameObject);
        iTween.MoveTo(go, args);
    }

    private IEnumerator OnZhadanPao() {
        args.Clear();
        yield return new WaitForSeconds(0.5f);
        args.Add("path", paths2);
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("speed", 55.0f);
        args.Add("movetopath", false);
        yield return new WaitForSeconds(2f);
    }

    void OnDisable() {
        
    }
}
