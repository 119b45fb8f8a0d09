/*
 * Configures and activates the Play Games platform as Unity's Social backend, then signs in if
 * connected and not yet authenticated; static helpers report a score and open the leaderboard UI.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayGamesScript : MonoBehaviour {
    // Use this for initialization
    void Start() {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        if (AdManager.Instance.internetConnection && !Social.localUser.authenticated) {
            SignIn();
        }
    }

    void SignIn() {
        // The outcome is ignored; GameOver checks authenticated before reporting.
        Social.localUser.Authenticate((bool success) => {
        });
    }

    public static void AddScoreToLeaderboard(string leaderboardId, long score) {
        Social.ReportScore(score, leaderboardId, (bool success) => {
        });
    }

    public static void ShowLeaderboardsUI() {
        Social.ShowLeaderboardUI();
    }
}
