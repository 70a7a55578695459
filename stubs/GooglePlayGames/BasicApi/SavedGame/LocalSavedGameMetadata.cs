// Stand-in for the metadata of a Google Play Games saved game (a save kept in a local "cloud" folder).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal class LocalSavedGameMetadata : ISavedGameMetadata
    {
        internal LocalSavedGameMetadata(string filename, bool isOpen, TimeSpan totalTimePlayed)
        {
            Filename = filename;
            IsOpen = isOpen;
            TotalTimePlayed = totalTimePlayed;
        }

        public string Filename { get; private set; }
        public bool IsOpen { get; private set; }
        public TimeSpan TotalTimePlayed { get; private set; }
    }
}
