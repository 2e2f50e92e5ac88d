/*
 * Holds every tower's stats per type and level, built lazily from a flat list of rows. Table()
 * returns one TowerProperties per type and level, and Initialize files each row into a static
 * dictionary keyed by tower type, in a three-slot array indexed by level minus one.
 * GetTowerProperties builds that dictionary on first use, so callers need no set-up call, and
 * GetTowerCost passes a row's base cost through the research pricing. Barrels packs flat x,y
 * numbers into the rows' barrel offsets, and GetTowerInfo looks up a localized description by the
 * tower's name.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// The tower table: cost, targets, firing, barrels, projectile, rate of fire and range of every
/// tower type and level. Values are before research: GetTowerCost applies the tower-cost research,
/// TowerBase the range and rate-of-fire research.
/// </summary>
public static class TowerUtilities
{
    /// <summary>
    /// Null until the first Initialize. Each value has exactly three slots, slot level - 1. A type
    /// with fewer rows keeps null in the other slots, so the Wall, listed only at level 1, has
    /// nulls in slots 1 and 2.
    /// </summary>
    private static Dictionary<GameEnums.Towers, TowerProperties[]> _towers;

    /// <summary>
    /// Builds the table; with rebuild false a table already built is kept.
    /// </summary>
    public static void Initialize(bool rebuild)
    {
        // Guards the lazy path from GetTowerProperties, which passes false. With rebuild true the
        // whole table is rebuilt from new TowerProperties objects, and any row a caller still
        // holds stays the earlier object.
        if (_towers != null && !rebuild)
        {
            return;
        }

        // A new dictionary is assigned rather than the old one cleared, so only the current
        // Table() rows are filed.
        _towers = new Dictionary<GameEnums.Towers, TowerProperties[]>();
        TowerProperties[] table = Table();
        for (int i = 0; i < table.Length; i++)
        {
            TowerProperties row = table[i];
            // The first row of a type creates its array, and later rows of that type fill the
            // other slots. The order of rows in Table() does not matter, and a repeated type and
            // level overwrites the earlier row.
            if (!_towers.ContainsKey(row.Tower))
            {
                _towers.Add(row.Tower, new TowerProperties[3]);
            }
            // Gunner level 2 lands in _towers[Gunner][1]. Levels must be 1 to 3; any other level
            // falls outside the array and throws IndexOutOfRangeException.
            _towers[row.Tower][row.Level - 1] = row;
        }
    }

    /// <summary>
    /// Every read of TowerBase.Properties comes here, so Range and FiringDelay each do a lookup on
    /// every call. A tower type with no rows throws KeyNotFoundException, and a level outside 1 to
    /// 3 throws IndexOutOfRangeException. A level with no row, such as Wall level 2, returns null.
    /// </summary>
    public static TowerProperties GetTowerProperties(GameEnums.Towers tower, int level)
    {
        if (_towers == null)
        {
            Initialize(false);
        }
        return _towers[tower][level - 1];
    }

    /// <summary>
    /// The tower's price after the tower-cost research.
    /// </summary>
    public static float GetTowerCost(GameEnums.Towers tower, int level)
    {
        // The row's base cost goes into the research step; for example, Cannon level 2 passes 375.
        return ResearchUtilities.GetTotalTowerCost(GetTowerProperties(tower, level).Cost);
    }

    /// <summary>
    /// The tower's description in the current language (terms "TowerInfo_" + the tower's name).
    /// </summary>
    public static string GetTowerInfo(this GameEnums.Towers tower)
    {
        // The term is built from the enum name, so Towers.Sniper looks up TowerInfo_Sniper. As an
        // extension method, it can be called as tower.GetTowerInfo().
        return LocalizationManager.GetTranslation("TowerInfo_" + tower.ToString());
    }

    /// <summary>
    /// Reads the numbers as x,y pairs: Barrels(-6,18, 6,18) gives (-6,18) and (6,18). The count is
    /// halved with integer division, so a trailing odd number is ignored. Barrels() gives an empty
    /// array, which leaves NumberOfBarrels at 0.
    /// </summary>
    private static Vector2[] Barrels(params float[] xy)
    {
        Vector2[] offsets = new Vector2[xy.Length / 2];
        for (int i = 0; i < offsets.Length; i++)
        {
            // Element i takes indices 2i and 2i+1, so the second pair of (-6,18, 6,18) reads
            // indices 2 and 3.
            offsets[i] = new Vector2(xy[i * 2], xy[i * 2 + 1]);
        }
        return offsets;
    }

    private static TowerProperties[] Table()
    {
        // Short names for the target types that most rows use; the Wall row spells out
        // TargetType.None in full.
        const GameEnums.TargetType Ground = GameEnums.TargetType.Ground;
        const GameEnums.TargetType Air = GameEnums.TargetType.Air;
        const GameEnums.TargetType All = GameEnums.TargetType.All;

        // Every type has rows for levels 1 to 3 except the Wall, which has only level 1. Ranges
        // are in world units, 44 to a tile, so before research the Gunner's 132 covers three tiles
        // and the level 3 Railgun's 440 covers ten. Rate of fire is shots per second, so before
        // research and buffs the level 1 Mortar's 0.4 gives 1 / 0.4 = 2.5 seconds between shots.
        // Barrels(0,0), used by Frost and Tesla, places a single firing point at the tower's
        // centre.
        return new TowerProperties[]
        {
            //                  tower                        lvl  cost    targets                      firing              barrels (x,y ...)    projectile                             RoF/s  range
            new TowerProperties(GameEnums.Towers.Wall,        1,   25f,   GameEnums.TargetType.None,   FiringType.All,     Barrels(),           GameEnums.Projectiles.Wall,            0f,    0f),

            new TowerProperties(GameEnums.Towers.Gunner,      1,  150f,   All,                         FiringType.Cycle,   Barrels(-6,18, 6,18), GameEnums.Projectiles.Gunner,         2f,    132f),
            new TowerProperties(GameEnums.Towers.Gunner,      2,  225f,   All,                         FiringType.Cycle,   Barrels(-6,18, 6,18), GameEnums.Projectiles.Gunner,         2.5f,  143f),
            new TowerProperties(GameEnums.Towers.Gunner,      3,  350f,   All,                         FiringType.Cycle,   Barrels(-6,18, 6,18), GameEnums.Projectiles.Gunner,         3f,    154f),

            new TowerProperties(GameEnums.Towers.Cannon,      1,  250f,   Ground,                      FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.Cannon,          0.8f,  154f),
            new TowerProperties(GameEnums.Towers.Cannon,      2,  375f,   Ground,                      FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.Cannon,          0.9f,  165f),
            new TowerProperties(GameEnums.Towers.Cannon,      3,  550f,   Ground,                      FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.Cannon,          1f,    176f),

            new TowerProperties(GameEnums.Towers.Flamer,      1,  300f,   Ground,                      FiringType.Random,  Barrels(0,18),       GameEnums.Projectiles.Flamer,          8f,    88f),
            new TowerProperties(GameEnums.Towers.Flamer,      2,  450f,   Ground,                      FiringType.Random,  Barrels(0,18),       GameEnums.Projectiles.Flamer,          9f,    99f),
            new TowerProperties(GameEnums.Towers.Flamer,      3,  650f,   Ground,                      FiringType.Random,  Barrels(0,18),       GameEnums.Projectiles.Flamer,          10f,   110f),

            new TowerProperties(GameEnums.Towers.BioCannon,   1,  400f,   Ground,                      FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.BioCannon,       0.7f,  154f),
            new TowerProperties(GameEnums.Towers.BioCannon,   2,  600f,   Ground,                      FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.BioCannon,       0.8f,  165f),
            new TowerProperties(GameEnums.Towers.BioCannon,   3,  850f,   Ground,                      FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.BioCannon,       0.9f,  176f),

            new TowerProperties(GameEnums.Towers.Beamer,      1,  450f,   All,                         FiringType.All,     Barrels(0,18),       GameEnums.Projectiles.Beamer,          4f,    154f),
            new TowerProperties(GameEnums.Towers.Beamer,      2,  650f,   All,                         FiringType.All,     Barrels(0,18),       GameEnums.Projectiles.Beamer,          4.5f,  165f),
            new TowerProperties(GameEnums.Towers.Beamer,      3,  900f,   All,                         FiringType.All,     Barrels(0,18),       GameEnums.Projectiles.Beamer,          5f,    176f),

            new TowerProperties(GameEnums.Towers.Mortar,      1,  500f,   Ground,                      FiringType.All,     Barrels(0,16),       GameEnums.Projectiles.Mortar,          0.4f,  264f),
            new TowerProperties(GameEnums.Towers.Mortar,      2,  750f,   Ground,                      FiringType.All,     Barrels(0,16),       GameEnums.Projectiles.Mortar,          0.45f, 286f),
            new TowerProperties(GameEnums.Towers.Mortar,      3, 1050f,   Ground,                      FiringType.All,     Barrels(0,16),       GameEnums.Projectiles.Mortar,          0.5f,  308f),

            new TowerProperties(GameEnums.Towers.Flakker,     1,  350f,   Air,                         FiringType.Cycle,   Barrels(-8,18, 8,18), GameEnums.Projectiles.FlakCannon,     3f,    176f),
            new TowerProperties(GameEnums.Towers.Flakker,     2,  525f,   Air,                         FiringType.Cycle,   Barrels(-8,18, 8,18), GameEnums.Projectiles.FlakCannon,     3.5f,  198f),
            new TowerProperties(GameEnums.Towers.Flakker,     3,  750f,   Air,                         FiringType.Cycle,   Barrels(-8,18, 8,18), GameEnums.Projectiles.FlakCannon,     4f,    220f),

            new TowerProperties(GameEnums.Towers.Sniper,      1,  600f,   All,                         FiringType.All,     Barrels(0,24),       GameEnums.Projectiles.Sniper,          0.5f,  308f),
            new TowerProperties(GameEnums.Towers.Sniper,      2,  900f,   All,                         FiringType.All,     Barrels(0,24),       GameEnums.Projectiles.Sniper,          0.55f, 352f),
            new TowerProperties(GameEnums.Towers.Sniper,      3, 1300f,   All,                         FiringType.All,     Barrels(0,24),       GameEnums.Projectiles.Sniper,          0.6f,  396f),

            // The Frost tower lays a freezing pool over itself, as wide as its range, once a second.
            new TowerProperties(GameEnums.Towers.Frost,       1,  500f,   Ground,                      FiringType.All,     Barrels(0,0),        GameEnums.Projectiles.Freeze,          1f,    88f),
            new TowerProperties(GameEnums.Towers.Frost,       2,  750f,   Ground,                      FiringType.All,     Barrels(0,0),        GameEnums.Projectiles.Freeze,          1f,    99f),
            new TowerProperties(GameEnums.Towers.Frost,       3, 1050f,   Ground,                      FiringType.All,     Barrels(0,0),        GameEnums.Projectiles.Freeze,          1f,    110f),

            // The Tesla strikes every enemy within twice its range (LightningTower); it fires no projectile.
            new TowerProperties(GameEnums.Towers.Tesla,       1, 1000f,   All,                         FiringType.All,     Barrels(0,0),        GameEnums.Projectiles.Lightning,       0.5f,  110f),
            new TowerProperties(GameEnums.Towers.Tesla,       2, 1500f,   All,                         FiringType.All,     Barrels(0,0),        GameEnums.Projectiles.Lightning,       0.6f,  121f),
            new TowerProperties(GameEnums.Towers.Tesla,       3, 2100f,   All,                         FiringType.All,     Barrels(0,0),        GameEnums.Projectiles.Lightning,       0.7f,  132f),

            new TowerProperties(GameEnums.Towers.Rocket,      1,  700f,   All,                         FiringType.Cycle,   Barrels(-8,16, 8,16), GameEnums.Projectiles.Rocket,         1f,    220f),
            new TowerProperties(GameEnums.Towers.Rocket,      2, 1050f,   All,                         FiringType.Cycle,   Barrels(-8,16, 8,16), GameEnums.Projectiles.Rocket,         1.2f,  242f),
            new TowerProperties(GameEnums.Towers.Rocket,      3, 1500f,   All,                         FiringType.Cycle,   Barrels(-8,16, 8,16), GameEnums.Projectiles.Rocket,         1.4f,  264f),

            new TowerProperties(GameEnums.Towers.DualMG,      1,  400f,   All,                         FiringType.Cycle,   Barrels(-5,20, 5,20), GameEnums.Projectiles.MachineGun,     6f,    132f),
            new TowerProperties(GameEnums.Towers.DualMG,      2,  600f,   All,                         FiringType.Cycle,   Barrels(-5,20, 5,20), GameEnums.Projectiles.MachineGun,     7f,    143f),
            new TowerProperties(GameEnums.Towers.DualMG,      3,  850f,   All,                         FiringType.Cycle,   Barrels(-5,20, 5,20), GameEnums.Projectiles.MachineGun,     8f,    154f),

            new TowerProperties(GameEnums.Towers.Railgun,     1, 1200f,   Ground,                      FiringType.All,     Barrels(0,24),       GameEnums.Projectiles.Railgun,         0.3f,  352f),
            new TowerProperties(GameEnums.Towers.Railgun,     2, 1800f,   Ground,                      FiringType.All,     Barrels(0,24),       GameEnums.Projectiles.Railgun,         0.35f, 396f),
            new TowerProperties(GameEnums.Towers.Railgun,     3, 2500f,   Ground,                      FiringType.All,     Barrels(0,24),       GameEnums.Projectiles.Railgun,         0.4f,  440f),

            new TowerProperties(GameEnums.Towers.AcidDart,    1,  500f,   All,                         FiringType.Random,  Barrels(0,18),       GameEnums.Projectiles.AcidDart,        1.5f,  176f),
            new TowerProperties(GameEnums.Towers.AcidDart,    2,  750f,   All,                         FiringType.Random,  Barrels(0,18),       GameEnums.Projectiles.AcidDart,        1.75f, 187f),
            new TowerProperties(GameEnums.Towers.AcidDart,    3, 1050f,   All,                         FiringType.Random,  Barrels(0,18),       GameEnums.Projectiles.AcidDart,        2f,    198f),

            new TowerProperties(GameEnums.Towers.Void,        1, 1500f,   All,                         FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.Void,            0.5f,  198f),
            new TowerProperties(GameEnums.Towers.Void,        2, 2250f,   All,                         FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.Void,            0.6f,  220f),
            new TowerProperties(GameEnums.Towers.Void,        3, 3200f,   All,                         FiringType.All,     Barrels(0,20),       GameEnums.Projectiles.Void,            0.7f,  242f),
        };
    }
}
