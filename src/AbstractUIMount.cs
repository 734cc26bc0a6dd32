/*
 * Makes a component's own GameObject visible or hidden and hands that GameObject out through the
 * IUIMount interface.
 */
using UnityEngine;

public class AbstractUIMount : MonoBehaviour, IUIMount
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public GameObject GetGameObject
    {
        get
        {
            return gameObject;
        }
    }
}
