/// <summary>
/// The campaign's planets. The value indexes PlanetSelectionManager.PlanetRoots, and the name keys the
/// saved planet data ("MercuryData").
/// </summary>
public enum Planets
{
    None = 0,
    Mercury,
    Venus,
    Earth,
    Mars,
    Jupiter,
    Saturn,
    Uranus,
    Neptune
}
