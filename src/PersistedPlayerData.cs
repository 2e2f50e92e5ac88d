/*
 * Holds the player's saved progress as a serializable record: name, play time, research points,
 * gems and premium state, a load counter, which abilities are unlocked, and flags that suppress
 * the tutorial, the rating prompt and new-enemy notices.
 */
using System;

[Serializable]
public class PersistedPlayerData
{
    public string PlayerName { get; set; }
    /// <summary>
    /// Unlike the other members this is a plain public field, set to 2 for each new instance.
    /// </summary>
    public float Version = 2f;
    public double PlayTime { get; set; }
    public float ResearchPoints { get; set; }
    public int Gems { get; set; }
    public bool Premium { get; set; }
    public int LoadCount { get; set; }
    public bool HideRate { get; set; }
    public bool SwordUnlocked { get; set; }
    public bool NapalmUnlocked { get; set; }
    public bool EMPUnlocked { get; set; }
    public bool StormUnlocked { get; set; }
    public bool BioBombUnlocked { get; set; }
    public bool FrostBombUnlocked { get; set; }
    public bool HideTutorial { get; set; }
    public bool HideNewPawn { get; set; }
    public bool HideNewArmoredPawn { get; set; }
    public bool HideNewRunner { get; set; }
    public bool HideNewTank { get; set; }
    public bool HideNewBoss { get; set; }
    public bool HideNewPawnFlier { get; set; }
    public bool HideNewFastFlier { get; set; }
    public bool HideNewToughFlier { get; set; }
    public bool HideNewBossFlier { get; set; }
    public bool HideNewFrostBoss { get; set; }
    public bool HideNewMagnetron { get; set; }
}
