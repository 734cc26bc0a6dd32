// Stand-in for the Java class com.unity.util.AndroidUtil that PayControl calls: billing, ads, exit and channel queries of a device with no ad, no channel and nothing bought.
using com.unity3d.player;

namespace com.unity.util
{
	public class AndroidUtil
	{
		// Billing answers unpaid; only a test sets this to make it answer paid.
		public static bool PayAnswersPaid;
		static string unityObject;

		public static AndroidUtil Instance(string gameObjectName)
		{
			unityObject = gameObjectName;
			return new AndroidUtil();
		}

		public static int SDK_Util() { return 0; }

		// PayListener reads "0" as unpaid and anything else as paid.
		public static string pay(string propId, string orderId)
		{
			UnityPlayer.UnitySendMessage(unityObject, "PayListener", PayAnswersPaid ? "1" : "0");
			return string.Empty;
		}

		// "0": no channel exit dialog, the game shows its own exit window.
		public static string ExitGame() { return "0"; }

		// The exit is confirmed: the Java side closes the app through PayControl.
		public static void DianXinExit()
		{
			UnityPlayer.UnitySendMessage(unityObject, "ExitGame_Unity", string.Empty);
		}

		public static void MoreGame() { }
		public static string GiftInfo() { return "0"; }
		public static string DianXin() { return "0"; }
		public static string Channel() { return string.Empty; }

		public void ShowAD(string id) { }
		public string GetBuyCodeRecode() { return "0"; }
		public string GetReviveCodeControl() { return "0"; }
	}
}
