/// <summary>
/// The four branches of the research tree. The values index ResearchManager.ResearchTree, which
/// Initialize fills in this order.
/// </summary>
public enum ResearchBranches
{
    Offense,
    Towers,
    Utility,
    Abilities
}
