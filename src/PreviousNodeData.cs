/// <summary>
/// The node that must reach RequiredLevel before the node holding this link can be researched.
/// </summary>
public class PreviousNodeData
{
    public PreviousNodeData(ResearchBranches branch, ResearchNodes node, int requiredLevel)
    {
        Branch = branch;
        Node = node;
        RequiredLevel = requiredLevel;
    }

    public ResearchBranches Branch { get; private set; }
    public ResearchNodes Node { get; private set; }
    public int RequiredLevel { get; private set; }
}
