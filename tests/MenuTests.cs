/*
 * Checks the main menu, each test on a fresh Game: what starts with the menu, what its controls
 * do, and the decor and frame-time display. Results come from objects found by name or type,
 * Scenes.controls, Engine state, PlayerPrefs and the captured console output.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuOpensWithMusicBannerAndSignIn()
    {
        using var game = new Game();
        AudioSource music = GameObject.Find("Audio Clip: Music").GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("Menu Music", music.clip.name);
        Assert.Contains("Banner ad shown at Bottom", game.log.ToString());
        Assert.True(Scenes.controls["Leaderboards"].control.activeInHierarchy);
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void OfflineMenuHidesLeaderboardsAndDoesNotSignIn()
    {
        using var game = new Game(online: false);
        Assert.False(Scenes.controls["Leaderboards"].control.activeInHierarchy);
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void PlayPlaysSelectSoundAndLoadsMain()
    {
        using var game = new Game();
        // The select sound is checked before any frame runs, because the load that Play requests
        // only applies at the end of the next frame.
        Scenes.controls["Play"].press();
        Assert.True(GameObject.Find("Audio Clip: Menu Select").GetComponent<AudioSource>().isPlaying);
        Engine.RunFrames(1);
        Assert.Equal("Main", Engine.sceneName);
    }

    [Fact]
    public void LeaderboardShowsBestScoreReported()
    {
        using var game = new Game();
        game.Play();
        game.Hover(1.5f);
        game.Crash();
        // A default of -1 makes a missing key fail; 1.5 s of hovering covers more than one whole
        // second of score.
        int best = PlayerPrefs.GetInt("highScore", -1);
        Assert.True(best >= 1);
        Program.Click("Menu");
        Program.Click("Leaderboards");
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_rocket_league + ": best " + best, game.log.ToString());
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        using var game = new Game();
        Program.Click("Quit");
        Assert.True(Engine.quit);
        Assert.Contains("Exiting...", game.log.ToString());
    }

    [Fact]
    public void FpsDisplayDrawsFrameTime()
    {
        using var game = new Game();
        Engine.RunSeconds(2);
        // Game re-runs Application's initializer, which leaves targetFrameRate at -1, so each
        // frame lasts 1/60 s: 1000/60 rounds to 16.7 ms.
        Assert.Equal(new[] { "16.7 ms (60 fps)" }, Engine.labels);
    }

    [Fact]
    public void DecorTurnsAtItsSpeed()
    {
        using var game = new Game();
        Program.Click("Play");
        Transform planet = Game.Find<Rotation>().transform, stand = Game.Find<RocketStandRotation>().transform;
        float y = planet.rotation.eulerAngles.y, z = stand.rotation.eulerAngles.z;
        Engine.RunSeconds(1);
        // Precision 1 compares to one decimal place: in one second the planet turns 10 degrees
        // about y and the stand turns 45 degrees about z.
        Assert.Equal(10, planet.rotation.eulerAngles.y - y, 1);
        Assert.Equal(45, stand.rotation.eulerAngles.z - z, 1);
    }
}
