/*
 * Stores one OneVOneType value set in the Inspector.
 */
using UnityEngine;

public class UIOneVOneTypeItem : MonoBehaviour
{
    public OneVOneType type;
}
