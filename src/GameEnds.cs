/// <summary>
/// Three end results, implicitly numbered 0 to 2 in declaration order.
/// </summary>
public enum GameEnds
{
    Win,
    Lose,
    Quit
}
