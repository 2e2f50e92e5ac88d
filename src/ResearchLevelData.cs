/// <summary>
/// One level of a research node: the bonus the node gives once this level is bought, and the
/// research points the level costs.
/// </summary>
public class ResearchLevelData
{
    public ResearchLevelData(float amount, int researchCost)
    {
        Amount = amount;
        ResearchCost = researchCost;
    }

    public float Amount { get; private set; }
    public int ResearchCost { get; private set; }
}
