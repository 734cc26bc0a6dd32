/*
 * Wraps calls into a Java helper object so the game gets plain strings, ints and bools for pay
 * options, channel data, popup data and ads. A lazily created singleton binds the Java class and
 * its static Instance once. Every query then goes through UtilMethod, which returns the caller's
 * default whenever the call throws. That includes the case where binding failed and the fields are
 * still null, so runs without the Java side see only the built-in defaults. Individual getters
 * parse or split the replies that arrive as text.
 */
using Debugger = JyMsgHandlerClient.Debugger;
public class AndroidUtil
{
    private UnityEngine.AndroidJavaClass util_class;
    private UnityEngine.AndroidJavaObject util_object;
    /// <summary>
    /// Set on the first read of Instance and never cleared; the getter uses no locking.
    /// </summary>
    private static AndroidUtil sInstance = null;
    public static AndroidUtil Instance
    {
        get
        {
            if (sInstance == null)
                sInstance = new AndroidUtil();
            return sInstance;
        }
    }

    public int curSendADIdx;
    public bool isSendADLoad;
    /// <summary>
    /// Binding failures are swallowed here and leave util_class and util_object null. Later calls
    /// then throw inside the wrappers and fall back to their defaults.
    /// </summary>
    public AndroidUtil()
    {
        try
        {
            util_class = new UnityEngine.AndroidJavaClass("com.util.AndroidUtil");
            util_object = util_class.CallStatic<UnityEngine.AndroidJavaObject>("Instance");
        }
        catch (System.Exception)
        { }
    }

    /// <summary>
    /// Static-call counterpart of UtilMethod: any exception from the Java side yields defaultValue.
    /// </summary>
    T UtilStaticMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            result = util_class.CallStatic<T>(method, args);
        }
        catch (System.Exception)
        {
            result = defaultValue;
        }
        return result;
    }

    /// <summary>
    /// Instance call on util_object, used by almost every getter below. Exceptions, including those
    /// from a null util_object, are caught and defaultValue is returned.
    /// </summary>
    T UtilMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            UnityEngine.Debug.LogError("UtilMethod" + args);
            result = util_object.Call<T>(method, args);
        }
        catch (System.Exception)
        {
            result = defaultValue;
        }
        return result;
    }

    public void utilMe()
    {
        UnityEngine.Debug.LogError("utilme......................");
    }
    public bool IsQuickPay()
    {
        // Flags come back as ints, and only an exact 1 counts as true. The fallback 0 makes this
        // false when the bridge is unavailable.
        int value = UtilMethod(0, "QuickPay");
        return value == 1;
    }

    /// <summary>
    /// Unlike UtilMethod, a failure is logged with the method name instead of being silently
    /// defaulted.
    /// </summary>
    public void UtilMethodVoid(string method, params object[] args)
    {
        try
        {
            util_object.Call(method, args);
        }
        catch (System.Exception ex)
        {
            Debugger.Log(ex.Message + ", method:" + method);
        }
    }
    public string getUserInfo()
    {
        return UtilMethod("353|4973|0|0|0|0|0", "getUserInfo");
    }

    public bool isWeChatPay()
    {
        int value = UtilMethod(0, "WeChat");
        return value == 1;
    }

    public string getBundleVersion()
    {
        return UtilMethod("1.0", "getAppVersion");
    }

    public string getInstallChannel()
    {
        return UtilMethod("2200000024", "getInstallChannel");
    }

    public string getProvinceID()
    {
        // The slash is always appended, so the fallback yields "0/".
        return UtilMethod("0", "getProvinceID") + "/";
    }

    public string getChannelId()
    {
        return UtilMethod("4973", "getChannelId");
    }
    public string GetPackStyle()
    {
        string packstyle = UtilMethod("1", "getPopupEntityData", 11);
        return packstyle;
    }

    public int GetBtnFont()
    {
        // int.Parse sits outside the wrapper's try, so a non-numeric reply from Java throws
        // FormatException to the caller.
        return int.Parse(UtilMethod("1", "getPopupEntityData", 12));
    }
    public int getRolePackCode()
    {
        return int.Parse(UtilMethod("2", "getPopupEntityData", 13));
    }
    public int getShowRoleProbability()
    {
        return int.Parse(UtilMethod("100", "getPopupEntityData", 14));
    }
    public string getPayType(int index)
    {
        string result = "default";
        if (isWeChatPay())
        {
            // Consulted only when WeChat pay is on. The reply is split on '-', so "a-b" with index
            // 1 gives "b". An index past the last piece, or WeChat being off, gives "default".
            string str = UtilMethod("default", "getPopupEntityData", 9);
            string[] strarr = str.Split('-');
            if (index < strarr.Length)
                result = strarr[index];
        }
        return result;
    }


    public bool getEncrypt()
    {
        // True when the reply is "0", which is also the fallback, so this returns true when the
        // bridge is unavailable.
        return UtilMethod("0", "getPopupEntityData", 8) == "0";
    }
    public int[] getRevivePayList()
    {
        // The fallback "109-110-111" parses to {109,110,111}, and an empty reply is replaced by
        // "110-111". Each piece goes through int.Parse, which throws on non-numeric text.
        string str = UtilMethod("109-110-111", "getPopupEntityData", 7);
        if (str == System.String.Empty)
            str = "110-111";
        string[] strs = str.Split('-');
        int[] nums = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            nums[i] = int.Parse(strs[i]);
        }
        return nums;
    }

    /// <summary>
    /// java 没有实现无用
    /// </summary>
    /// <returns></returns>
    public string getUserId()
    {
        return System.String.Empty;
    }

    public void toast(string showinf)
    {
    }

    public bool IsGetButton()
    {
        int value = UtilMethod(1, "getButtonType");
        return value == 1;
    }
    public bool IsSelectClose()
    {
        int value = UtilMethod(1, "getExitType");
        return value == 1;
    }

    public string getBundleIdentifier()
    {
        return UtilMethod("Editor", "getPackname");
    }

    public bool IsLottery()
    {
        int value = UtilMethod(1, "IsLottery");
        return value == 1;
    }

    public bool IsQQActivity()
    {
        int value = UtilMethod(1, "IsQQActivity");
        return value == 1;
    }
    public bool SalePriceObvious()
    {
        int value = UtilMethod(1, "SalePriceObvious");
        // Inverted compared with the other flags: true only for 0, so the fallback 1 gives false.
        return value == 0;
    }

    //替换码
    public bool CustomOrder()
    {
        int value = UtilMethod(0, "CustomOrder");
        return value == 1;
    }
    public string getGiftNode(string id)
    {
        return UtilMethod("0", "getPopupEntityData", id);
    }


    public bool exitGameUseChannel()
    {
        bool result = false;
        try
        {
            // Only an exact 1 returns true; the fallback and any failure give false.
            result = UtilMethod(0, "exitGameUseChannel") == 1;
        }
        catch (System.Exception)
        {
            result = false;
        }
        return result;
    }

    public bool getIsTel()
    {
        bool result = false;
        try
        {
            result = UtilMethod(0, "isTel") == 1;
        }
        catch (System.Exception)
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// 更多游戏
    /// </summary>
    public void moreGame()
    {
        UtilMethod(0, "moreGame");
    }

    public void sendAD(int adId)
    {
        // Stored before the call, so the index is kept even if the Java call fails.
        curSendADIdx = adId;
        UtilMethod(0, "sendAD", adId);
    }

    public void ShowAD(int adID)
    {
        UnityEngine.Debug.LogError("sendAD idx = " + adID);
        UtilMethod(0, "ShowAD", adID);
    }

    public int getBuyCodeRecode()
    {
        string str = UtilMethod("0", "getBuyCodeRecode", 0);
        return int.Parse(str);
    }
}
