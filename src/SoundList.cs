/*
 * Maps EffectMusic values to audio clips set in the inspector. The list is reached through a
 * static instance that Awake sets and OnDestroy clears.
 */
using UnityEngine;
public class SoundList : MonoBehaviour
{
    [System.Serializable]
    public class EffectSound
    {
        public EffectMusic sound;
        public AudioClip audio;
    }

    private static SoundList _instance;
    public static SoundList instance
    {
        get { return _instance; }
    }

    [SerializeField]
    private EffectSound[] EffectList;
    // Use this for initialization
    void Awake()
    {
        _instance = this;
    }
    void OnDestroy()
    {
        _instance = null;
    }

    public EffectSound this[EffectMusic effect]
    {
        get
        {
			// A linear search returns the first entry whose sound matches, or null when no entry
			// does.
			for (int i = 0; i < EffectList.Length; i++) 
			{
                if (EffectList[i].sound == effect)
                    return EffectList[i];
			}
            return null;
        }
    }
}
