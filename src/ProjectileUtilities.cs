/*
 * Turns a flat table of rows into a lookup by projectile type and level, and answers queries
 * either by projectile or by the tower that fires it. Table builds the rows and Initialize groups
 * them into one static dictionary. GetProjectileProperties builds that dictionary on first use if
 * Initialize has not run, then indexes it. GetProjectilePropertiesByTower finds the tower's
 * projectile through TowerUtilities and reuses the same lookup at the same level. The dictionary
 * is the only shared state, and each later Initialize call replaces it with freshly built rows.
 */
using System.Collections.Generic;

/// <summary>
/// The projectile table: uses, life, damage type, damage, tier, armour penetration, speed and
/// targets of every projectile type and level. Damage is before research (ResearchUtilities.GetTotalDamage).
/// A projectile flies Speed x LifeTime, a little beyond the range of the tower level that fires it.
/// </summary>
public static class ProjectileUtilities
{
    /// <summary>
    /// Maps each projectile type to a three-slot array in which slot level-1 holds that level's
    /// row; it stays null until Initialize runs.
    /// </summary>
    private static Dictionary<GameEnums.Projectiles, ProjectileProperties[]> _projectiles;

    /// <summary>
    /// Each row's Level must be 1 to 3, or the array write throws IndexOutOfRangeException. A
    /// second row with the same type and level overwrites the first.
    /// </summary>
    public static void Initialize()
    {
        // A new dictionary, so rows from an earlier call never mix with the new ones.
        _projectiles = new Dictionary<GameEnums.Projectiles, ProjectileProperties[]>();
        ProjectileProperties[] table = Table();
        for (int i = 0; i < table.Length; i++)
        {
            ProjectileProperties row = table[i];
            // The first row of a type allocates its array; slots for levels missing from the table
            // stay null and are returned as null.
            if (!_projectiles.ContainsKey(row.Projectile))
            {
                _projectiles.Add(row.Projectile, new ProjectileProperties[3]);
            }
            // Example: the Cannon level-2 row lands in _projectiles[Cannon][1].
            _projectiles[row.Projectile][row.Level - 1] = row;
        }
    }

    /// <summary>
    /// Level is 1-based. A type missing from the table throws KeyNotFoundException, and a level
    /// outside 1 to 3 throws IndexOutOfRangeException.
    /// </summary>
    public static ProjectileProperties GetProjectileProperties(GameEnums.Projectiles projectile, int level)
    {
        // Builds the lookup on first use when Initialize has not run yet.
        if (_projectiles == null)
        {
            Initialize();
        }
        // Example: (Sniper, 3) reads slot 2, the row with 500 damage, 80 armour penetration and
        // speed 1200.
        return _projectiles[projectile][level - 1];
    }

    /// <summary>
    /// The properties of the projectile that a tower of this type and level fires.
    /// </summary>
    public static ProjectileProperties GetProjectilePropertiesByTower(GameEnums.Towers tower, int level)
    {
        // One level picks both the tower's row and then its projectile's row, so a level-2 tower
        // fires its projectile's level-2 properties.
        return GetProjectileProperties(TowerUtilities.GetTowerProperties(tower, level).Projectile, level);
    }

    /// <summary>
    /// Allocates new rows on each call; only Initialize calls it, so the rows are built once per
    /// Initialize.
    /// </summary>
    private static ProjectileProperties[] Table()
    {
        // Local constants shorten the rows below; Air is used by the FlakCannon rows alone.
        const GameEnums.TargetType Ground = GameEnums.TargetType.Ground;
        const GameEnums.TargetType Air = GameEnums.TargetType.Air;
        const GameEnums.TargetType All = GameEnums.TargetType.All;
        const GameEnums.DamageType Physical = GameEnums.DamageType.Physical;
        const GameEnums.DamageType Energy = GameEnums.DamageType.Energy;
        const GameEnums.DamageType Fire = GameEnums.DamageType.Fire;
        const GameEnums.DamageType Electrical = GameEnums.DamageType.Electrical;
        const GameEnums.DamageType Frost = GameEnums.DamageType.Frost;
        const GameEnums.DamageType Bio = GameEnums.DamageType.Bio;
        const GameEnums.DamageType Void = GameEnums.DamageType.Void;

        // Columns follow the constructor order named in the header comment. Flight reach is Speed
        // times LifeTime: Gunner level 1 covers 600 times 0.3 = 180 units, and Railgun covers 1500
        // times 0.4 = 600. Uses above 1 let a shot carry on through enemies: Flamer hits 3,
        // Railgun 5, 6 and 8 by level, and Void 2, 3 and 4. Freeze and Lightning have speed 0, so
        // they do not travel.
        return new ProjectileProperties[]
        {
            //                       projectile                             lvl uses life   type        damage tier AP    speed  targets
            new ProjectileProperties(GameEnums.Projectiles.Gunner,           1, 1,  0.3f,  Physical,   20f,   1,   10f,  600f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Gunner,           2, 1,  0.3f,  Physical,   28f,   1,   15f,  600f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Gunner,           3, 1,  0.33f, Physical,   38f,   1,   20f,  600f,  All),

            new ProjectileProperties(GameEnums.Projectiles.Cannon,           1, 1,  0.45f, Physical,   90f,   1,   40f,  450f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.Cannon,           2, 1,  0.45f, Physical,   130f,  1,   50f,  450f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.Cannon,           3, 1,  0.45f, Physical,   180f,  1,   60f,  450f,  Ground),

            new ProjectileProperties(GameEnums.Projectiles.Flamer,           1, 3,  0.4f,  Fire,       12f,   1,   0f,   300f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.Flamer,           2, 3,  0.4f,  Fire,       16f,   1,   0f,   300f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.Flamer,           3, 3,  0.4f,  Fire,       22f,   1,   0f,   300f,  Ground),

            new ProjectileProperties(GameEnums.Projectiles.BioCannon,        1, 1,  0.5f,  Bio,        80f,   1,   20f,  400f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.BioCannon,        2, 1,  0.5f,  Bio,        115f,  1,   20f,  400f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.BioCannon,        3, 1,  0.5f,  Bio,        160f,  1,   20f,  400f,  Ground),

            new ProjectileProperties(GameEnums.Projectiles.Beamer,           1, 1,  0.25f, Energy,     30f,   2,   25f,  900f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Beamer,           2, 1,  0.25f, Energy,     42f,   2,   30f,  900f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Beamer,           3, 1,  0.25f, Energy,     58f,   2,   35f,  900f,  All),

            // MortarProjectile: 80% of Damage as its own type and 20% physical, within 44 of where it dies.
            new ProjectileProperties(GameEnums.Projectiles.Mortar,           1, 1,  1f,    Fire,       150f,  1,   30f,  350f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.Mortar,           2, 1,  1f,    Fire,       210f,  1,   40f,  350f,  Ground),
            new ProjectileProperties(GameEnums.Projectiles.Mortar,           3, 1,  1f,    Fire,       290f,  1,   50f,  350f,  Ground),

            new ProjectileProperties(GameEnums.Projectiles.FlakCannon,       1, 1,  0.35f, Physical,   35f,   1,   20f,  700f,  Air),
            new ProjectileProperties(GameEnums.Projectiles.FlakCannon,       2, 1,  0.35f, Physical,   50f,   1,   20f,  700f,  Air),
            new ProjectileProperties(GameEnums.Projectiles.FlakCannon,       3, 1,  0.35f, Physical,   70f,   1,   20f,  700f,  Air),

            new ProjectileProperties(GameEnums.Projectiles.Sniper,           1, 1,  0.4f,  Physical,   250f,  2,   60f,  1200f, All),
            new ProjectileProperties(GameEnums.Projectiles.Sniper,           2, 1,  0.4f,  Physical,   360f,  2,   70f,  1200f, All),
            new ProjectileProperties(GameEnums.Projectiles.Sniper,           3, 1,  0.4f,  Physical,   500f,  2,   80f,  1200f, All),

            // An area pool (ProjectilePool) over the Frost tower: damage per second, lasting one firing interval.
            new ProjectileProperties(GameEnums.Projectiles.Freeze,           1, 1,  1f,    Frost,      60f,   1,   0f,   0f,    Ground),
            new ProjectileProperties(GameEnums.Projectiles.Freeze,           2, 1,  1f,    Frost,      85f,   1,   0f,   0f,    Ground),
            new ProjectileProperties(GameEnums.Projectiles.Freeze,           3, 1,  1f,    Frost,      115f,  1,   0f,   0f,    Ground),

            // The Tesla's strike (LightningTower holds the same 600/700/800 at tier 2); no prefab.
            new ProjectileProperties(GameEnums.Projectiles.Lightning,        1, 1,  0f,    Electrical, 600f,  2,   0f,   0f,    All),
            new ProjectileProperties(GameEnums.Projectiles.Lightning,        2, 1,  0f,    Electrical, 700f,  2,   0f,   0f,    All),
            new ProjectileProperties(GameEnums.Projectiles.Lightning,        3, 1,  0f,    Electrical, 800f,  2,   0f,   0f,    All),

            new ProjectileProperties(GameEnums.Projectiles.Rocket,           1, 1,  0.6f,  Fire,       160f,  2,   30f,  500f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Rocket,           2, 1,  0.6f,  Fire,       230f,  2,   40f,  500f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Rocket,           3, 1,  0.6f,  Fire,       320f,  2,   50f,  500f,  All),

            new ProjectileProperties(GameEnums.Projectiles.MachineGun,       1, 1,  0.28f, Physical,   15f,   1,   10f,  700f,  All),
            new ProjectileProperties(GameEnums.Projectiles.MachineGun,       2, 1,  0.28f, Physical,   21f,   1,   15f,  700f,  All),
            new ProjectileProperties(GameEnums.Projectiles.MachineGun,       3, 1,  0.28f, Physical,   29f,   1,   20f,  700f,  All),

            new ProjectileProperties(GameEnums.Projectiles.Railgun,          1, 5,  0.4f,  Energy,     400f,  2,   80f,  1500f, Ground),
            new ProjectileProperties(GameEnums.Projectiles.Railgun,          2, 6,  0.4f,  Energy,     560f,  2,   90f,  1500f, Ground),
            new ProjectileProperties(GameEnums.Projectiles.Railgun,          3, 8,  0.4f,  Energy,     780f,  2,   100f, 1500f, Ground),

            new ProjectileProperties(GameEnums.Projectiles.AcidDart,         1, 1,  0.4f,  Bio,        45f,   2,   15f,  600f,  All),
            new ProjectileProperties(GameEnums.Projectiles.AcidDart,         2, 1,  0.4f,  Bio,        65f,   2,   20f,  600f,  All),
            new ProjectileProperties(GameEnums.Projectiles.AcidDart,         3, 1,  0.4f,  Bio,        90f,   2,   25f,  600f,  All),

            new ProjectileProperties(GameEnums.Projectiles.Void,             1, 2,  0.6f,  Void,       300f,  2,   50f,  500f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Void,             2, 3,  0.6f,  Void,       420f,  2,   60f,  500f,  All),
            new ProjectileProperties(GameEnums.Projectiles.Void,             3, 4,  0.6f,  Void,       580f,  2,   70f,  500f,  All),
        };
    }
}
