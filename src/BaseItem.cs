/// <summary>
/// An award: its type, its id (the role id for a role) and how many.
/// </summary>
[System.Serializable]
public class BaseItem
{
    public ItemType type;
    public int num;
    public int id;
}
