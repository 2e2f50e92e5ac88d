// Stand-in for Google Play Games' PlayGamesPlatform: activation with a client configuration, sign-out of Social's local user,
// incremental achievement steps (totals kept by SocialStandIn while signed in), and the saved-games client.
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform _instance;

        private readonly PlayGamesClientConfiguration _configuration;
        private readonly SavedGameClient _savedGame = new SavedGameClient();

        private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            _configuration = configuration;
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
                }
                return _instance;
            }
        }

        internal static bool SavedGamesEnabled
        {
            get { return Instance._configuration.EnableSavedGames; }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            _instance = new PlayGamesPlatform(configuration);
        }

        /// <summary>
        /// Unlike the real Activate, this does not make the platform Social.Active; it only returns
        /// the instance, and creates one with default settings if there is none.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public ISavedGameClient SavedGame
        {
            get { return _savedGame; }
        }

        public void IncrementAchievement(string achievementID, int steps, System.Action<bool> callback)
        {
            bool success = SocialStandIn.User.authenticated;
            if (success)
            {
                int total;
                SocialStandIn.Steps.TryGetValue(achievementID, out total);
                SocialStandIn.Steps[achievementID] = total + steps;
            }
            callback(success);
        }

        public void SignOut()
        {
            SocialStandIn.User.SignOut();
        }
    }
}
