// Stands in for the HUDText asset's HUDText component (the scripts only declare fields of it).
using UnityEngine;

public class HUDText : MonoBehaviour
{
}
