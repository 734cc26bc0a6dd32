// Stand-in for the Java class com.unity3d.player.UnityPlayer: the Java side's callback into Unity.
namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static void UnitySendMessage(string gameObjectName, string methodName, string arg)
		{
			UnityEngine.GameObject.Find(gameObjectName).SendMessage(methodName, arg);
		}
	}
}
