/*
 * Bridges payment, exit, ad and channel calls to a Java class and routes the payment result back
 * to a C# callback. A MonoBehaviour singleton binds the Java class in Awake and passes its
 * GameObject's name to the Java Instance call. Pay stores the caller's handler and starts the Java
 * purchase; PayListener later turns the returned string into a bool and invokes that handler.
 * UtilMethod and UtilMethods return a default on failure, while most other methods call the Java
 * class directly and let exceptions propagate.
 */
using System;
using UnityEngine;
using Debugger = JyMsgHandlerClient.Debugger;

public class PayControl : MonoBehaviour
{

	/// <summary>
    /// 付费回调
    /// </summary>
    /// <param name="isSuccess"></param>
	public delegate void OnReceiverHandler(bool isSuccess);
    /// <summary>
    /// Holds only the handler of the most recent Pay. A new Pay replaces it, and PayListener never
    /// clears it.
    /// </summary>
    OnReceiverHandler onReciver;
    //定义唯一实例值
    string orderId = string.Empty;
    //android 执行类
    public AndroidJavaClass instance_JClass;
    //android 执行调用对象
    public AndroidJavaObject instance_JObject;
    private static PayControl s_Instance;
    //android 退出
    bool mExitAndroid = false;
    /// <summary>
    /// Result of the static SDK_Util call made in Awake.
    /// </summary>
    int Go;
    //得到结果的类
    class PayResult
    {
        public int Code;
        public bool Result;
        public string SSID;
        public string PBID;
    }

    /// <summary>
    /// AddComponent runs Awake immediately, and Awake sets s_Instance, so the getter returns the
    /// new component on first access.
    /// </summary>
    public static PayControl Instance
    {
        get
        {
            if (s_Instance == null)
            {
                var go = new GameObject("PayControl");
                go.AddComponent<PayControl>();
            }
            return s_Instance;
        }
    }

    void Awake()
    {
        // Set before the Java calls, so the instance is registered even if binding below throws.
        // OnDestroy clears it, so the next read of Instance builds a fresh object.
        s_Instance = this;
        Debugger.Log("awake.....");
        instance_JClass = new AndroidJavaClass("com.unity.util.AndroidUtil");//实例化AndroidJavaClass Unity里调用的java的类
        instance_JObject = instance_JClass.CallStatic<AndroidJavaObject>("Instance", gameObject.name);
        Go = instance_JClass.CallStatic<int>("SDK_Util");
    }
    void OnDestroy()
    {
        s_Instance = null;

    }
    // Use this for initialization
    void Start()
    {

    }


    public T UtilMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            Debug.Log("调用方法名：" + method);
            result = instance_JObject.Call<T>(method, args);
        }
        catch (Exception ex)
        {
            result = defaultValue;
            Debug.Log(ex.Message + ",调用方法名：" + method);
        }
        return result;
    }

    /// <summary>
    /// Same fallback as UtilMethod, but calls a static method on instance_JClass.
    /// </summary>
    public T UtilMethods<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            Debug.Log("调用方法名：" + method);
            result = instance_JClass.CallStatic<T>(method, args);
        }
        catch (Exception ex)
        {
            result = defaultValue;
            Debug.Log(ex.Message + ",调用方法名：" + method);
        }
        return result;
    }
   

    /// <summary>
    /// 计费接口
    /// </summary>
    /// <param name="propId">计费点</param>
    public void Pay(string propId, OnReceiverHandler  reciver)
    {
        // Stored before the Java call, so PayListener can reach it whenever the result arrives.
        onReciver = reciver;
        Debug.LogError("onReciver1..." + onReciver);
        Debug.LogError("计费点....." + propId);
        Debug.LogError("调用安卓的购买....");
        //调用安卓期的购买
        string temp = instance_JClass.CallStatic<string>("pay", propId, string.Empty);
    }

    public long GetTimeStamp(bool bflag = true)
    {
        // Gives seconds or milliseconds since the Unix epoch in UTC. Convert.ToInt64 rounds to the
        // nearest value, so 1.6 s gives 2 rather than 1.
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        long ret;
        if (bflag)
            ret = Convert.ToInt64(ts.TotalSeconds);
        else
            ret = Convert.ToInt64(ts.TotalMilliseconds);
        return ret;
    }

    /// <summary>
    /// 充值接口监听（充值成功或失败时调用）
    /// </summary>
    /// <param name="isSuccess">充值结果</param>
    public void PayListener(string isSuccess)
    {
        Debug.LogError("onReciver2..." + onReciver);
        bool PayBoll = false;
        // Only the exact string "0" means failure. "1", an empty string, null or any other text
        // counts as success.
        if (isSuccess == "0")       //0失败。1支付成功
        {
            PayBoll = false;
        }
        else
        {
            PayBoll = true;
        }
        if (onReciver != null)
        {
            onReciver(PayBoll);
        }
        else
        {
            Debug.LogError("onReciver....kong");
        }

    }

    //退出SDK接口
    public string OnExit()
    {
       string  str =  "0";
       // There is no try/catch here, so a failing Java call throws to the caller; the "0" above is
       // always overwritten.
       str = instance_JClass.CallStatic<string>("ExitGame");
        return str;
    }
    /// <summary>
    /// 退出调电信接口
    /// </summary>
    public void DianXinExit()
    {
        Debug.LogError("电信");
            instance_JClass.CallStatic("DianXinExit");
    }
    /// <summary>
    /// 更多游戏
    /// </summary>
    public void MoreGame()
    {
        instance_JClass.CallStatic("MoreGame");
    }

    /// <summary>
    /// 显示广告方法
    /// ShowAD
    /// </summary>
    public void ShowAD(int Num)
    {
        // Guards against Awake having failed to bind the Java object; the number is sent as a
        // string.
        if (instance_JObject != null)
        {
            Debug.LogError("调用安卓的广告方法.........." + Num);
            instance_JObject.Call("ShowAD", Num.ToString());
        }
        else
        {
            Debug.LogError("没有调用安卓的广告方法..........");
        }
    }
    
      // 安卓回调 退出
    public void ExitGame_Unity()
    {
        Debug.LogError("安卓调unity退出...");
        // Application.Quit has no effect inside the Unity Editor.
        Application.Quit();  // 直接退出
    }
    /// <summary>
    /// 是否显示礼包
    /// </summary>
    /// <returns></returns>
    public string GiftInfo()
    {
        string str = "0";
        str = instance_JClass.CallStatic<string>("GiftInfo");
        return str;
    }
    /// <summary>
    /// 是否调电信计费
    /// </summary>
    /// <returns></returns>
    public string DianXin()
    {
        string str = "1";
        str = instance_JClass.CallStatic<string>("DianXin");
        return str;
    }
    /// <summary>
    /// 传渠道ID
    /// </summary>
    /// <returns></returns>
    public string Channel()
    {
        string str = "TalkingData";
        str = instance_JClass.CallStatic<string>("Channel");
        Debug.LogError("安卓传过来的渠道ID..."+str);
        return str;
    }
    public int GetBuyCodeRecode()
    {
        Debug.LogError("GetBuyCodeRecode........");
                // UtilMethod supplies "0" on failure, but int.Parse still throws on a non-numeric
                // reply.
                return int.Parse(UtilMethod("0", "GetBuyCodeRecode"));
    }

    public int GetReviveCodeControl()
    {
        Debug.LogError("GetReviveCodeControl................");
        return int.Parse(UtilMethod("1", "GetReviveCodeControl"));
    }
}
