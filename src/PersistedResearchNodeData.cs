using System;

/// <summary>
/// The saved part of one research node: its branch, node and the number of levels bought.
/// ResearchManager saves the whole list under "ResearchData" and rebuilds it when the first
/// record's Version is below its own.
/// </summary>
[Serializable]
public class PersistedResearchNodeData
{
    public PersistedResearchNodeData(ResearchBranches branch, ResearchNodes node, int level)
    {
        Branch = branch;
        Node = node;
        Level = level;
    }

    public float Version = 2f;
    public ResearchBranches Branch { get; set; }
    public ResearchNodes Node { get; set; }
    public int Level { get; set; }
}
