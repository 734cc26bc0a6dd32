/*
 * Extension lets any MonoBehaviour send raw bytes through the shared NetIO socket.
 */
using UnityEngine;

public static class Ex {

	public static void WriteMessage(this MonoBehaviour mono, byte[] message) 
	{
		NetIO.Instance.write(message);
	}
}
