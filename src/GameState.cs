/// <summary>
/// Four states; None is 0, so an unset GameState field reads None.
/// </summary>
public enum GameState
{
    None,
    Playing,
    Paused,
    Over
}
