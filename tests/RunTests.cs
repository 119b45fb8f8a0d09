/*
 * Checks a run in the Main scene, driven frame by frame. Game.Play clicks Play and waits out the
 * three-second countdown, Hover and Program.Run give input, and Engine.RunSeconds lets time pass.
 * State is read from Controller's static fields, from components found by type and from the
 * captured log. After a restart, tests run two frames so that the reloaded scene has started
 * before they read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Both are looked up again on every access, so they reach the current objects after a scene
    /// reload.
    /// </summary>
    static Controller controller { get { return Game.Find<Controller>(); } }
    static Transform rocket { get { return Game.Find<RocketController>().transform; } }

    [Fact]
    public void RunStartsAfterCountdownWithColoursAndLevelMusic()
    {
        using var game = new Game();
        Program.Click("Play");
        Assert.Contains("Banner ad hidden", game.log.ToString());
        // Once Play is clicked, every child of the sound manager must hold some clip other than
        // the menu music.
        Assert.All(SoundManager.Instance.soundManager.Cast<Transform>(), child => Assert.NotEqual("Menu Music", child.GetComponent<AudioSource>().clip.name));
        Assert.False(controller.gravityPanel.activeSelf);
        Assert.Equal("3", controller.countdownCanvasText.text);
        // The countdown text steps down once a second; 1 + 2.1 = 3.1 s passes its end with a
        // margin.
        Engine.RunSeconds(1);
        Assert.Equal("2", controller.countdownCanvasText.text);
        Engine.RunSeconds(2.1f);
        Assert.True(Controller.isStartGame);
        Assert.False(controller.countDownCanvas.activeSelf);
        Assert.True(controller.gravityPanel.activeSelf);
        // The two random colours are applied to both materials and to the toggle's and the
        // button's colour blocks.
        Assert.Equal(Controller.randomColorOne, controller.colorOne.color);
        Assert.Equal(Controller.randomColorTwo, controller.colorTwo.color);
        Assert.Equal(Controller.randomColorOne, controller.mToggle.colors.disabledColor);
        Assert.Equal(Controller.randomColorOne, controller.menuButton.colors.pressedColor);
        AudioSource music = SoundManager.Instance.levelAudioSource;
        Assert.Contains(music.clip, SoundManager.Instance.audioData.music);
        Assert.True(music.isPlaying && music.volume > 0 && music.volume < 1);
    }

    [Fact]
    public void SteeringMovesPerFrameByGravityAndRaisesSounds()
    {
        using var game = new Game();
        Program.Click("Play");
        // Holding during the countdown leaves the rocket's sound silent; the following 3 s
        // complete the countdown (0.1 + 3 = 3.1 s).
        Program.Run("0.1", true);
        Assert.Equal(0, Game.Find<RocketController>().audioSource.volume);
        Engine.RunSeconds(3);
        // The expected heights assume one step per frame. For example, with High (0.2), 0.1 s held
        // is 6 frames, giving y + 1.2, and then 0.05 s released is 3 frames down, leaving y + 0.6.
        foreach (var (gravity, step) in new[] { ("Medium", 0.1f), ("High", 0.2f), ("Low", 0.05f) })
        {
            Program.Click(gravity);
            float y = rocket.position.y;
            Program.Run("0.1", true);
            Assert.Equal(y + 6 * step, rocket.position.y, 3);
            Program.Run("0.05", false);
            Assert.Equal(y + 3 * step, rocket.position.y, 3);
        }
        // After steering, the rocket's sound is at full volume and the level music is near 0.8.
        Assert.Equal(1, Game.Find<RocketController>().audioSource.volume);
        Assert.Equal(0.8f, SoundManager.Instance.levelAudioSource.volume, 1);
        Program.Click("High");
        game.Crash();
        // After the crash, the rocket stays where it stopped for the next half second.
        float crashed = rocket.position.y;
        Engine.RunSeconds(0.5f);
        Assert.Equal(crashed, rocket.position.y);
    }

    [Fact]
    public void GravityTogglesKeepExactlyOneChoice()
    {
        using var game = new Game();
        game.Play();
        // High and Medium are each picked twice in a row, so picking the current choice must keep
        // it: one flag set, that toggle not interactable, and only its image shown.
        foreach (string pick in new[] { "High", "High", "Low", "Medium", "Medium" })
        {
            Program.Click(pick);
            Assert.Equal(new[] { pick == "High", pick == "Medium", pick == "Low" }, new[] { Controller.high, Controller.medium, Controller.low });
            Assert.Equal(new[] { pick != "High", pick != "Medium", pick != "Low" }, new[] { controller.hToggle.interactable, controller.mToggle.interactable, controller.lToggle.interactable });
            Assert.Equal(new[] { pick == "High", pick == "Medium", pick == "Low" }, new[] { controller.hImage.activeSelf, controller.mImage.activeSelf, controller.lImage.activeSelf });
        }
    }

    [Fact]
    public void ObstaclesSpawnScrollAndLeave()
    {
        using var game = new Game();
        game.Play();
        // Disabled so that the run keeps going while the test only lets time pass.
        Game.Find<MeshCollider>().enabled = false;
        Transform spawner = Game.Find<TopChallengeController>().transform;
        // Exactly one obstacle exists right after the countdown; Single throws otherwise.
        Transform first = spawner.Cast<Transform>().Single();
        float z = first.position.z;
        Engine.RunSeconds(1);
        // Obstacles move +5 in z per second, checked to one decimal place.
        Assert.Equal(z + 5, first.position.z, 1);
        Engine.RunSeconds(1);
        Transform[] spawned = spawner.Cast<Transform>().ToArray();
        // By 2 s there are three children, one of them a Bonus at x exactly -0.1 with a height
        // from 3 to 12.
        Assert.Equal(3, spawned.Length);
        Assert.Contains(spawned, child => child.gameObject.tag == "Bonus" && child.position.x == -0.1f && child.position.y >= 3 && child.position.y <= 12);
        Engine.RunSeconds(4.1f);
        // At 5 units a second, 6.1 s carries the first obstacle about 30.5 units, and by then it
        // must be gone, with every remaining child below z 30.
        Assert.DoesNotContain(spawner.Cast<Transform>(), child => child == first);
        Assert.All(spawner.Cast<Transform>(), child => Assert.True(child.position.z < 30));
    }

    [Fact]
    public void DifficultyRampsWithTime()
    {
        using var game = new Game();
        game.Play();
        Game.Find<MeshCollider>().enabled = false;
        Color first = controller.colorOne.color;
        // Times count from the end of Play: the colour is unchanged at 24.5 s and changed at 25.5
        // s, so the first change falls between them.
        Engine.RunSeconds(24.5f);
        Assert.Equal(first, controller.colorOne.color);
        Engine.RunSeconds(1);
        Assert.NotEqual(first, controller.colorOne.color);
        Engine.RunSeconds(24);
        // At 49.5 s the starting values still hold; by 50.5 s one step has raised range from 36 to
        // 46, scroll speed from 5 to 6 and frequency from 0.5 to 0.6.
        Assert.Equal((36, 5f, 0.5f), (Controller.maxRange, Controller.newScrollSpeed, Controller.newFrequency));
        Engine.RunSeconds(1);
        Assert.Equal((46, 6f, 0.6f), (Controller.maxRange, Controller.newScrollSpeed, Controller.newFrequency));
        Engine.RunSeconds(50);
        Assert.Equal((57, 7f), (Controller.maxRange, Controller.newScrollSpeed));
        Engine.RunSeconds(50);
        Assert.Equal((82, 8f), (Controller.maxRange, Controller.newScrollSpeed));
        // After a restart and two frames, the static range is back at 36, so difficulty does not
        // carry over into the next run.
        controller.RestartButton();
        Engine.RunFrames(2);
        Assert.Equal(36, Controller.maxRange);
    }

    [Fact]
    public void ScoreCountsWholeSecondsAndKeepsTheBest()
    {
        using var game = new Game();
        game.Play();
        game.Hover(1.5f);
        // After 1.5 s of hovering the score shows 1, because it counts whole seconds.
        Assert.Equal("1", ScoreManager.instance.scoreText.text);
        game.Crash();
        int first = ScoreManager.instance.intScore;
        // Each pair is a run's score and the best expected after it: a higher score raises the
        // best, and a lower one leaves first + 5 in both the text and highScore.
        foreach (var (run, best) in new[] { (first, first), (first + 5, first + 5), (first, first + 5) })
        {
            ScoreManager.instance.intScore = run;
            ScoreManager.instance.SetScore();
            Assert.Equal("Best : " + best, ScoreManager.instance.bestScoreText.text);
            Assert.Equal(best, PlayerPrefs.GetInt("highScore", -1));
            controller.RestartButton();
            Engine.RunFrames(2);
        }
    }

    [Fact]
    public void TouchingAnObstacleEndsTheRunOnce()
    {
        using var game = new Game();
        game.Play();
        game.Crash();
        GameOver gameOver = Game.Find<GameOver>();
        // One crash shows an interstitial, plays the Menu Next sound, hides the rocket's parts,
        // and shows the game-over panel with the destroy particles playing.
        Assert.Contains("Interstitial ad shown", game.log.ToString());
        Assert.NotNull(GameObject.Find("Audio Clip: Menu Next"));
        Assert.False(gameOver.bonusParticleSystem.activeSelf || gameOver.rocketStand.activeSelf || gameOver.rend.enabled || gameOver.rocketCollider.enabled);
        Assert.True(gameOver.gameOverPanel.activeSelf && gameOver.destroyParticleSystem.isPlaying);
        int score = ScoreManager.instance.intScore;
        // Two more seconds fade the level music below 0.01, while the run stays stopped and the
        // score does not change.
        Engine.RunSeconds(2);
        Assert.True(SoundManager.Instance.levelAudioSource.volume < 0.01f);
        Assert.False(Controller.isStartGame);
        Assert.Equal(score, ScoreManager.instance.intScore);
    }

    /// <summary>
    /// A social platform whose user is never signed in and which records every reported score.
    /// </summary>
    class Recorder : ISocialPlatform, ILocalUser
    {
        public List<long> scores = new List<long>();
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return false; } }
        public void Authenticate(Action<bool> callback) { }
        public void ReportScore(long score, string board, Action<bool> callback) { scores.Add(score); }
        public void ShowLeaderboardUI() { }
    }

    [Fact]
    public void BonusOnlyPlaysItsSoundAndNoScoreIsReportedSignedOut()
    {
        // Offline, so the menu does not sign in; the recorder is installed after Play and before
        // the crash that would report a score.
        using var game = new Game(online: false);
        game.Play();
        var recorder = new Recorder();
        Social.Active = recorder;
        // A bonus placed on the rocket is picked up within one frame: its Menu Back sound plays
        // and the run continues.
        UnityEngine.Object.Instantiate(Game.Find<TopChallengeController>().bonus, rocket.position, Quaternion.identity);
        Engine.RunFrames(1);
        Assert.NotNull(GameObject.Find("Audio Clip: Menu Back"));
        Assert.True(Controller.isStartGame);
        game.Crash();
        // With the user signed out, the crash must report no score.
        Assert.Empty(recorder.scores);
    }

    [Fact]
    public void RestartAndMenuLoadTheirScenes()
    {
        using var game = new Game();
        game.Play();
        game.Crash();
        Program.Click("Restart");
        // Restart shows the countdown from 3 again, and Menu returns to MainMenu with a
        // MenuManager present.
        Assert.Equal("3", controller.countdownCanvasText.text);
        Engine.RunSeconds(3.1f);
        game.Crash();
        Program.Click("Menu");
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.NotNull(Game.Find<MenuManager>());
    }
}
