/// <summary>
/// Three firing values, numbered 0 to 2 in declaration order.
/// </summary>
public enum FiringType
{
    All,
    Cycle,
    Random
}
