using System;

/// <summary>
/// A level's saved progress: locked or not, the five star flags and the best stats per difficulty
/// (Easy to Nightmare).
/// </summary>
[Serializable]
public class PersistedLevelData
{
    public PersistedLevelData() : this(true)
    {
    }

    public PersistedLevelData(bool locked)
    {
        Locked = locked;
        BestStats = new LevelStats[4];
        for (int i = 0; i < BestStats.Length; i++)
        {
            BestStats[i] = new LevelStats();
        }
    }

    public bool Locked;
    public bool NormalEarned;
    public bool HardEarned;
    public bool NightmareEarned;
    public bool BonusHalfEarned;
    public bool BonusEarned;
    public LevelStats[] BestStats;

    /// <summary>
    /// The stars earned: one for each of the five flags.
    /// </summary>
    public int Stars
    {
        get
        {
            int stars = 0;
            if (NormalEarned) { stars++; }
            if (HardEarned) { stars++; }
            if (NightmareEarned) { stars++; }
            if (BonusHalfEarned) { stars++; }
            if (BonusEarned) { stars++; }
            return stars;
        }
    }
}
