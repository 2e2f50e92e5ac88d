using System.Collections.Generic;

/// <summary>
/// One node of the research tree: its text, its level table, the stars it needs and the node
/// before it. The level bought is kept in PersistedData, so the saved records follow every purchase.
/// </summary>
public class ResearchNode
{
    private string _format;

    public ResearchNode(PersistedResearchNodeData persistedData, string name, string description, string format,
        List<ResearchLevelData> perLevelInformation, int starCost, PreviousNodeData previousNode)
    {
        PersistedData = persistedData;
        Name = name;
        Description = description;
        _format = format;
        PerLevelInformation = perLevelInformation;
        StarCost = starCost;
        PreviousNode = previousNode;
    }

    public PersistedResearchNodeData PersistedData { get; set; }
    public string Name { get; private set; }
    public string Description { get; private set; }
    public List<ResearchLevelData> PerLevelInformation { get; private set; }
    public int StarCost { get; private set; }
    public PreviousNodeData PreviousNode { get; private set; }

    public int CurrentLevel
    {
        get { return PersistedData.Level; }
        set { PersistedData.Level = value; }
    }

    /// <summary>
    /// Locked while the campaign stars earned are fewer than StarCost, or while the previous node
    /// is below its required level.
    /// </summary>
    public bool IsLocked
    {
        get
        {
            if (CampaignManager.TotalStarsEarned < StarCost)
            {
                return true;
            }

            return PreviousNode != null &&
                ResearchManager.ResearchTree[(int)PreviousNode.Branch][PreviousNode.Node].CurrentLevel < PreviousNode.RequiredLevel;
        }
    }

    /// <summary>
    /// The bonus of the levels bought so far (0 before the first level).
    /// </summary>
    public string GetCurrentBonusString()
    {
        return string.Format(_format, CurrentLevel > 0 ? PerLevelInformation[CurrentLevel - 1].Amount : 0f);
    }

    public string GetNextBonusString()
    {
        return string.Format(_format, PerLevelInformation[CurrentLevel].Amount);
    }
}
