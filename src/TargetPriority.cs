/// <summary>
/// A tower's targeting rule. ProjectileTower.CyclePriority relies on this order, First through Slowest.
/// </summary>
public enum TargetPriority
{
    First,
    Last,
    Toughest,
    Weakest,
    Fastest,
    Slowest
}
