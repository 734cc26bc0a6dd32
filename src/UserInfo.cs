using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's profile, kept in PlayerData. ReadPlayerData must run after PlayerData.Load.
/// Role ids run from 1 (the starting role) to 11.
/// </summary>
public static class UserInfo
{
    private static readonly string Key_AvatarName = "Key_AvatarName";
    private static readonly string Key_AvatarHead = "Key_AvatarHead";
    private static readonly string Key_AvatarLV = "Key_AvatarLV";
    private static readonly string Key_CurRoleId = "Key_CurRoleId";
    private static readonly string Key_HasBuy = "Key_HasBuy";

    public static string AvatarName { get; private set; }
    public static string AvatarHead { get; private set; }
    /// <summary>
    /// The rank tier as tier and star digits, 11 to 53, as UIStartPage sets it.
    /// </summary>
    public static int AvatarLV { get; private set; }
    public static int CurRoleId { get; private set; }

    /// <summary>
    /// 1v1 results by stake. Nothing in the game records them yet, so they stay 0.
    /// </summary>
    public static int GoldWinNum, GoldLoseNum, AdvancedWinNum, AdvancedLoseNum, JewelWinNum, JewelLoseNum;

    /// <summary>
    /// The owned role ids: the dictionary for lookups, the list in the order they were got.
    /// </summary>
    public static Dictionary<int, bool> HasBuyDict = new Dictionary<int, bool>();
    public static List<int> HasBuyList = new List<int>();

    public static string UserID
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    /// <summary>
    /// A first run gets a random name and head, which are saved.
    /// </summary>
    public static void ReadPlayerData()
    {
        AvatarName = PlayerData.GetString(Key_AvatarName);
        if (AvatarName == string.Empty)
        {
            SetAvatarName(RandomAvatarName());
        }
        AvatarHead = PlayerData.GetString(Key_AvatarHead);
        if (AvatarHead == string.Empty)
        {
            AvatarHead = RandomAvatarHead();
            PlayerData.SetString(Key_AvatarHead, AvatarHead);
        }
        AvatarLV = PlayerData.GetInt(Key_AvatarLV, 11);
        CurRoleId = PlayerData.GetInt(Key_CurRoleId, 1);

        HasBuyDict.Clear();
        HasBuyList.Clear();
        foreach (string id in PlayerData.GetString(Key_HasBuy).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            HasBuyDict[int.Parse(id)] = true;
            HasBuyList.Add(int.Parse(id));
        }
    }

    public static void SetAvatarName(string name)
    {
        AvatarName = name;
        PlayerData.SetString(Key_AvatarName, name);
    }

    public static void SetAvatarLV(int lv)
    {
        AvatarLV = lv;
        PlayerData.SetInt(Key_AvatarLV, lv);
    }

    /// <summary>
    /// The tier sprite, named as UIStartPage.SetLvIcon names it: 32 gives 段位三2星.
    /// </summary>
    public static string iconString()
    {
        return "段位" + "一二三四五"[AvatarLV / 10 - 1] + AvatarLV % 10 + "星";
    }

    public static string RandomAvatarName()
    {
        return "玩家" + UnityEngine.Random.Range(10000, 100000);
    }

    /// <summary>
    /// One of the ten head sprites RoleIcon_0 to RoleIcon_9, as the 1v1 opponents get.
    /// </summary>
    public static string RandomAvatarHead()
    {
        return "RoleIcon_" + UnityEngine.Random.Range(0, 10);
    }

    public static int GetCurRoleId()
    {
        return CurRoleId;
    }

    public static void SetCurRoleId(int id)
    {
        CurRoleId = id;
        PlayerData.SetInt(Key_CurRoleId, id);
    }

    /// <summary>
    /// Adds the role to the owned ones and saves them. False when it was already owned.
    /// </summary>
    public static bool OnBuyRole(int id)
    {
        if (HasBuyDict.ContainsKey(id))
        {
            return false;
        }
        HasBuyDict[id] = true;
        HasBuyList.Add(id);
        PlayerData.SetString(Key_HasBuy, string.Join(",", HasBuyList));
        return true;
    }
}
