using UnityEngine;

/// <summary>
/// Plays the kill-streak effect sounds. It is the scene's SoundList, so its clips come from that
/// table.
/// </summary>
public class SoundMgr : SoundList
{
    public static SoundMgr Instance
    {
        get { return instance as SoundMgr; }
    }

    /// <summary>
    /// An effect with no entry in the table plays nothing.
    /// </summary>
    public void playEffect(EffectMusic effect, float volume)
    {
        EffectSound sound = this[effect];
        if (sound != null)
        {
            AudioSource.PlayClipAtPoint(sound.audio, transform.position, volume);
        }
    }
}
