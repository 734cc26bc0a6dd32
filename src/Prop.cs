/*
 * Two prop kinds, gold and diamond, numbered zero and one.
 */
using UnityEngine;

public enum Prop
{
    Gold,
    Diamond,
}
