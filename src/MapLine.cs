using UnityEngine;

/// <summary>
/// The tutorial's guide line: sits halfway between the two points, faces along them and is
/// stretched on z to their distance.
/// </summary>
public class MapLine : MonoBehaviour
{
    public void SetLine(Vector3 from, Vector3 to)
    {
        transform.position = (from + to) / 2f;
        transform.rotation = Quaternion.LookRotation(to - from);
        Vector3 scale = transform.localScale;
        scale.z = Vector3.Distance(from, to);
        transform.localScale = scale;
    }
}
