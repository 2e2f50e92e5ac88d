/// <summary>
/// Game difficulty. The values are used in arithmetic (enemy health, continue health, BestStats index).
/// </summary>
public enum Difficulty
{
    None = 0,
    Easy = 1,
    Normal = 2,
    Hard = 3,
    Nightmare = 4
}
