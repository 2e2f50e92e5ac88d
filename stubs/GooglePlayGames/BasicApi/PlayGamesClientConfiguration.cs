// Stand-in for Google Play Games' PlayGamesClientConfiguration and its Builder: which services the client turns on.
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Unlike the real configuration, saved games are the only switch here; the builder offers no
    /// other options.
    /// </summary>
    public struct PlayGamesClientConfiguration
    {
        private readonly bool _enableSavedGames;

        private PlayGamesClientConfiguration(Builder builder)
        {
            _enableSavedGames = builder.HasEnableSaveGames();
        }

        public bool EnableSavedGames
        {
            get { return _enableSavedGames; }
        }

        public class Builder
        {
            private bool _enableSaveGames;

            public Builder EnableSavedGames()
            {
                _enableSaveGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(this);
            }

            internal bool HasEnableSaveGames()
            {
                return _enableSaveGames;
            }
        }
    }
}
