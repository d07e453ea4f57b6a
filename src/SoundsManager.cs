using UnityEngine;

/// <summary>
/// Plays the game's sound effects.
/// </summary>
public class SoundsManager : PersistentSingleton<SoundsManager>
{
    public void PlaySound(AudioClip clip, Vector3 location)
    {
        AudioSource.PlayClipAtPoint(clip, location);
    }
}
