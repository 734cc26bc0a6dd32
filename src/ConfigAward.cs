using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily sign-in awards: one row per day, in day order.
/// </summary>
public class ConfigAward : AbstractConfig
{
    [System.Serializable]
    public class Item
    {
        public BaseItem item;

        /// <summary>
        /// A row needs three cells: item type (the ItemType number), id and count. int.Parse throws
        /// when one is not an integer.
        /// </summary>
        public static Item Parse(List<string> list)
        {
            Item result = new Item();
            result.item = new BaseItem();
            result.item.type = (ItemType)int.Parse(list[0]);
            result.item.id = int.Parse(list[1]);
            result.item.num = int.Parse(list[2]);
            return result;
        }
    }

    /// <summary>
    /// Indexed by day, so the row order is kept; there is no dictionary to rebuild.
    /// </summary>
    public List<Item> list;

    public override void reset(List<List<string>> data)
    {
        list = new List<Item>();
        foreach (List<string> line in data)
        {
            list.Add(Item.Parse(line));
        }
    }

    protected override void generateList()
    {
    }

    protected override void initDict()
    {
    }
}
