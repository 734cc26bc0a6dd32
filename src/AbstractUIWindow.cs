/*
 * Shows and hides a window by switching its whole GameObject on or off, and hands that GameObject
 * out through a property.
 */
using UnityEngine;

public class AbstractUIWindow : MonoBehaviour, IUIWindow
{
    public virtual void Show()
    {
        this.gameObject.SetActive(true);
    }
    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public GameObject GetGameObject
    {
        get { return this.gameObject; }
    }
}
