/*
 * Checks SoundManager on the menu scene. Each effect plays on its own child object, named after
 * its clip, that goes away once the clip ends. Menu music keeps looping, and FadeOut lowers the
 * volume over its duration.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void EffectsPlayOnTheirOwnChildUntilTheirClipEndsAndMenuMusicLoops()
    {
        using var game = new Game();
        SoundManager.Instance.AudioBonus();
        Assert.Equal(SoundManager.Instance.transform, GameObject.Find("Audio Clip: Menu Back").transform.parent);
        // The object is still there at 0.4 s and gone by 2.6 s, so the clip ends between the two.
        Engine.RunSeconds(0.4f);
        Assert.NotNull(GameObject.Find("Audio Clip: Menu Back"));
        Engine.RunSeconds(2.2f);
        Assert.Null(GameObject.Find("Audio Clip: Menu Back"));
        Assert.True(GameObject.Find("Audio Clip: Music").GetComponent<AudioSource>().isPlaying);
        AudioClip track = SoundManager.Instance.audioData.music[1];
        // A one-track list leaves AudioMusic no other choice, so that track must be on
        // emptyObject.
        SoundManager.Instance.audioData.music = new[] { track };
        SoundManager.Instance.AudioMusic();
        Assert.Equal(track, SoundManager.Instance.emptyObject.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void FadeOutStopsTheSourceAndRestoresItsVolume()
    {
        using var game = new Game();
        AudioSource music = GameObject.Find("Audio Clip: Music").GetComponent<AudioSource>();
        music.volume = 0.6f;
        SoundManager.Instance.StartCoroutine(SoundManager.Instance.FadeOut(music, 1));
        Engine.RunSeconds(0.5f);
        Assert.Equal(0.3f, music.volume, 1);
        Engine.RunSeconds(0.6f);
        Assert.False(music.isPlaying);
        // Halfway through the 1 s fade the volume is about 0.3; at the end the source stops and
        // gets its 0.6 back.
        Assert.Equal(0.6f, music.volume);
    }
}
