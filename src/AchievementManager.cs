using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Unlocks and increments achievements and posts leaderboard scores through Social. The ids are the
/// enum names. Unlocks are reported at once and kept once reported; increments are counted and their
/// steps reported by SaveAchievements, which also keeps the step counts and the cumulative leaderboard
/// totals across runs.
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    private const string CFG_ACHIEVEMENT_UNLOCKED = "Achievement Unlocked ";
    private const string CFG_ACHIEVEMENT_STEPS = "Achievement Steps ";
    private const string CFG_LEADERBOARD_TOTAL = "Leaderboard Total ";

    private HashSet<GameEnums.Achievements> _unlocked = new HashSet<GameEnums.Achievements>(new GameEnums.AchievementsComparer());
    private Dictionary<GameEnums.Achievements, int> _steps = new Dictionary<GameEnums.Achievements, int>(new GameEnums.AchievementsComparer());
    private HashSet<GameEnums.Achievements> _incremented = new HashSet<GameEnums.Achievements>(new GameEnums.AchievementsComparer());
    private Dictionary<GameEnums.Leaderboards, int> _leaderboardTotals = new Dictionary<GameEnums.Leaderboards, int>(new GameEnums.LeaderboardsComparer());

    protected AchievementManager() { }

    public void Awake()
    {
        foreach (GameEnums.Achievements achievement in Enum.GetValues(typeof(GameEnums.Achievements)))
        {
            if (PlayerPrefs.GetInt(CFG_ACHIEVEMENT_UNLOCKED + achievement) != 0)
            {
                _unlocked.Add(achievement);
            }
            _steps[achievement] = PlayerPrefs.GetInt(CFG_ACHIEVEMENT_STEPS + achievement);
        }

        foreach (GameEnums.Leaderboards leaderboard in Enum.GetValues(typeof(GameEnums.Leaderboards)))
        {
            _leaderboardTotals[leaderboard] = PlayerPrefs.GetInt(CFG_LEADERBOARD_TOTAL + leaderboard);
        }
    }

    /// <summary>
    /// Reports the unlock until a report succeeds; later calls do nothing.
    /// </summary>
    public void UnlockAchievement(GameEnums.Achievements achievement)
    {
        if (!_unlocked.Contains(achievement))
        {
            Social.ReportProgress(achievement.ToString(), 100.0, (bool success) =>
            {
                if (success && _unlocked.Add(achievement))
                {
                    PlayerPrefs.SetInt(CFG_ACHIEVEMENT_UNLOCKED + achievement, 1);
                }
            });
        }
    }

    /// <summary>
    /// Counts steps towards an incremental achievement; SaveAchievements reports them.
    /// </summary>
    public void IncrementAchievement(GameEnums.Achievements achievement, int steps)
    {
        _steps[achievement] += steps;
        _incremented.Add(achievement);
    }

    public void PostToLeaderboard(GameEnums.Leaderboards leaderboard, int score)
    {
        Social.ReportScore(score, leaderboard.ToString(), (bool success) => { });
    }

    /// <summary>
    /// Adds to the leaderboard's running total and posts the total.
    /// </summary>
    public void IncrementLeaderboard(GameEnums.Leaderboards leaderboard, int amount)
    {
        _leaderboardTotals[leaderboard] += amount;
        PostToLeaderboard(leaderboard, _leaderboardTotals[leaderboard]);
    }

    /// <summary>
    /// Reports the steps counted since the last save (the platform holds each achievement's goal) and
    /// keeps the achievement and leaderboard data.
    /// </summary>
    public void SaveAchievements()
    {
        foreach (GameEnums.Achievements achievement in _incremented)
        {
            int steps = _steps[achievement] - PlayerPrefs.GetInt(CFG_ACHIEVEMENT_STEPS + achievement);
            PlayGamesPlatform.Instance.IncrementAchievement(achievement.ToString(), steps, (bool success) => { });
            PlayerPrefs.SetInt(CFG_ACHIEVEMENT_STEPS + achievement, _steps[achievement]);
        }
        _incremented.Clear();

        foreach (KeyValuePair<GameEnums.Leaderboards, int> total in _leaderboardTotals)
        {
            PlayerPrefs.SetInt(CFG_LEADERBOARD_TOTAL + total.Key, total.Value);
        }

        PlayerPrefs.Save();
    }
}
