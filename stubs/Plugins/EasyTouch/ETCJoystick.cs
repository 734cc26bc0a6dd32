// Stands in for EasyTouch Controls' ETCJoystick: the host sets each axis value (-1 to 1); every frame the stick moves its controlled transform by value * speed on world X (axisX) and Z (axisY).
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
	public ETCAxis axisX = new ETCAxis();
	public ETCAxis axisY = new ETCAxis();
	// Moved through its CharacterController when it has one.
	public Transform controlled;

	void Update()
	{
		Vector3 step = new Vector3(axisX.axisValue * axisX.speed, 0f, axisY.axisValue * axisY.speed) * Time.deltaTime;
		CharacterController cc = controlled.GetComponent<CharacterController>();
		if (cc != null) cc.Move(step);
		else controlled.position += step;
	}
}

[System.Serializable]
public class ETCAxis
{
	public float axisValue;
	public float speed;
}
