/// <summary>
/// Holds a player's health, credits, mana and mana cap; each value is set only by the constructor.
/// </summary>
public class PlayerProperties
{
    public PlayerProperties(int health, int credits, int mana, int manaCap)
    {
        Health = health;
        Credits = credits;
        Mana = mana;
        ManaCap = manaCap;
    }

    public int Health { get; private set; }
    public int Credits { get; private set; }
    public int Mana { get; private set; }
    public int ManaCap { get; private set; }
}
