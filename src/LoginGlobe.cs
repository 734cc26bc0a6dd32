/*
 * Talks to an HTTP server through form posts: each request wraps one JsonPack (M "User", an action
 * name, a serialized payload) in a MessageJson and sends it as the "data" field. Login runs from
 * Start with up to three attempts, rank replies go out through OnGetRankEvent, and score upload
 * only logs. The object survives scene loads and is reached through Instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Security.Cryptography;

public class LoginGlobe : MonoBehaviour 
{
	public delegate void OnGetRankFinish(string data);
	public static event OnGetRankFinish OnGetRankEvent;
	private static LoginGlobe _instance;
	/// <summary>
	/// Finds a LoginGlobe already in the scene or creates a GameObject holding one, so callers get
	/// an instance even before any Awake has run.
	/// </summary>
	public static LoginGlobe Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LoginGlobe>();
				if (_instance == null)
					_instance = new GameObject("LoginGlobe").AddComponent<LoginGlobe>();
			}
			return _instance;
		}
	}

	public bool Connected=false;
	public  string Serverurl = "http://203.0.113.10:9701/index.php";
	private string strDid = string.Empty;
	private int loginFailures=0;


	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		// Awake claims the static slot, so a component placed in the scene takes over from one
		// created lazily earlier.
		_instance = this;
	}
	
	void Start()
	{
		StartCoroutine (LoginProcessd ());
	}
		
	//登陆协议
	public IEnumerator LoginProcessd()
	{
		
		strDid = UserInfo.UserID;
		
		// Each attempt, retries included, waits half a second before posting.
		yield return new WaitForSeconds (0.5f); 
		
		//使用LitJson发Json数据
		MessageJson messageJsonSend = new MessageJson();
		messageJsonSend.username = "Tester";

		string strP = LitJson.JsonMapper.ToJson (new PackP{ 
			name = UserInfo.AvatarName,
			icon = UserInfo.AvatarHead,
			lv = 1,
			did = strDid,
		}); 

		JsonPack[] pack = new JsonPack[1] { new JsonPack{ M = "User", A = "login", P = strP} };

		messageJsonSend.pack = pack;
		string jsonDataSendPost = LitJson.JsonMapper.ToJson(messageJsonSend); //转json字符串
		
		WWWForm form = new WWWForm();
		form.AddField ("data", jsonDataSendPost);	
		WWW www = new WWW(Serverurl,form);
		
		yield return www;
		if(www.error != null)
		{
			Debug.Log("error is : " + www.error);

			// loginFailures is never reset, so the third failure overall ends retries: failures
			// one and two start a fresh coroutine, the third stops every coroutine on this
			// component, rank and score requests included.
			loginFailures++;
			if(loginFailures<3)
			{
				StartCoroutine (LoginProcessd ());
			}
			else
			{
				StopAllCoroutines();
				Connected= false;
			}
		}
		else
		{

			Connected = true;
			Debug.Log("request OK : " + www.text);
			
			// Drops the first character of the reply; an empty reply makes the length -1 and
			// throws.
			string data = www.text.Substring (1, www.text.Length - 1);

			StopCoroutine(LoginProcessd());
		}
	}

	//排行榜
	public IEnumerator rankProcessd()
	{
		
		strDid = UserInfo.UserID;
		
		//使用LitJson发Json数据
		MessageJson messageJsonSend = new MessageJson();
		messageJsonSend.username = "Tester";
		string strP = LitJson.JsonMapper.ToJson (new PackP{ 
			lv = 1,
			did = strDid
		}); 
		JsonPack[] pack = new JsonPack[1] { new JsonPack{ M = "User", A = "rank", P = strP} };
		messageJsonSend.pack = pack;
		string jsonDataSendPost = LitJson.JsonMapper.ToJson(messageJsonSend); //转json字符串
		
		WWWForm form = new WWWForm();
		form.AddField ("data", jsonDataSendPost);	
		WWW www = new WWW(Serverurl,form);
		
		yield return www;
		if(www.error != null)
		{
			Debug.Log("error is : " + www.error);
			
			// Listeners are called either way: with an empty string on error, otherwise with the
			// raw reply before its first character is trimmed.
			if(OnGetRankEvent!=null)
			{
				OnGetRankEvent(string.Empty);
			}

		}
		else
		{
			if(OnGetRankEvent!=null)
			{
				OnGetRankEvent(www.text);
			}

			Debug.Log("request OK : " + www.text);

			string data = www.text.Substring (1, www.text.Length - 1);

			JsonMapper.ToObject<rankRecevive>(data);
		}
	}
	
	public IEnumerator scoreProcessd()
	{
		
		strDid = UserInfo.UserID;
		
		//使用LitJson发Json数据
		MessageJson messageJsonSend = new MessageJson();
		messageJsonSend.username = "Tester";
		// Sends UserInfo.AvatarLV as the score; name, icon and lv keep their defaults.
		string strP = LitJson.JsonMapper.ToJson (new scoreSend {  
			did = strDid,
			score = UserInfo.AvatarLV			
		}); 
		JsonPack[] pack = new JsonPack[1] { new JsonPack{ M = "User", A = "uploadScore", P = strP} };
		messageJsonSend.pack = pack;
		string jsonDataSendPost = LitJson.JsonMapper.ToJson(messageJsonSend); //转json字符串
		
		WWWForm form = new WWWForm();
		form.AddField ("data", jsonDataSendPost);	
		WWW www = new WWW(Serverurl,form);
		
		yield return www;
		if(www.error != null)
		{
			Debug.Log("error is : " + www.error);
		}
		else
		{
			Debug.Log("request OK : " + www.text);
		}
	}
	
	
	
	//发送Json数据
	private IEnumerator Post(string url, string jsonData)
	{
		// Same form post as above, but the reply is parsed whole, once as a MessageJson and once
		// as JsonData to look for a "flag" key.
		WWWForm form = new WWWForm();
		form.AddField ("data", jsonData);	
		WWW www = new WWW(url, form);
		yield return www;
		if (www.error != null)
		{ 
			Debug.Log ("error is : " + www.error);
		}
		else
		{
			Debug.Log ("request OK : " + www.text);
			
			
			//使用LitJson解析Json数据
			MessageJson messageJsonReceived = JsonMapper.ToObject<MessageJson>(www.text);
			Debug.LogError(messageJsonReceived.username);
			
			
			JsonData jsondata = JsonMapper.ToObject(www.text);
			
			
			if (jsondata ["flag"] != null)
			{
				
				Debug.LogError(jsondata ["flag"].ToString());
				
			}
			
		}
	}
	
}
