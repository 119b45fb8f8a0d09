// The host's part of the scenes "MainMenu" and "Main": the objects and inspector wiring that Unity would load, with blank placeholders for art.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The controls on screen, by name, with the handler that each one's inspector wiring calls.</summary>
    public static Dictionary<string, (GameObject control, Action press)> controls = new Dictionary<string, (GameObject, Action)>();

    public static void Register()
    {
        Engine.Register("MainMenu", BuildMainMenu);
        Engine.Register("Main", BuildMain);
    }

    static AudioClip Clip(string name, float seconds)
    {
        // The clip has one channel at 44100 samples a second, so a 0.5-second effect has 22050
        // samples; the cast drops any fraction of a sample.
        return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Place(name, parent).AddComponent<T>();
    }

    static GameObject Place(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject gameObject = new GameObject(name);
        // The parent is set before localPosition, so x, y and z are measured from the parent.
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    static T Control<T>(string name, Action press, GameObject parent = null) where T : Selectable, new()
    {
        T control = Add<T>(name, parent);
        // A later control with the same name replaces this entry, and Program.Click finds controls
        // by this key.
        controls[name] = (control.gameObject, press);
        return control;
    }

    static void BuildMainMenu()
    {
        // Only the scene being built keeps entries, so Click can't reach a control of the scene
        // just left.
        controls.Clear();
        SoundManager soundManager = Add<SoundManager>("SoundManager");
        soundManager.audioData = new AudioData {
            sound = Enumerable.Range(0, 8).Select(i => Clip("Effect " + i, 0.5f)).ToArray(),
            music = new[] { Clip("Level Track 1", 2), Clip("Level Track 2", 2) },
            menuMusic = Clip("Menu Music", 2)
        };
        // These objects are built on every menu visit, but in AdManager and both ad classes only
        // the first one becomes Instance and survives scene loads, and later copies stay ordinary
        // objects of the menu.
        Add<AdManager>("AdManager");
        Add<MainMenu_Banner>("MainMenu_Banner");
        Add<GameOver_Interstitial>("GameOver_Interstitial");
        Add<PlayGamesScript>("PlayGamesScript");
        MenuManager menu = Add<MenuManager>("MenuManager");
        Control<Button>("Play", menu.PlayButton);
        menu.leaderboardsButton = Control<Button>("Leaderboards", menu.ShowLeaderboards).gameObject;
        Control<Button>("Quit", menu.QuitButton);
        Add<FPSDisplay>("FPSDisplay");
    }

    static void BuildMain()
    {
        controls.Clear();
        Controller controller = Add<Controller>("Controller");
        // The images and toggles are children of the panel, so turning the panel off takes them
        // all off screen.
        GameObject panel = controller.gravityPanel = Place("Gravity Panel");
        controller.hImage = Place("High Image", panel);
        controller.mImage = Place("Medium Image", panel);
        controller.lImage = Place("Low Image", panel);
        controller.hToggle = Control<Toggle>("High", controller.HighToogle, panel);
        controller.mToggle = Control<Toggle>("Medium", controller.MediumToogle, panel);
        controller.lToggle = Control<Toggle>("Low", controller.LowToogle, panel);
        GameObject gameOverPanel = Place("Game Over Panel");
        // While the panel is off, Restart and Menu fail Click's on-screen check and show leaves
        // them out, until something turns the panel on.
        gameOverPanel.SetActive(false);
        controller.restartButton = Control<Button>("Restart", controller.RestartButton, gameOverPanel);
        controller.menuButton = Control<Button>("Menu", controller.MenuButton, gameOverPanel);
        controller.colorOne = new Material { name = "Color One" };
        controller.colorTwo = new Material { name = "Color Two" };
        controller.countDownCanvas = Place("Countdown Canvas");
        controller.countdownCanvasText = Add<Text>("Countdown Text", controller.countDownCanvas);

        ScoreManager score = Add<ScoreManager>("ScoreManager");
        score.scoreText = Add<Text>("Score Text");
        score.bestScoreText = Add<Text>("Best Score Text", gameOverPanel);
        Add<LevelSoundControl>("LevelSoundControl");

        TopChallengeController spawner = Add<TopChallengeController>("TopChallengeController");
        spawner.challengesSpawnPoint = Place("Challenges Spawn Point").transform;
        GameObject prefabs = Place("Prefabs");
        // Being inactive, the templates run no scripts and take no contacts, while Instantiate's
        // copies have no parent and keep a template's own activeSelf, which is true, so the copies
        // come out live.
        prefabs.SetActive(false);
        spawner.bonus = Add<Collider>("Bonus", prefabs).gameObject;
        spawner.bonus.tag = "Bonus";
        // Each template has one Block raised 2 + i % 10 above it, so heights repeat every ten:
        // Challenge 13's block sits at local y 5, and all of them stay between 2 and 11.
        spawner.challenges = Enumerable.Range(0, 82).Select(i => {
            GameObject challenge = Place("Challenge " + i, prefabs);
            Add<Collider>("Block", challenge).transform.localPosition = new Vector3(0, 2 + i % 10, 0);
            return challenge;
        }).ToArray();

        GameObject rocket = Place("Rocket", null, 0, 6, 10);
        rocket.transform.rotation = Quaternion.Euler(-90, 0, 0);
        rocket.AddComponent<RocketController>();
        GameOver gameOver = rocket.AddComponent<GameOver>();
        AudioSource engineSound = rocket.AddComponent<AudioSource>();
        engineSound.clip = Clip("Rocket Engine", 1);
        engineSound.loop = true;
        engineSound.Play();
        rocket.AddComponent<Renderer>();
        rocket.AddComponent<MeshCollider>();
        gameOver.gameOverPanel = gameOverPanel;
        RocketStandRotation rocketStand = Add<RocketStandRotation>("Rocket Stand");
        rocketStand.speed = 45;
        gameOver.rocketStand = rocketStand.gameObject;
        gameOver.bonusParticleSystem = Place("Bonus Particles");
        gameOver.destroyParticleSystem = Add<ParticleSystem>("Explosion");
        // Contacts count two colliders as touching when their positions differ by under 1 on each
        // axis, so while the rocket stays at x 0 and z 10 it meets the Floor once its y drops
        // below 1 and the Ceiling once its y passes 12.
        Add<Collider>("Floor").transform.position = new Vector3(0, 0, 10);
        Add<Collider>("Ceiling").transform.position = new Vector3(0, 13, 10);
        Add<Rotation>("Planet").speed = 10;
        Add<FPSDisplay>("FPSDisplay");
    }
}
