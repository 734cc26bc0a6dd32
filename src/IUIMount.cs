/*
 * Contract for a UI mount that shows, hides and exposes its GameObject.
 */
using UnityEngine;
public interface IUIMount
{
    void Show();
    void Hide();
    GameObject GetGameObject { get; }
}
