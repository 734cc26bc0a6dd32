// Stands in for TalkingData's game analytics SDK (TalkingDataGA, TDGAAccount): it records the session and events it is given and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
	public static bool sessionRunning;
	public static List<KeyValuePair<string, Dictionary<string, object>>> events = new List<KeyValuePair<string, Dictionary<string, object>>>();

	public static void OnStart(string appID, string channelID)
	{
		sessionRunning = true;
	}

	public static string GetDeviceId()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public static void OnEnd()
	{
		sessionRunning = false;
	}

	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
		events.Add(new KeyValuePair<string, Dictionary<string, object>>(actionId, parameters));
		UnityEngine.Debug.Log("TalkingData event " + actionId + (parameters == null ? "" : " " + string.Join(", ", parameters)));
	}
}

public class TDGAAccount
{
	public static TDGAAccount SetAccount(string accountId)
	{
		return new TDGAAccount();
	}
}
