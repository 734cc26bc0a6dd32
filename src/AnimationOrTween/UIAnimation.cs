using System.Collections.Generic;
using UnityEngine;
namespace AnimationOrTween
{
    /// <summary>
    /// List of all supported tween triggers.
    /// </summary>

    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
    /// <summary>
    /// Which direction an animation can play in.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The sign gives the play direction. 0 toggles the current direction.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// What to do if the target game object gets disabled.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// The sign matches the direction after which the object is disabled. 0 never disables it.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// What to do when the object receives the Enable message
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// 0 leaves the tween alone when the object is enabled.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
    }
}
