/// <summary>
/// Names four wave states: none, timing, spawning and the final wave.
/// </summary>
public enum WaveState
{
    None,
    Timing,
    Spawning,
    FinalWave
}
