// Stand-in for the Java class com.util.UtilAPI that giftControl calls: popup and gift-button flags of a device with no channel popup.
namespace com.util
{
	public class UtilAPI
	{
		// "show-dialogId": "0-0" shows nothing.
		public static string getPopupEntityData(int location) { return "0-0"; }
		public static string getButtonControl() { return "0"; }
	}
}
