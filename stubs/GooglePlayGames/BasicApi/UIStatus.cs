// Stand-in for Google Play Games' GooglePlayGames.BasicApi.UIStatus (the real plugin is not available here).
namespace GooglePlayGames.BasicApi
{
    public enum UIStatus
    {
        /// <summary>
        /// The plugin defines more statuses than these two.
        /// </summary>
        Valid = 1,
        NotAuthorized = -3
    }
}
