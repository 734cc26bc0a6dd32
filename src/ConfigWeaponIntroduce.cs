/*
 * Defines a weapon description row parsed from id, icon, name and description columns, and a
 * config table keyed by id. reset builds the dictionary from string rows, and generateList then
 * copies it into the serialized list. initDict rebuilds the dictionary from that list when the
 * asset is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WeaponIntroduceItem
{
    public int id;
    public string iconString;
    public string weaponName;
    public string weaponIntroduce;

    private WeaponIntroduceItem()
    {
    }

    public static WeaponIntroduceItem Parse(List<string> list)
    {
        WeaponIntroduceItem result = new WeaponIntroduceItem();
        // Only the id is numeric, and int.Parse throws on a non-numeric value. A row with fewer
        // than four cells throws on indexing.
        result.id = int.Parse(list[0]);
        result.iconString = list[1];
        result.weaponName = list[2];
        result.weaponIntroduce = list[3];
        return result;
    }
}

public class ConfigWeaponIntroduce : AbstractConfig
{
    /// <summary>
    /// Unity does not serialize dictionaries, so list is the saved form and initDict rebuilds this
    /// from it.
    /// </summary>
    public Dictionary<int,WeaponIntroduceItem> __dict;
    public List<WeaponIntroduceItem> list;

    public override void reset(List<List<string>> data)
    {
        Dictionary<int,WeaponIntroduceItem> dict = new Dictionary<int,WeaponIntroduceItem>();
        foreach (List<string> line in data)
        {
            WeaponIntroduceItem item = WeaponIntroduceItem.Parse(line);
            // Later rows with the same id replace earlier ones, so the list ends up with one entry
            // per distinct id.
            dict[item.id] = item;
        }
        this.__dict = dict;
        generateList();
    }

    protected override void generateList()
    {
        // The list is replaced rather than appended to, so it matches the dictionary after each
        // reset.
        list = new List<WeaponIntroduceItem>();
        foreach (WeaponIntroduceItem value in __dict.Values)
        {
            list.Add(value);
        }
    }

    protected override void initDict()
    {
        this.__dict = new Dictionary<int,WeaponIntroduceItem>();
        foreach (WeaponIntroduceItem item in list)
        {
            __dict[item.id] = item;
        }
    }

}
