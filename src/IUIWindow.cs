/*
 * Contract for a UI window that shows, hides and exposes its GameObject.
 */
using UnityEngine;
public interface IUIWindow
{
    void Show();
    void Hide();
    GameObject GetGameObject { get; }
}
