// Stand-in for the Google Play Games plug-in: the sign-in service, signing in as a local player and recording scores, achievements and UI calls.
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        readonly PlayGamesPlatform platform;
        bool signedIn;

        internal PlayGamesLocalUser(PlayGamesPlatform platform) { this.platform = platform; }

        public bool authenticated { get { return signedIn; } }
        public string userName { get { return signedIn ? "Local Player" : ""; } }
        public string id { get { return signedIn ? "local-player" : ""; } }

        public void Authenticate(Action<bool> callback)
        {
            platform.Authenticate(this, callback);
        }

        internal void SetSignedIn(bool value) { signedIn = value; }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        // Records for tests: every reported score (leaderboard id, score), achievement progress in percent,
        // incremented steps, unlocked ids in order, and shown UI ("achievements", "leaderboard[:id]", "savedgames:<title>").
        public static readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();
        public static readonly Dictionary<string, double> AchievementProgress = new Dictionary<string, double>();
        public static readonly Dictionary<string, int> AchievementSteps = new Dictionary<string, int>();
        public static readonly List<string> UnlockedAchievements = new List<string>();
        public static readonly List<string> ShownUI = new List<string>();

        static PlayGamesClientConfiguration sConfig = PlayGamesClientConfiguration.DefaultConfiguration;
        static PlayGamesPlatform sInstance;

        readonly PlayGamesClientConfiguration config;
        readonly PlayGamesLocalUser user;
        readonly ISavedGameClient savedGames;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            config = configuration;
            user = new PlayGamesLocalUser(this);
            savedGames = new FileSavedGameClient(this);
        }

        public static string SavedGamesFolder
        {
            get { return Path.Combine(Application.persistentDataPath, "SavedGames"); }
        }

        public static bool DebugLogEnabled
        {
            get { return PluginLog.DebugLogEnabled; }
            set { PluginLog.DebugLogEnabled = value; }
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null) sInstance = new PlayGamesPlatform(sConfig);
                return sInstance;
            }
        }

        /// <summary>
        /// Unlike the plugin, which ignores a second call once an instance exists, this builds a
        /// fresh instance, so a signed-in player is signed out.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (sInstance != null) PluginLog.d("PlayGamesPlatform already initialized.");
            sConfig = configuration;
            sInstance = new PlayGamesPlatform(configuration);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        // Forgets the instance, the sign-in and every record (for tests between runs).
        public static void ResetAll()
        {
            sInstance = null;
            sConfig = PlayGamesClientConfiguration.DefaultConfiguration;
            ReportedScores.Clear();
            AchievementProgress.Clear();
            AchievementSteps.Clear();
            UnlockedAchievements.Clear();
            ShownUI.Clear();
        }

        internal bool SavedGamesEnabled { get { return config.EnableSavedGames; } }

        public ILocalUser localUser { get { return user; } }

        public ISavedGameClient SavedGame { get { return savedGames; } }

        /// <summary>
        /// Signs in at once with no account picker and always succeeds; the user argument is
        /// ignored, and the plugin's sign-in, which can fail or be cancelled, never happens.
        /// </summary>
        public void Authenticate(ILocalUser unused, Action<bool> callback)
        {
            user.SetSignedIn(true);
            PluginLog.d("Signed in as " + user.userName);
            if (callback != null) callback(true);
        }

        public void SignOut()
        {
            user.SetSignedIn(false);
            PluginLog.d("Signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated)
            {
                double old;
                AchievementProgress.TryGetValue(achievementID, out old);
                AchievementProgress[achievementID] = Math.Max(old, progress);
                if (progress >= 100.0 && !UnlockedAchievements.Contains(achievementID)) UnlockedAchievements.Add(achievementID);
            }
            if (callback != null) callback(user.authenticated);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            if (user.authenticated)
            {
                int old;
                AchievementSteps.TryGetValue(achievementID, out old);
                // Steps add up with no cap here, while the service stops at the achievement's
                // total steps.
                AchievementSteps[achievementID] = old + steps;
            }
            if (callback != null) callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) ReportedScores.Add(new KeyValuePair<string, long>(board, score));
            if (callback != null) callback(user.authenticated);
        }

        /// <summary>
        /// UI calls are recorded even with nobody signed in, whereas the plugin refuses them before
        /// authentication.
        /// </summary>
        public void ShowAchievementsUI()
        {
            ShownUI.Add("achievements");
        }

        public void ShowLeaderboardUI()
        {
            ShownUI.Add("leaderboard");
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            ShownUI.Add("leaderboard:" + leaderboardId);
        }
    }
}
