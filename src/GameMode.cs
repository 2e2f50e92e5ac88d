/// <summary>
/// Four game modes, implicitly numbered 0 to 3 in declaration order.
/// </summary>
public enum GameMode
{
    MainMenu,
    Campaign,
    SP_Endless,
    SP_Mission
}
