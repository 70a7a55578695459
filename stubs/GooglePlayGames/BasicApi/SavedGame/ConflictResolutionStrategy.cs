// Stand-in for Google Play Games' GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy (the real plugin is not available here).
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }
}
