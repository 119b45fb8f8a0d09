// Stand-in for the Play Games plug-in's sign-in and leaderboard service: signs in while the network is reachable and keeps each leaderboard's best score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in here only checks network reachability and answers at once, where the plug-in
            // signs the player in to Play Games.
            authenticated = Application.internetReachability != NetworkReachability.NotReachable;
            callback(authenticated);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly SortedDictionary<string, long> best = new SortedDictionary<string, long>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (Instance == null)
                Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!best.ContainsKey(board) || best[board] < score))
                best[board] = score;
            callback(user.authenticated);
        }

        public void ShowLeaderboardUI()
        {
            // This only logs the kept scores, where the plug-in opens its leaderboard screen.
            Debug.Log(user.authenticated ? "Leaderboards:" : "Leaderboards: nobody is signed in");
            foreach (var board in best)
                Debug.Log("Leaderboard " + board.Key + ": best " + board.Value);
        }
    }
}
