// Stand-in for Google Play Games' GooglePlayGames.BasicApi.DataSource (the real plugin is not available here).
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork = 1
    }
}
