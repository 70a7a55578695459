// Stand-in for Google Play Games' GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate (the real plugin is not available here).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
        private SavedGameMetadataUpdate(TimeSpan updatedPlayedTime)
        {
            UpdatedPlayedTime = updatedPlayedTime;
        }

        internal TimeSpan UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            private TimeSpan _playedTime;

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                _playedTime = newPlayedTime;
                return this;
            }

            /// <summary>
            /// The description is dropped here; the real builder carries it into the update.
            /// </summary>
            public Builder WithUpdatedDescription(string description)
            {
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate(_playedTime);
            }
        }
    }
}
