using System;

/// <summary>
/// A planet's saved progress, kept under "&lt;Planet&gt;Data". CampaignManager rebuilds it when the
/// planet does not match or the Version is older than its own (2).
/// </summary>
[Serializable]
public class PersistedPlanetData
{
    public Planets Planet;
    public float Version = 2f;
    public PersistedLevelData[] PersistedLevelData;
}
