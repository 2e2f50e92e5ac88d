using System;

/// <summary>
/// The results of one game on a level, and the best results kept for it.
/// </summary>
[Serializable]
public class LevelStats
{
    public int NumberOfStars;
    public int FinalHealth;
    public int EnemiesKilled;
    public int BossesKilled;
    public int CreditsEarned;
    public int AbilitiesUsed;
    public int TowersBuilt;

    /// <summary>
    /// Keeps the better (higher) value of each result.
    /// </summary>
    public void MergeStats(LevelStats other)
    {
        NumberOfStars = Math.Max(NumberOfStars, other.NumberOfStars);
        FinalHealth = Math.Max(FinalHealth, other.FinalHealth);
        EnemiesKilled = Math.Max(EnemiesKilled, other.EnemiesKilled);
        BossesKilled = Math.Max(BossesKilled, other.BossesKilled);
        CreditsEarned = Math.Max(CreditsEarned, other.CreditsEarned);
        AbilitiesUsed = Math.Max(AbilitiesUsed, other.AbilitiesUsed);
        TowersBuilt = Math.Max(TowersBuilt, other.TowersBuilt);
    }
}
