using UnityEngine;
/// <summary>
/// Has the same members as IUIWindow but is kept as a separate type.
/// </summary>
public interface IUIDlg
{
    void Show();
    void Hide();
    GameObject GetGameObject { get; }
}
