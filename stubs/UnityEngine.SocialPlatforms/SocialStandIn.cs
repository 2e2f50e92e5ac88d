// Stand-in for the social platform behind UnityEngine.Social (Google Play Games on the device): a local user that signs in at once,
// and the achievement progress, steps and scores reported while signed in, kept in memory where tests can read them.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public static class SocialStandIn
    {
        /// <summary>Achievement id -> highest progress reported (0-100).</summary>
        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        /// <summary>Incremental achievement id -> total steps reported (PlayGamesPlatform.IncrementAchievement).</summary>
        public static readonly Dictionary<string, int> Steps = new Dictionary<string, int>();
        /// <summary>Leaderboard id -> every score reported to it, in order.</summary>
        public static readonly Dictionary<string, List<long>> Scores = new Dictionary<string, List<long>>();

        internal static readonly LocalUser User = new LocalUser();

        /// <summary>For tests: signs the user out and forgets every report and saved game.</summary>
        public static void Reset()
        {
            User.SignOut();
            Achievements.Clear();
            Steps.Clear();
            Scores.Clear();
            GooglePlayGames.BasicApi.SavedGame.SavedGameClient.Clear();
        }

        internal class LocalUser : ILocalUser
        {
            private bool _authenticated;

            public bool authenticated
            {
                get { return _authenticated; }
            }

            public string userName
            {
                get { return _authenticated ? "Player" : string.Empty; }
            }

            public void Authenticate(Action<bool> callback)
            {
                _authenticated = true;
                Debug.Log("Social: signed in as " + userName);
                if (callback != null)
                {
                    callback(true);
                }
            }

            public void SignOut()
            {
                _authenticated = false;
            }
        }
    }
}
