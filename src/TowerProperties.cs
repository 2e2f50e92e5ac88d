using UnityEngine;

/// <summary>
/// One row of the tower table: what a tower of one type and level costs, what it targets, how and
/// from where it fires, how often and how far. Built by TowerUtilities; read through TowerBase.Properties.
/// </summary>
public class TowerProperties
{
    public TowerProperties(GameEnums.Towers tower, int level, float cost, GameEnums.TargetType targetTypes, FiringType firingType,
                           Vector2[] firingOffsets, GameEnums.Projectiles projectile, float rateOfFire, float maxTargetingRange)
    {
        Tower = tower;
        Level = level;
        Cost = cost;
        TargetTypes = targetTypes;
        FiringType = firingType;
        FiringOffsets = firingOffsets;
        Projectile = projectile;
        RateOfFire = rateOfFire;
        MaxTargetingRange = maxTargetingRange;
    }

    public GameEnums.Towers Tower { get; private set; }
    public int Level { get; private set; }
    public float Cost { get; private set; }
    public GameEnums.TargetType TargetTypes { get; private set; }
    public FiringType FiringType { get; private set; }
    /// <summary>
    /// Barrel positions in the tower's own space; the tower's local up axis points at its target.
    /// </summary>
    public Vector2[] FiringOffsets { get; private set; }
    public int NumberOfBarrels { get { return FiringOffsets.Length; } }
    public GameEnums.Projectiles Projectile { get; private set; }
    /// <summary>
    /// The pooled projectile prefab of this level.
    /// </summary>
    public string ProjectileLoadPath
    {
        get
        {
            return "Projectiles/" + Projectile.ToString() + "_L" + Level;
        }
    }
    /// <summary>
    /// Shots per second, before research.
    /// </summary>
    public float RateOfFire { get; private set; }
    /// <summary>
    /// Targeting radius in world units (a tile is 44), before research.
    /// </summary>
    public float MaxTargetingRange { get; private set; }
}
