// Stand-in for Google Play Games' GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus (the real plugin is not available here).
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// Only Success is defined here; the plugin also has error statuses.
        /// </summary>
        Success = 1
    }
}
