// Stand-in for Google Play Games' GooglePlayGames.PlayGamesPlatform (the real plugin is not available here).
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private readonly Dictionary<string, double> _reportedProgress = new Dictionary<string, double>();
        private bool _isAuthenticated;

        private PlayGamesPlatform()
        {
        }

        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        public ISavedGameClient SavedGame { get; private set; } = new LocalSavedGameClient();

        public IReadOnlyDictionary<string, double> ReportedProgress
        {
            get { return _reportedProgress; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        /// <summary>
        /// Succeeds at once with no sign-in, where Play Games may report failure.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            _isAuthenticated = true;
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
            _reportedProgress[achievementID] = progress;
            callback(true);
        }

        /// <summary>
        /// Shows no UI and always reports Valid.
        /// </summary>
        public void ShowAchievementsUI(Action<UIStatus> callback)
        {
            callback(UIStatus.Valid);
        }
    }
}
