namespace JyMsgHandlerClient
{
    /// <summary>
    /// The game's one logger; it forwards to UnityEngine.Debug.
    /// </summary>
    public static class Debugger
    {
        public static void Log(object message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void LogError(object message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
