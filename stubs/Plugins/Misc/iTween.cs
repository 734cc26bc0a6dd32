// Stands in for iTween: MoveBy and MoveTo add an iTween component to the object that walks it through its points at a steady speed with Time.deltaTime, then removes itself.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	List<Vector3> mPoints = new List<Vector3>();
	float mSpeed;
	Hashtable mArgs = new Hashtable();

	// Moves target by amount, given in its own axes, over time seconds.
	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		Vector3 delta = target.transform.TransformDirection(amount);
		tween.mPoints.Add(target.transform.position + delta);
		tween.mSpeed = delta.magnitude / time;
	}

	// Follows args["path"] (Transform[]) at args["speed"]; with "movetopath" false it starts on the first node.
	// "onstart", "onupdate" and "oncomplete" are sent to their "...target" with their "...params".
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		foreach (Transform node in (Transform[])args["path"]) tween.mPoints.Add(node.position);
		tween.mSpeed = (float)args["speed"];
		tween.mArgs = args;
		if (args.Contains("movetopath") && !(bool)args["movetopath"]) target.transform.position = tween.mPoints[0];
		tween.Callback("onstart");
	}

	// Editor gizmos: nothing is drawn outside the editor.
	public static void DrawLine(Transform[] line, Color color) { }

	public static void DrawPath(Transform[] path, Color color) { }

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, mPoints[0], mSpeed * Time.deltaTime);
		if (transform.position == mPoints[0]) mPoints.RemoveAt(0);
		Callback("onupdate");
		if (mPoints.Count == 0)
		{
			Callback("oncomplete");
			Destroy(this);
		}
	}

	void Callback(string name)
	{
		if (!mArgs.Contains(name)) return;
		GameObject receiver = mArgs.Contains(name + "target") ? (GameObject)mArgs[name + "target"] : gameObject;
		receiver.SendMessage((string)mArgs[name], mArgs[name + "params"], SendMessageOptions.DontRequireReceiver);
	}
}
