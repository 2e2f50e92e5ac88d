// Stand-in for Unity's UnityEngine.Social: the local user, achievement and score reports (kept by SocialStandIn while signed in), and the platform's UI screens (a line is written).
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser
        {
            get { return SocialStandIn.User; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            bool success = SocialStandIn.User.authenticated;
            if (success)
            {
                double current;
                if (!SocialStandIn.Achievements.TryGetValue(achievementID, out current) || progress > current)
                {
                    SocialStandIn.Achievements[achievementID] = progress;
                }
            }
            if (callback != null)
            {
                callback(success);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool success = SocialStandIn.User.authenticated;
            if (success)
            {
                List<long> scores;
                if (!SocialStandIn.Scores.TryGetValue(board, out scores))
                {
                    scores = new List<long>();
                    SocialStandIn.Scores[board] = scores;
                }
                scores.Add(score);
            }
            if (callback != null)
            {
                callback(success);
            }
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements screen");
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social: leaderboards screen");
        }
    }
}
