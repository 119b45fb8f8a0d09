using UnityEngine;

/// <summary>
/// The clips that SoundManager plays, filled in the scene. sound needs at least 8 effects.
/// </summary>
[System.Serializable]
public class AudioData {
    public AudioClip[] sound;
    public AudioClip[] music;
    public AudioClip menuMusic;
    public int currentAudioTrack;
}
