// Stand-in for Google Play Games' GooglePlayGames.PlayGamesPlatform (the real plugin is not available here).
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform _instance;

        private readonly Dictionary<string, double> _reportedProgress = new Dictionary<string, double>();
        private bool _isAuthenticated;

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            if (configuration.IsEnablingSavedGames)
                SavedGame = new LocalSavedGameClient();
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
                return _instance;
            }
        }

        public ISavedGameClient SavedGame { get; private set; }

        public IReadOnlyDictionary<string, double> ReportedProgress
        {
            get { return _reportedProgress; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (_instance == null || !_instance._isAuthenticated)
                _instance = new PlayGamesPlatform(configuration);
        }

        public void Authenticate(Action<bool> callback)
        {
            _isAuthenticated = true;
            if (callback != null)
                callback(true);
        }

        public bool IsAuthenticated()
        {
            return _isAuthenticated;
        }

        public void SignOut()
        {
            _isAuthenticated = false;
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool success = _isAuthenticated && !string.IsNullOrEmpty(achievementID);
            if (success)
            {
                double reported;
                if (!_reportedProgress.TryGetValue(achievementID, out reported) || progress > reported)
                    _reportedProgress[achievementID] = progress;
            }

            if (callback != null)
                callback(success);
        }

        public void ShowAchievementsUI(Action<UIStatus> callback)
        {
            if (callback != null)
                callback(_isAuthenticated ? UIStatus.Valid : UIStatus.NotAuthorized);
        }
    }
}
