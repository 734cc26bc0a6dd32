/*
 * Stores a PlayerInfo via SetPlayer; Boss reads it for experience.
 */
using UnityEngine;

public class MonsterInfo : MonoBehaviour
{
    private PlayerInfo player;

	public void SetPlayer(PlayerInfo info)
	{
		player=info;
	}
	public PlayerInfo GetPlayer()
	{
		return player;
	}
}
