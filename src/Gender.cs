	///<summary>Encapsulates the sex of user.</summary>
	public enum Gender{

		UNKNOW = 0,//unkonw
		MALE = 1,//male
		FEMALE = 2,//female
}
