/*
 * Data shapes for the JSON that LoginGlobe posts and receives: a MessageJson carries a username
 * and packs, and each JsonPack names M and A and holds in P another object already serialized as a
 * string.
 */
using UnityEngine;
using LitJson;
using System;

[System.Serializable]
public class MessageJson {
	public string username;
	public JsonPack[] pack;
}
[System.Serializable]
public class JsonPack
{
	public string M;
	public string A;
	public string P;
}


[System.Serializable]
public class PackP
{
	public string name;
	public string icon;
	public int lv;
	public string did;
	public int rank;
}

[System.Serializable]
public class loginRecevive
{
	public PackP UserInfo;
}

[System.Serializable]
public class rankRecevive
{
    /// <summary>
    /// Every rankPackp field, numbers included, is declared as a string.
    /// </summary>
    public rankPackp[] Ranks;
}

[System.Serializable]
public class rankPackp
{
    public string name;
    public string did;
    public string rank;
    public string icon;
    public string score;
    public string goldNum;
    public string jewelNum;
    public string lv;
}
[System.Serializable]
public class scoreSend
{
    public string name;
    public string icon;
    public int lv;
    public string did;
    public int score;
}
