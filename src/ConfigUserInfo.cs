/*
 * Defines a user info row parsed from four string columns and a config table that keys these rows
 * by id. reset parses the rows into the dictionary and copies its values into the serialized list.
 * initDict goes the other way when the asset is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UserInfoItem
{
    public int id;
    public string name;
    public string icon;
    public int cost;

    private UserInfoItem()
    {
    }

    public static UserInfoItem Parse(List<string> list)
    {
        UserInfoItem result = new UserInfoItem();
        // Columns are fixed as id, name, icon, cost. int.Parse throws on a non-numeric id or cost,
        // and a row with fewer than four cells throws on indexing.
        result.id = int.Parse(list[0]);
        result.name = list[1];
        result.icon = list[2];
        result.cost = int.Parse(list[3]);
        return result;
    }
}

public class ConfigUserInfo : AbstractConfig
{
    /// <summary>
    /// Unity does not serialize dictionaries, so list is the saved form and initDict rebuilds this
    /// from it.
    /// </summary>
    public Dictionary<int,UserInfoItem> __dict;
    public List<UserInfoItem> list;

    public override void reset(List<List<string>> data)
    {
        Dictionary<int,UserInfoItem> dict = new Dictionary<int,UserInfoItem>();
        foreach (List<string> line in data)
        {
            UserInfoItem item = UserInfoItem.Parse(line);
            // A repeated id overwrites the earlier row, so only the last one survives.
            dict[item.id] = item;
        }
        this.__dict = dict;
        generateList();
    }

    protected override void generateList()
    {
        list = new List<UserInfoItem>();
        foreach (UserInfoItem value in __dict.Values)
        {
            list.Add(value);
        }
    }

    protected override void initDict()
    {
        this.__dict = new Dictionary<int,UserInfoItem>();
        foreach (UserInfoItem item in list)
        {
            __dict[item.id] = item;
        }
    }

}
