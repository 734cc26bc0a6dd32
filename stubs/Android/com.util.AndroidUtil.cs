// Stand-in for the Java class com.util.AndroidUtil that src/AndroidUtil.cs calls: queries of a device with no ad, no channel, no quick pay and nothing bought.
namespace com.util
{
	public class AndroidUtil
	{
		public static AndroidUtil Instance() { return new AndroidUtil(); }

		public int QuickPay() { return 0; }
		public string getUserInfo() { return string.Empty; }
		public int WeChat() { return 0; }
		public string getAppVersion() { return System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(); }
		public string getInstallChannel() { return string.Empty; }
		public string getProvinceID() { return "0"; }
		public string getChannelId() { return string.Empty; }
		public string getPopupEntityData(int id) { return "0"; }
		public int getButtonType() { return 0; }
		public int getExitType() { return 0; }
		public string getPackname() { return System.Reflection.Assembly.GetEntryAssembly().GetName().Name; }
		public int IsLottery() { return 0; }
		public int IsQQActivity() { return 0; }
		public int SalePriceObvious() { return 0; }
		public int CustomOrder() { return 0; }
		public int exitGameUseChannel() { return 0; }
		public int isTel() { return 0; }
		public int moreGame() { return 0; }
		public int sendAD(int adId) { return 0; }
		public int ShowAD(int adId) { return 0; }
		public string getBuyCodeRecode(int id) { return "0"; }
	}
}
