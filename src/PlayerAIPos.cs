/*
 * Holds the spawn transforms a map prefab hands to AIManager.
 */
using UnityEngine;
using System.Collections.Generic;
public class PlayerAIPos : MonoBehaviour {
    public List<Transform> PlayerList;
    public List<Transform> AiList;
} 
