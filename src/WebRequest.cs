using System;
using UnityEngine;

/// <summary>
/// Carries a WWW request with its start time and completion callback; Success holds only while
/// errMsg is null.
/// </summary>
public class WebRequest
{
	public WWW www;
	public float startTime;
	public Action<WebRequest> callback;
	public string content = string.Empty;
	public string errMsg;
	public bool Success
	{
		get
		{
			return errMsg == null;
		}
	}
	public WebRequest(WWW www, Action<WebRequest> callback)
	{
		// Unscaled time, so the start time ignores Time.timeScale.
		this.startTime = Time.unscaledTime;
		this.www = www;
		this.callback = callback;
	}
}
