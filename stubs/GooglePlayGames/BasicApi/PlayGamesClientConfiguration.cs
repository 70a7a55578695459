// Stand-in for Google Play Games' GooglePlayGames.BasicApi.PlayGamesClientConfiguration (the real plugin is not available here).
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        private PlayGamesClientConfiguration(bool isEnablingSavedGames)
        {
            IsEnablingSavedGames = isEnablingSavedGames;
        }

        internal bool IsEnablingSavedGames { get; private set; }

        public class Builder
        {
            private bool _enableSavedGames;

            public Builder EnableSavedGames()
            {
                _enableSavedGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(_enableSavedGames);
            }
        }
    }
}
