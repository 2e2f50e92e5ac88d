/*
 * Holds one planet's fixed campaign content next to its saved progress. The constructor reads
 * Planet from persistedData, so passing null throws there. Only PersistedData has a public setter,
 * so the saved record can be replaced while Planet keeps the value taken at construction.
 */
using UnityEngine;

/// <summary>
/// A campaign planet: its levels, its saved progress, its description and its three theme colours.
/// </summary>
public class PlanetData
{
    public PlanetData(PersistedPlanetData persistedData, LevelData[] levels, string description,
        Color accentColor, Color secondaryColor, Color primaryColor)
    {
        Planet = persistedData.Planet;
        PersistedData = persistedData;
        Levels = levels;
        Description = description;
        AccentColor = accentColor;
        SecondaryColor = secondaryColor;
        PrimaryColor = primaryColor;
    }

    public Planets Planet { get; private set; }
    public LevelData[] Levels { get; private set; }
    public PersistedPlanetData PersistedData { get; set; }
    public string Description { get; private set; }
    public Color AccentColor { get; private set; }
    public Color SecondaryColor { get; private set; }
    public Color PrimaryColor { get; private set; }
}
