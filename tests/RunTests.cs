using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    static Controller controller { get { return Game.Find<Controller>(); } }
    static Transform rocket { get { return Game.Find<RocketController>().transform; } }

    [Fact]
    public void RunStartsAfterCountdownWithColoursAndLevelMusic()
    {
        using var game = new Game();
        Program.Click("Play");
        Assert.Contains("Banner ad hidden", game.log.ToString());
        Assert.All(SoundManager.Instance.soundManager.Cast<Transform>(), child => Assert.NotEqual("Menu Music", child.GetComponent<AudioSource>().clip.name));
        Assert.False(controller.gravityPanel.activeSelf);
        Assert.Equal("3", controller.countdownCanvasText.text);
        Engine.RunSeconds(1);
        Assert.Equal("2", controller.countdownCanvasText.text);
        Engine.RunSeconds(2.1f);
        Assert.True(Controller.isStartGame);
        Assert.False(controller.countDownCanvas.activeSelf);
        Assert.True(controller.gravityPanel.activeSelf);
        Assert.Equal(Controller.randomColorOne, controller.colorOne.color);
        Assert.Equal(Controller.randomColorTwo, controller.colorTwo.color);
        Assert.Equal(Controller.randomColorOne, controller.mToggle.colors.disabledColor);
        Assert.Equal(Controller.randomColorOne, controller.menuButton.colors.pressedColor);
        AudioSource music = SoundManager.Instance.levelAudioSource;
        Assert.Contains(music.clip, SoundManager.Instance.audioData.music);
        Assert.True(music.isPlaying && music.volume > 0 && music.volume < 1);
    }
}
