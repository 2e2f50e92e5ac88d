/// <summary>
/// One row of the projectile table: how often a projectile of one type and level may hit, how long
/// it lives, how fast it flies, what it hits and what damage it deals. Built by ProjectileUtilities;
/// read through ProjectileBase.Properties.
/// </summary>
public class ProjectileProperties
{
    public ProjectileProperties(GameEnums.Projectiles projectile, int level, int maxUses, float lifeTime, GameEnums.DamageType damageType,
                                float damage, int tier, float armorPenetration, float speed, GameEnums.TargetType targetTypes)
    {
        Projectile = projectile;
        Level = level;
        MaxUses = maxUses;
        LifeTime = lifeTime;
        DamageType = damageType;
        Damage = damage;
        Tier = tier;
        ArmorPenetration = armorPenetration;
        Speed = speed;
        TargetTypes = targetTypes;
    }

    public GameEnums.Projectiles Projectile { get; private set; }
    public int Level { get; private set; }
    /// <summary>
    /// Enemies a projectile may hit before it dies.
    /// </summary>
    public int MaxUses { get; private set; }
    /// <summary>
    /// Seconds before the projectile dies on its own.
    /// </summary>
    public float LifeTime { get; private set; }
    public GameEnums.DamageType DamageType { get; private set; }
    /// <summary>
    /// Damage per hit; for area pools, damage per second.
    /// </summary>
    public float Damage { get; private set; }
    public int Tier { get; private set; }
    public float ArmorPenetration { get; private set; }
    /// <summary>
    /// World units per second along the projectile's heading (its local up axis).
    /// </summary>
    public float Speed { get; private set; }
    /// <summary>
    /// The enemies a flying projectile hits on its way.
    /// </summary>
    public GameEnums.TargetType TargetTypes { get; private set; }
}
