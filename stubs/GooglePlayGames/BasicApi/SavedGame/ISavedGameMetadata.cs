// Stand-in for Google Play Games' GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata (the real plugin is not available here).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }
        TimeSpan TotalTimePlayed { get; }
    }
}
