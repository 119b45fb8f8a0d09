/*
 * Main menu: caps the frame rate at 60, starts menu music and the banner, and shows the
 * leaderboards button only when AdManager reports a connection. Its buttons play the select sound,
 * then load the game, open the leaderboard UI or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MenuManager : MonoBehaviour {
    public GameObject leaderboardsButton;

    void Start() {
        Application.targetFrameRate = 60;
        // Hidden first so it stays hidden when offline.
        leaderboardsButton.SetActive(false);
        SoundManager.Instance.AudioMainMenuMusic();
        MainMenu_Banner.Instance.ShowBanner();
        CheckLeaderboardsButton();
    }

    public void CheckLeaderboardsButton() {
        if (AdManager.Instance.internetConnection) {
            leaderboardsButton.SetActive(true);
        }
    }

    public void PlayButton() {
        SoundManager.Instance.AudioMenuSelect();
        LO_LoadingScreen.LoadScene("Main");
    }

    public void ShowLeaderboards() {
        SoundManager.Instance.AudioMenuSelect();
        PlayGamesScript.ShowLeaderboardsUI();
    }

    public void QuitButton() {
        SoundManager.Instance.AudioMenuSelect();
        Debug.Log("Exiting...");
        Application.Quit();
    }
}
