using System.Collections.Generic;

/// <summary>
/// A campaign level: its description, layout, wave count, enemy rules and modifiers, and the waves
/// given fixed enemies (bosses) by wave number.
/// </summary>
public class LevelData
{
    public LevelData(string description, Layouts layout, int numberOfWaves, WaveEnabler enabler,
        WaveConstraints constraints, float pointModifier, float difficultyModifier, float flyingBias = 0f,
        Dictionary<int, EnemyWaveData> customWaveData = null)
    {
        Description = description;
        Layout = layout;
        NumberOfWaves = numberOfWaves;
        // The levels pass no enabler: every enemy type is then enabled.
        Enabler = enabler ?? new WaveEnabler();
        Constraints = constraints;
        PointModifier = pointModifier;
        DifficultyModifier = difficultyModifier;
        FlyingBias = flyingBias;
        CustomWaveData = customWaveData;
    }

    public string Description { get; private set; }
    public Layouts Layout { get; private set; }
    public int NumberOfWaves { get; private set; }
    public WaveEnabler Enabler { get; private set; }
    public WaveConstraints Constraints { get; private set; }
    public float PointModifier { get; private set; }
    public float DifficultyModifier { get; private set; }
    public float FlyingBias { get; private set; }
    public Dictionary<int, EnemyWaveData> CustomWaveData { get; private set; }
}
