///<summary>Encapsulates the types of account supports，all of these types are supports by TalkingData。</summary>
public enum AccountType
{
	ANONYMOUS = 0,//guest account
	REGISTERED = 1,// refistered user account
	SINA_WEIBO = 2,// weibo account
	QQ = 3,//QQ account
	QQ_WEIBO = 4,// QQ weibo account
	ND91 = 5,// ND91 account
	TYPE1 = 11,//custom account type1
	TYPE2 = 12,//custom account type2
	TYPE3 = 13,//custom account type3
	TYPE4 = 14,//custom account type4
	TYPE5 = 15,//custom account type5
	TYPE6 = 16,//custom account type6
	TYPE7 = 17,//custom account type7
	TYPE8 = 18,//custom account type8
	TYPE9 = 19,//custom account type9
	TYPE10 = 20,//custom account type10
}
