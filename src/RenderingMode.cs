/*
 * Material rendering modes: opaque, cutout, fade and transparent, in that order.
 */
using UnityEngine;

public enum RenderingMode
{
    Opaque,
    Cutout,
    Fade,
    Transparent,
}
